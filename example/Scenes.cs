// The scenes, laid out in code as Unity would load them from the scene files: plain objects with
// placeholder art (empty Materials, silent AudioSources), named so that the host's commands reach them.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Runtime.SceneBuilder calls this with the scene name when a load is due; an unknown name
    /// throws, which Runtime.Frame catches and logs, leaving the scene empty since the old objects
    /// are already gone.
    /// </summary>
    public static void Build (string scene)
    {
        switch (scene)
        {
            case "Splash": Splash (); break;
            case "MainMenu": MainMenu (); break;
            case "Level": LevelScene (); break;
            case "Bike": Bike (); break;
            default: throw new ArgumentException ("no scene " + scene);
        }
    }

    /// <summary>
    /// Nothing wakes here: a new object is already active, so SetActive(true) changes nothing and
    /// the next Runtime.Frame runs Awake, while SetActive(false) only clears the flag. Under an
    /// inactive parent the object is inactive in the hierarchy whatever its own flag.
    /// </summary>
    static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject obj = new GameObject (name) { tag = tag };
        if (parent != null) obj.transform.parent = parent.transform;
        obj.SetActive (active);
        return obj;
    }

    static Text MakeText (string name, GameObject parent) => Make (name, parent).AddComponent<Text> ();

    /// <summary>
    /// A tagged spot on the ground plane at (x, 0, z), with the Collider that the host's enter
    /// command passes as the trigger.
    /// </summary>
    static GameObject MakeSpot (string name, GameObject parent, string tag, float x, float z)
    {
        GameObject obj = Make (name, parent, true, tag);
        obj.AddComponent<Collider> ();
        obj.transform.position = new Vector3 (x, 0, z);
        return obj;
    }

    static void Sounds ()
    {
        GameObject obj = Make ("SoundController");
        SoundController sounds = obj.AddComponent<SoundController> ();
        // Gives each public field of SoundController its own new AudioSource on the same object,
        // seven in all. DeclaredOnly keeps out inherited public fields such as Behaviour.enabled,
        // which cannot hold an AudioSource.
        foreach (FieldInfo f in typeof (SoundController).GetFields (BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance)) f.SetValue (sounds, obj.AddComponent<AudioSource> ());
    }

    static void Splash ()
    {
        Sounds ();
        SplashUI splash = Make ("SplashUI").AddComponent<SplashUI> ();
        splash.Loading_txt = MakeText ("Loading_txt", splash.gameObject);
        splash.hideObj = new[] { Make ("TapToStart", splash.gameObject) };
    }

    static void MainMenu ()
    {
        // The store starts inactive and is also the purchasing pop-up's storePop; its tween runs
        // from (0, -600, 0) to the default to, the origin.
        GameObject store = Make ("Store", null, false);
        Store storeUI = store.AddComponent<Store> ();
        storeUI.tweenPos = store.AddComponent<TweenPosition> ();
        storeUI.tweenPos.from = new Vector3 (0, -600, 0);
        storeUI.goldPrices = new[] { MakeText ("GoldPrice1", store), MakeText ("GoldPrice2", store), MakeText ("GoldPrice3", store) };
        VehicleSelection selection = Make ("VehicleSelection").AddComponent<VehicleSelection> ();
        // VehicleSelection reads these by its active indices, which start at 0, so the first
        // vehicle and first colour cost nothing; an index past the end throws when buying.
        selection.vehiclePrices = new[] { 0, 500, 1000 };
        selection.colorPrices = new[] { 0, 200 };
        GameObject popUp = Make ("PurchasingPopUp", null, false);
        PurchasingPopUp purchasing = selection.purchasingPopUp = popUp.AddComponent<PurchasingPopUp> ();
        purchasing.title = MakeText ("Title", popUp);
        purchasing.msg = MakeText ("Msg", popUp);
        purchasing.noBtn = Make ("NoBtn", popUp);
        purchasing.yesBtn = Make ("YesBtn", popUp);
        purchasing.backBtn = Make ("BackBtn", popUp);
        purchasing.storeBtn = Make ("StoreBtn", popUp);
        purchasing.storePop = store;
        Stickers stickers = Make ("Stickers").AddComponent<Stickers> ();
        stickers.stickersList = new[] { Make ("Sticker1", stickers.gameObject).AddComponent<MeshRenderer> (), Make ("Sticker2", stickers.gameObject).AddComponent<MeshRenderer> () };
        stickers.matList = new[] { new Material { name = "Sticker0" }, new Material { name = "Sticker1" }, new Material { name = "Sticker2" } };
        Sounds ();
    }

    static void LevelScene ()
    {
        // The Player tag lets FindGameObjectWithTag find this object, and its Rigidbody is what
        // UIManager makes non-kinematic when the task timer runs out.
        GameObject player = Make ("Player", null, true, "Player");
        player.AddComponent<Rigidbody> ();
        player.AddComponent<Collider> ();
        PlayerController controller = player.AddComponent<PlayerController> ();
        controller.CustomerParent = Make ("CustomerParent", player).transform;
        controller.arrowPointer = Make ("Arrow", player);
        // The progress bar starts hidden, its Image on the same object and empty (fill 0).
        controller.progressbarparent = Make ("ProgressBar", player, false);
        controller.progressbarchild = controller.progressbarparent.AddComponent<Image> ();
        controller.progressbarchild.fillAmount = 0;
        controller.Currentcustomer = new[] { Make ("SeatedCustomer", player, false) };
        controller.Currentcustomer[0].AddComponent<Animator> ();
        controller.starParticlesEffect = Make ("StarEffect", null, false);

        UIManager ui = Make ("UIManager").AddComponent<UIManager> ();
        ui.crashedImg = Make ("CrashedImg", ui.gameObject, false);
        ui.vehiclesBtn = Make ("VehiclesBtn", ui.gameObject);
        ui.crashPopUp = Make ("CrashPopUp", ui.gameObject, false);
        ui.crashPopUp.AddComponent<CrashPopUP> ().msg = MakeText ("CrashMsg", ui.crashPopUp);
        ui.taskTimer = Make ("TaskTimer", ui.gameObject, false);
        ui.taskTimer_txt = ui.taskTimer.AddComponent<Text> ();
        // The pop-up template stays inactive: UIManager shows copies of it, each activated on its
        // own.
        ui.popUp = Make ("PopUp", ui.gameObject, false).AddComponent<PopUp> ();
        ui.popUp.title_txt = MakeText ("Title", ui.popUp.gameObject);
        ui.popUp.msg_txt = MakeText ("Msg", ui.popUp.gameObject);
        ui.popUp.btn_txt = MakeText ("Btn", ui.popUp.gameObject);

        LevelManager levels = Make ("LevelManager").AddComponent<LevelManager> ();
        // Level1 starts inactive; LevelManager.Awake activates levels[UIController.SelectedLevel -
        // 1], so with this single level SelectedLevel must be 1.
        GameObject level1 = Make ("Level1", levels.gameObject, false);
        levels.levels = new[] { level1.AddComponent<Level> () };
        levels.levels[0].customerr = Make ("Customer", level1);
        levels.levels[0].customerr.AddComponent<CharacterBehaviour> ();
        levels.levels[0].customerr.AddComponent<Animator> ();
        levels.levels[0].customerr.transform.position = new Vector3 (3, 0, 20);
        levels.levels[0].Camerafirstpoint = Make ("CameraFirstPoint", level1, false);
        // The spots lie along z: green pointer at 10, paint ring 20, star 30, washing ring 40,
        // hurdle 50 (at x 5), lifter ring 60 and the destination at (20, 80).
        MakeSpot ("YellowRing_Paint", level1, "TargetTask", 0, 20);
        MakeSpot ("YellowRing_Washing", level1, "TargetTask", 0, 40);
        MakeSpot ("YellowRing_Lifter", level1, "TargetTask", 0, 60);
        MakeSpot ("Destination", level1, "FinalDestination", 20, 80);
        MakeSpot ("GreenPointer", level1, "GreenPointer", 0, 10);
        MakeSpot ("Star", Make ("StarHolder", level1), "Star", 0, 30);
        MakeSpot ("Hurdle", level1, "Hurdles", 5, 50);

        Image fader = Make ("ScreenFader").AddComponent<Image> ();
        fader.color = new Color (0, 0, 0, 0);
        fader.gameObject.AddComponent<ScreenFaderSB> ().FaderImage = fader;
        Make ("UIController").AddComponent<UIController> ();
        Sounds ();

        // Traffic runs along x 30 from z 0 to z 100 at speed 5; the waypoints are root objects,
        // while the car is a child of the path.
        hoMove path = Make ("TrafficPath").AddComponent<hoMove> ();
        path.speed = 5;
        path.waypoints = new[] { MakeSpot ("Waypoint1", null, "Untagged", 30, 0).transform, MakeSpot ("Waypoint2", null, "Untagged", 30, 100).transform };
        GameObject car = MakeSpot ("TrafficCar", path.gameObject, "TrafficVehicle", 0, 0);
        car.AddComponent<TrafficController> ();
    }

    /// <summary>
    /// Makes count children named name0 to name(count-1) and returns the last; count must be at
    /// least 1 and the parent childless beforehand, or GetChild(count - 1) is not the last one
    /// made.
    /// </summary>
    static GameObject MakeChildren (GameObject parent, string name, int count)
    {
        for (int i = 0; i < count; i++) Make (name + i, parent);
        return parent.transform.GetChild (count - 1).gameObject;
    }

    static void Bike ()
    {
        GameObject bike = Make ("Motorcycle");
        bike.AddComponent<RMCRealisticMotorcycleController> ();
        // Nests Motorcycle/Part1/Rider4/Bone21 and puts the Animation on Bone21; Part0, Rider0 to
        // Rider3 and Bone0 to Bone20 are the siblings that fill the lower indices.
        MakeChildren (MakeChildren (MakeChildren (bike, "Part", 2), "Rider", 5), "Bone", 22).AddComponent<Animation> ();
        SmoothFollow follow = Make ("Camera").AddComponent<SmoothFollow> ();
        // The damping fields are private, so reflection sets them to 3; a name with no such field
        // makes GetField return null and SetValue throw, which Runtime.Frame catches and logs.
        foreach (string damping in new[] { "rotationDamping", "heightDamping" })
            typeof (SmoothFollow).GetField (damping, BindingFlags.NonPublic | BindingFlags.Instance).SetValue (follow, 3f);
    }
}
