/*
 * Touch buttons write driving input into PlayerPrefs: pressing stores a value under "race" or
 * "steer", and releasing resets it to zero.
 */
using UnityEngine;

public class UIController : MonoBehaviour {

    public static int SelectedLevel = 1;
    public static int LevelStar;

    // Use this for initialization
    void Start () {

        // PlayerPrefs persists between sessions, so both keys are zeroed here; otherwise a value
        // from a button held at exit would carry over.
        PlayerPrefs.SetFloat("steer", 0);
        PlayerPrefs.SetFloat("race", 0);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

   
    public void PointrRace_up()
    {
        PlayerPrefs.SetFloat("race", 0);

    }
    public void PointrRace_Down()
    {
        PlayerPrefs.SetFloat("race", 1f);
    }



    public void Pointrbreak_up()
    {
        PlayerPrefs.SetFloat("race", 0);

    }
    public void Pointrbreak_Down()
    {
        // Brake shares the "race" key with throttle, so releasing either button clears both.
        PlayerPrefs.SetFloat("race", -1f);
    }


    public void PointrRight_up()
    {
        PlayerPrefs.SetFloat("steer", 0f);

    }
    public void PointrRight_Down()
    {
        // Steering is limited to 0.4 in either direction.
        PlayerPrefs.SetFloat("steer", 0.4f);
    }



    public void PointrLeft_up()
    {
        PlayerPrefs.SetFloat("steer", 0f);

    }
    public void PointrLeft_Down()
    {
        PlayerPrefs.SetFloat("steer", -0.4f);
    }
}
