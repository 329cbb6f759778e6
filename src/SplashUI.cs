/*
 * Splash screen that starts menu music if a SoundController exists and keeps the screen from
 * sleeping. On SceneChange it loads MainMenu, hides the listed objects and shows a loading label.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashUI : MonoBehaviour {

    SoundController soundController;

    public Text Loading_txt;
    public GameObject[] hideObj;
    bool isSceneClicked;

    // Use this for initialization
    void Start () {
        if(FindObjectOfType<SoundController>() != null)
        {
            soundController = FindObjectOfType<SoundController>();
            soundController.MenuMusicPlay();
            
        }

        isSceneClicked = false;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}

    public void SceneChange()
    {
        // The flag makes repeated clicks request the scene load only once.
        if (!isSceneClicked)
        {
           
            SceneManager.LoadScene("MainMenu");
            HideObjects();
            Loading_txt.text = "Loading...";
            isSceneClicked = true;
        }

    }

    void HideObjects()
    {
        for (int i = 0; i < hideObj.Length; i++)
        {
            hideObj[i].SetActive(false);

        }
    }

}
