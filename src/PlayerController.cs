/*
 * Drives the player vehicle through a level's tasks. Trigger rings named for paint, washing and
 * lifter stops, and objects tagged for the finish, green rings and stars, change the UI, physics
 * and counters. A hurdle collision ends the run with crash UI and sounds. Filling the paint
 * progress bar freezes the vehicle and starts a chain of Invoke timers that walks the customer
 * forward, shows that level's customer object, seats the customer under CustomerParent and resets
 * the camera. Update keeps an arrow aimed at the current "TargetTask", falling back to
 * "FinalDestination", and the trigger handlers rely on the references that Start caches.
 */
using UnityEngine;


public class PlayerController : MonoBehaviour {

    public GameObject starParticlesEffect;
    
    /// <summary>
    /// Its fillAmount grows by 0.01 each frame while the vehicle waits in the paint ring, so
    /// filling from 0 takes about 100 frames and its duration depends on frame rate. Leaving the
    /// ring resets it to 0.
    /// </summary>
    public UnityEngine.UI.Image progressbarchild;

    UIManager ui_manager;

    SoundController  soundController;
    LevelManager levelManager;

    CharacterBehaviour charactercontrol;

    /// <summary>
    /// Set by OnTriggerStay while the bar is below 1, and cleared when it fills or the vehicle
    /// leaves the paint ring.
    /// </summary>
    bool isprogressbarstart;
    ScreenFaderSB Sf;

    public GameObject progressbarparent;

    public Transform CustomerParent;
    public Transform  customer;
    int followCounter;
    /// <summary>
    /// Indexed by SelectedLevel minus one for levels 1 to 20, so level 20 needs at least 20
    /// entries. Any other level value touches no entry.
    /// </summary>
    public GameObject[] Currentcustomer;

    bool isParkingStart;

    void Awake()
    {
    }

   
    // Use this for initialization
    void Start()
    {
        followCounter = 0;

        ui_manager = FindObjectOfType<UIManager>();
        levelManager = FindObjectOfType<LevelManager>();

        soundController = FindObjectOfType<SoundController>();
        Sf = FindObjectOfType<ScreenFaderSB>();
        // Needs a LevelManager in the scene with a current level, or this dereference fails.
        customer = levelManager.currlevel.customerr.transform;
        target = GameObject.FindGameObjectWithTag("TargetTask");
        Movementchk = false;
        Movementchk2 = false;
    }
   
    /// <summary>
    /// While either flag is true, Update moves the customer forward. Delay_1st sets Movementchk and
    /// Delaystopcustomer clears it. DDelay sets Movementchk2 after the finish.
    /// </summary>
    bool Movementchk;
    bool Movementchk2;
    GameObject target;
    public GameObject arrowPointer;

    // Update is called once per frame
    void Update()
    {

        if (isprogressbarstart)
        {
            progressbarchild.fillAmount = progressbarchild.fillAmount + 0.01f;
            Debug.Log("i am called progressbar");

            // The bar is full: show the task timer, freeze the vehicle and start the customer
            // sequence one second later.
            if (progressbarchild.fillAmount >= 1)
            {
                isParkingStart = true;
                ui_manager.TaskTimerShow();
                gameObject.GetComponent<Rigidbody>().isKinematic = true;
                Invoke("Delay_1st", 1);
                followCounter = 1;
                // Clearing target makes the next Update search the tags again, so the arrow turns
                // to the next task or the finish.
                target = null;
                isprogressbarstart = false;
            }
        }

        if (target != null)
        {

            arrowPointer.transform.LookAt(target.transform);

        }
        else
        {

            // A remaining task ring takes priority over the finish.
            target = GameObject.FindGameObjectWithTag("TargetTask");

            if (target == null)
            {

                target = GameObject.FindGameObjectWithTag("FinalDestination");

            }

        }

        

        if (Movementchk)
        {
            // Translate works in the customer's local space, scaled by deltaTime, giving one unit
            // per second along its forward axis. Both branches move the same way.
            customer.transform.Translate(Vector3.forward * Time.deltaTime);

        } else if (Movementchk2)
        {

            customer.transform.Translate(Vector3.forward * Time.deltaTime);
        }
    }

