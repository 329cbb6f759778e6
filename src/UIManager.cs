/*
 * Runs the level's UI timers and pop-ups. Start resets the static ring and star counters and the
 * level's star count. TaskTimerShow starts a countdown that Update shows and, at zero, hides while
 * making the player's Rigidbody non-kinematic. Pop-ups come by method name through Invoke after a
 * delay, and each shown pop-up is a new copy of the template.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's UI: crash image and pop-up, the task timer that frees the car when it runs out, and
/// the level-complete and game-over pop-ups.
/// </summary>
public class UIManager : MonoBehaviour {

    public GameObject crashedImg, vehiclesBtn, crashPopUp, taskTimer;
    public Text taskTimer_txt;
    public PopUp popUp;
    public float taskTime = 8;
    public bool istasktimerStart;

    public static int RingCrossingCounter;
    public static bool isStarCollect;

    float timeLeft;

    void Start () {
        RingCrossingCounter = 0;
        isStarCollect = false;
        UIController.LevelStar = 0;
    }

    void Update () {
        if (istasktimerStart)
        {
            timeLeft -= Time.deltaTime;
            // Rounds up, so 7.2 seconds left shows 8, and the text reaches 0 only once time is
            // out.
            taskTimer_txt.text = Mathf.CeilToInt(timeLeft).ToString();
            if (timeLeft <= 0)
            {
                istasktimerStart = false;
                taskTimer.SetActive(false);
                FindObjectOfType<PlayerController>().GetComponent<Rigidbody>().isKinematic = false;
            }
        }
    }

    public void TaskTimerShow()
    {
        taskTimer.SetActive(true);
        timeLeft = taskTime;
        istasktimerStart = true;
    }

    public void VideoPopUpDelay()
    {
        Invoke("CrashPopUpShow", 2);
    }

    void CrashPopUpShow()
    {
        crashPopUp.SetActive(true);
    }

    /// <summary>
    /// popUpName must name a method of this class, such as LevelComplete or GameOver, or Invoke
    /// logs an error and nothing is scheduled.
    /// </summary>
    public void DelayPopUpShow(string popUpName, float delay)
    {
        Invoke(popUpName, delay);
    }

    void LevelComplete()
    {
        PopUpShow("Level Complete", "Stars: " + UIController.LevelStar + "  Rings: " + RingCrossingCounter);
    }

    public void GameOver()
    {
        PopUpShow("Game Over", "You Crashed");
    }

    void PopUpShow(string title, string msg)
    {
        PopUp shown = Instantiate(popUp);
        shown.gameObject.SetActive(true);
        shown.InitPopUp(title, msg, "OK", "");
    }
}