    // on collision occure
    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag.Equals("Hurdles"))
        {

            if (IntegrationManager.Instance != null)
            {
                IntegrationManager.Instance.SpecialAdsCalling();
            }

            // Maps SelectedLevel n to Currentcustomer[n-1] and stops that customer's animation.
            // For example, level 3 disables the animator on index 2.
            if (UIController.SelectedLevel == 1)
            {
                Currentcustomer[0].GetComponent<Animator>().enabled = false;
            } else if (UIController.SelectedLevel == 2)
            {

                Currentcustomer[1].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 3)
            {

                Currentcustomer[2].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 4)
            {

                Currentcustomer[3].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 5)
            {

                Currentcustomer[4].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 6)
            {

                Currentcustomer[5].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 7)
            {

                Currentcustomer[6].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 8)
            {

                Currentcustomer[7].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 9)
            {

                Currentcustomer[8].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 10)
            {

                Currentcustomer[9].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 11)
            {

                Currentcustomer[10].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 12)
            {

                Currentcustomer[11].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 13)
            {

                Currentcustomer[12].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 14)
            {

                Currentcustomer[13].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 15)
            {

                Currentcustomer[14].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 16)
            {

                Currentcustomer[15].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 17)
            {

                Currentcustomer[16].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 18)
            {

                Currentcustomer[17].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 19)
            {

                Currentcustomer[18].GetComponent<Animator>().enabled = false;
            }
            else if (UIController.SelectedLevel == 20)
            {

                Currentcustomer[19].GetComponent<Animator>().enabled = false;
            }

            // Turns off the current level's component as part of ending the run.
            levelManager.currlevel.enabled = false;

            progressbarparent.SetActive(false);

            ui_manager = FindObjectOfType<UIManager>();

            ui_manager.VideoPopUpDelay();

            gameObject.GetComponent<Rigidbody>().isKinematic = true;

            ui_manager.crashedImg.SetActive(true);

            ui_manager.vehiclesBtn.SetActive(false);
            if (soundController != null)
            {
                soundController.CarCrashSoundPlay();

                soundController.CrashSound();            
            }

            // The game-over sound plays at 1.5 s. All audio is then muted and paused at 3.5 s
            // through SoundDelay.
            Invoke("SoundGameOver",1.5f);

            Invoke("SoundDelay", 3.5f);
        }
    }

    void SoundDelay()
    {
        // Sets the global AudioListener, so every sound in the game stays silent and paused until
        // something restores these values.
        AudioListener.volume = 0;
        AudioListener.pause = true;

    }
    void SoundGameOver()
    {
        if (soundController != null)
        {
            soundController.GameOverSound();
        }
    }
    // Trigger enter
    void OnTriggerEnter(Collider coll)
    {
        // Entering the paint ring only shows the bar; OnTriggerStay does the filling.
        if (coll.gameObject.name.Equals("YellowRing_Paint"))
        {
            progressbarparent.SetActive(true);
           
        }
        else if (coll.gameObject.name.Equals("YellowRing_Washing"))
        {
            // Washing and lifter rings both freeze the vehicle, start the task timer and destroy
            // the ring after 0.2 s. The lifter also hides the first-point camera after 3 s.
            ui_manager.TaskTimerShow();
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            target = null;
            Destroy(coll.gameObject, 0.2f);
        }
        else if (coll.gameObject.name.Equals("YellowRing_Lifter"))
        {
            ui_manager.TaskTimerShow();
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            Invoke("DelayResetCam",3f);
            target = null;
            Destroy(coll.gameObject,0.2f);
        }

        // The finish shows a skippable video if one is available and queues the LevelComplete
        // pop-up for 6 s. It detaches the seated customer, turns the customer around in DDelay at
        // 1.5 s, reactivates it in DDelay2 at 2.5 s, and mutes audio at 6 s.
        if (coll.gameObject.tag.Equals("FinalDestination"))
        {
            if (IntegrationManager.Instance != null)
            {
                IntegrationManager.Instance.ShowUnity_SkipableVideo();
            }

            ui_manager.DelayPopUpShow("LevelComplete", 6f);
            if (CustomerParent != null)
            {
                // Expects the seated customer to be CustomerParent's first child. Nulling
                // CustomerParent stops a second finish trigger from trying to detach it again.
                CustomerParent.transform.GetChild(0).parent = null;
                CustomerParent = null;
            }
            Invoke("SoundDelay",6);
            Invoke("DDelay", 1.5f);
            Invoke("DDelay2", 2.5f);
            gameObject.GetComponent<Rigidbody>().isKinematic = true;

            arrowPointer.SetActive(false);

        }

        //green pointer crossing detection

        if (coll.gameObject.tag.Equals("GreenPointer"))
        {
            // Static counter, so it is shared by every UIManager instance.
            UIManager.RingCrossingCounter++;
            
            Destroy(coll.gameObject);
            if (soundController != null)
            {
                soundController.GreenRingSoundPlay();
            }
        }

        //star collection

        if (coll.gameObject.tag.Equals("Star"))
        {
            // Spawns the particle effect where the star was, then destroys the star's parent
            // object, so a star collider needs a parent.
            GameObject stars = Instantiate(starParticlesEffect);
            stars.transform.position = coll.gameObject.transform.position;
            Destroy(coll.gameObject.transform.parent.gameObject);
            print("star collide");
            if (soundController != null)
            {
                soundController.StarsSoundPlay();
            }

            UIController.LevelStar++;
            UIManager.isStarCollect = true;
        }

    }

    void OnTriggerExit(Collider coll)
    {

        // Leaving the paint ring resets the bar. CancelInvoke with no arguments cancels every
        // pending Invoke on this component, including a customer sequence that has already
        // started.
        if (coll.gameObject.name.Equals("YellowRing_Paint"))
        {
            isprogressbarstart = false;
            progressbarparent.SetActive(false);           
            progressbarchild.fillAmount = 0;
            CancelInvoke();
        }
        else if (coll.gameObject.name.Equals("YellowRing_Washing"))
        {
            print("YellowRing_Washing");
            ui_manager.istasktimerStart = false;
        }
       
       else if (coll.gameObject.name.Equals("YellowRing_Lifter"))
        {
            print("YellowLifter");
            ui_manager.istasktimerStart = false;
            // Detaches the vehicle from whatever it was parented to, such as the lifter.
            this.gameObject.transform.parent = null;
        }
    }
    void OnTriggerStay(Collider coll)
    {

        if (coll.gameObject.name.Equals("YellowRing_Paint"))
        {
            progressbarparent.SetActive(true);
            // Image clamps fillAmount to the range 0 to 1, so the bar stops at exactly 1 and the
            // equality test below can match.
            if (progressbarchild.fillAmount < 1)
                isprogressbarstart = true;

            if(progressbarchild.fillAmount == 1)
            {
                Destroy(coll.gameObject,0.2f);
                progressbarparent.SetActive(false);
            }
        }

    }


    

    /// <summary>
    /// Timeline after the bar fills: the camera switches and the customer walks at +1 s. Fade-in
    /// follows at +4 s, stopping and seating at +6 s, and the camera reset at +8 s. Nothing happens
    /// if customer is null.
    /// </summary>
    void Delay_1st()
    {
        if (customer != null)
        {
            levelManager.currlevel.Camerafirstpoint.SetActive(true);
            print("i am called");
            Movementchk = true;
            customer.GetComponent<CharacterBehaviour>()._Walking();
            customer.GetComponent<CharacterBehaviour>().Initial_Activity = CharacterBehaviour.InitialActivity.Walking;
            Invoke("FadeinDelay", 3f);
            Invoke("Delaystopcustomer", 5f);
            Invoke("DelaySeatCustomer", 5f);
            Invoke("DelayResetCam", 7f);
        }
    }


    /// <summary>
    /// Stops the walk and shows the customer object for the current level, so SelectedLevel n
    /// activates Currentcustomer[n-1]. The walking customer is then set to standing.
    /// </summary>
    void Delaystopcustomer()
    {

        
        Movementchk = false;
        if (UIController.SelectedLevel == 1)
        {
            Currentcustomer[0].SetActive(true);
        } else if (UIController.SelectedLevel == 2)
        {

            Currentcustomer[1].SetActive(true);
        }
        else if (UIController.SelectedLevel == 3)
        {

            Currentcustomer[2].SetActive(true);
        }
        else if (UIController.SelectedLevel == 4)
        {

            Currentcustomer[3].SetActive(true);
        }
        else if (UIController.SelectedLevel == 5)
        {

            Currentcustomer[4].SetActive(true);
        }
        else if (UIController.SelectedLevel == 6)
        {

            Currentcustomer[5].SetActive(true);
        }
        else if (UIController.SelectedLevel == 7)
        {

            Currentcustomer[6].SetActive(true);
        }
        else if (UIController.SelectedLevel == 8)
        {

            Currentcustomer[7].SetActive(true);
        }
        else if (UIController.SelectedLevel == 9)
        {

            Currentcustomer[8].SetActive(true);
        }
        else if (UIController.SelectedLevel == 10)
        {

            Currentcustomer[9].SetActive(true);
        }
        else if (UIController.SelectedLevel == 11)
        {

            Currentcustomer[10].SetActive(true);
        }
        else if (UIController.SelectedLevel == 12)
        {

            Currentcustomer[11].SetActive(true);
        }
        else if (UIController.SelectedLevel == 13)
        {

            Currentcustomer[12].SetActive(true);
        }
        else if (UIController.SelectedLevel == 14)
        {

            Currentcustomer[13].SetActive(true);
        }
        else if (UIController.SelectedLevel == 15)
        {

            Currentcustomer[14].SetActive(true);
        }
        else if (UIController.SelectedLevel == 16)
        {

            Currentcustomer[15].SetActive(true);
        }
        else if (UIController.SelectedLevel == 17)
        {

            Currentcustomer[16].SetActive(true);
        }
        else if (UIController.SelectedLevel == 18)
        {

            Currentcustomer[17].SetActive(true);
        }
        else if (UIController.SelectedLevel == 19)
        {

            Currentcustomer[18].SetActive(true);
        }
        else if (UIController.SelectedLevel == 20)
        {

            Currentcustomer[19].SetActive(true);
        }



        customer.GetComponent<CharacterBehaviour>()._Standing();

    }


    /// <summary>
    /// Hides the walking customer, moves it onto CustomerParent and parents it there so it rides
    /// along with the vehicle. CustomerParent must still be set at this point.
    /// </summary>
    void DelaySeatCustomer()
    {
        customer.gameObject.SetActive(false);
        customer.position = CustomerParent.transform.position;
        ScreenFaderSB.SF_Instance.FadeOut();

        customer.transform.parent = CustomerParent.transform;

    }
    void DelayResetCam()
    {
        levelManager.currlevel.Camerafirstpoint.SetActive(false);
    }
    void FadeinDelay()
    {
        ScreenFaderSB.SF_Instance.FadeIn();
        Debug.Log("fade in calling");
    }
    /// <summary>
    /// Runs 1.5 s after the finish. It fades in, sets the customer walking, faces it to a yaw of
    /// -60 degrees and fades out again 2 s later.
    /// </summary>
    void DDelay()
    {
        ScreenFaderSB.SF_Instance.FadeIn();
        customer.transform.GetComponent<CharacterBehaviour>()._Walking();

        Movementchk2 = true;
        Invoke("FadeoutDelay",2.0f);
        customer.transform.rotation = Quaternion.Euler(0,-60,0);
    }
   /// <summary>
   /// Runs 2.5 s after the finish and shows the customer again, which DelaySeatCustomer had hidden.
   /// </summary>
   void DDelay2()
    {
        customer.transform.GetComponent<CharacterBehaviour>()._Walking();

        customer.transform.gameObject.SetActive(true);
    }

    void FadeoutDelay()
    {

        ScreenFaderSB.SF_Instance.FadeOut();
    }
}
