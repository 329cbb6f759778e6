// What the game does, each played through the example's scenes and host commands on the stand-in's frame loop.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The tests share static state: the runtime's objects, PlayerPrefs and static counters such as
/// UIManager.RingCrossingCounter and UIController.LevelStar. For that reason the assembly attribute
/// above turns off parallel runs, and each test starts through Play.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Clears the runtime, installs the example's scene builder, loads the named scene through the
    /// same host command a user would type, then runs the given commands in order.
    /// </summary>
    static void Play (string scene, params string[] commands)
    {
        Runtime.Reset ();
        Runtime.SceneBuilder = Scenes.Build;
        Run ("load " + scene);
        Run (commands);
    }

    /// <summary>
    /// Each string is one host command, such as "frames 50", "enter Player Star" or "click Store
    /// CurrencyPack gp_1", and runs before the next one starts.
    /// </summary>
    static void Run (params string[] commands)
    {
        foreach (string command in commands) Program.Run (command);
    }

    static GameObject Find (string name) => Program.Find (name);
    static T Get<T> (string name) => Find (name).GetComponent<T> ();
    /// <summary>
    /// True only when no object of that name is left anywhere in the runtime, so a destroyed ring
    /// or star counts as gone.
    /// </summary>
    static bool Gone (string name) => !Runtime.Objects.Any (o => o.name == name);
    /// <summary>
    /// The player counts as frozen while its rigidbody is kinematic; the task, crash and lifter
    /// tests all check this.
    /// </summary>
    static bool Frozen => Get<Rigidbody> ("Player").isKinematic;

    /// <summary>
    /// The second click must leave the cleared text empty, which shows that the tap acts only once.
    /// LoadScene in the stub only records the scene name, so the active scene becomes MainMenu only
    /// after a frame runs.
    /// </summary>
    [Fact]
    public void SplashTapShowsLoadingAndLoadsTheMainMenuOnce ()
    {
        Play ("Splash");
        Assert.True (Get<SoundController> ("SoundController").menuMusic.isPlaying);
        Run ("click SplashUI SceneChange");
        Assert.Equal ("Loading...", Get<Text> ("Loading_txt").text);
        Assert.False (Find ("TapToStart").activeSelf);
        Get<Text> ("Loading_txt").text = "";
        Run ("click SplashUI SceneChange");
        Assert.Equal ("", Get<Text> ("Loading_txt").text);
        Run ("frames 1");
        Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
    }

    [Fact]
    public void StoreShowsFallbackPricesCreditsNoUnpaidGoldAndBackDestroysItInTheMainMenu ()
    {
        // A frame runs after the store button is pressed so the store and its gold price texts
        // exist before they are read.
        Play ("MainMenu", "click VehicleSelection SelectVehicle 1", "click VehicleSelection BuyVehicle", "click PurchasingPopUp StoreBtnClicked", "frames 1");
        Assert.Equal (new[] { "3.99$", "5.99$", "7.99$" }, new[] { 1, 2, 3 }.Select (i => Get<Text> ("GoldPrice" + i).text));
        // Buying gp_1 without any payment must not add gold. Back is pressed in the MainMenu
        // scene, so the Store object must then be gone.
        Run ("click Store CurrencyPack gp_1", "click Store BackBtnClicked", "frames 1");
        Assert.Equal (0, PlayerPrefs.GetInt ("Gold"));
        Assert.True (Gone ("Store"));
    }

    [Fact]
    public void StoreBackOnlyHidesItOutsideTheMainMenu ()
    {
        Play ("Level");
        // The store is made by hand in Level, outside the MainMenu. The later `store &&` uses
        // Unity's object truth test, which is true only while the store is not destroyed.
        Store store = new GameObject ("Store").AddComponent<Store> ();
        store.BackBtnClicked ();
        Run ("frames 1");
        Assert.True (store && !store.gameObject.activeSelf);
    }

    [Fact]
    public void VehiclePurchaseWarnsWithoutGoldAndYesTakesThePrice ()
    {
        Play ("MainMenu", "click VehicleSelection SelectVehicle 1", "click VehicleSelection BuyVehicle");
        Assert.Equal ("Warning", Get<Text> ("Title").text);
        Assert.True (Find ("StoreBtn").activeSelf && !Find ("YesBtn").activeSelf);
        Run ("click PurchasingPopUp BackBtnClicked");
        // With 700 gold the popup switches from Warning to Confirmation. After Yes, 700 − 200 left
        // means vehicle 1 cost 500, and its Vehicle1 flag is set to 1.
        PlayerPrefs.SetInt ("Gold", 700);
        Run ("click VehicleSelection BuyVehicle");
        Assert.Equal ("Confirmation", Get<Text> ("Title").text);
        Assert.True (Find ("YesBtn").activeSelf && !Find ("StoreBtn").activeSelf);
        Run ("click PurchasingPopUp YesBtnClicked");
        Assert.Equal (200, PlayerPrefs.GetInt ("Gold"));
        Assert.Equal (1, PlayerPrefs.GetInt ("Vehicle1"));
        Assert.False (Find ("PurchasingPopUp").activeSelf);
    }

    [Fact]
    public void ColourPurchaseIsMarkedForTheActiveVehicleAndNoBuysNothing ()
    {
        // Vehicle 2 with colour 1 is bought under the key Color2_1. With 200 gold, choosing No
        // buys nothing, and Yes leaves 0, so this colour costs 200.
        Play ("MainMenu", "click VehicleSelection SelectVehicle 2", "click VehicleSelection SelectColor 1");
        PlayerPrefs.SetInt ("Gold", 200);
        Run ("click VehicleSelection BuyColor");
        Assert.Equal ("Confirmation", Get<Text> ("Title").text);
        Run ("click PurchasingPopUp NoBtnClicked");
        Assert.False (Find ("PurchasingPopUp").activeSelf);
        Assert.Equal (0, PlayerPrefs.GetInt ("Color2_1"));
        Run ("click VehicleSelection BuyColor", "click PurchasingPopUp YesBtnClicked");
        Assert.Equal (0, PlayerPrefs.GetInt ("Gold"));
        Assert.Equal (1, PlayerPrefs.GetInt ("Color2_1"));
    }

    [Fact]
    public void StickersAllTakeTheChosenMaterial ()
    {
        // Choosing sticker texture 2 must put the material named Sticker2 on both sticker
        // renderers.
        Play ("MainMenu", "click Stickers StickersTexturesChange 2");
        Assert.All (new[] { "Sticker1", "Sticker2" }, s => Assert.Equal ("Sticker2", Get<MeshRenderer> (s).material.name));
    }

    [Fact]
    public void CarControlsSetAndClearRaceAndSteer ()
    {
        // The buttons write "race" as 1 for gas and −1 for brake, and 0 on release. "steer" gets
        // −0.4 for left and 0.4 for right, and 0 on release. Right pressed after left replaces the
        // value.
        Play ("Level", "click UIController PointrRace_Down");
        Assert.Equal (1, PlayerPrefs.GetFloat ("race"));
        Run ("click UIController Pointrbreak_Down");
        Assert.Equal (-1, PlayerPrefs.GetFloat ("race"));
        Run ("click UIController Pointrbreak_up", "click UIController PointrLeft_Down");
        Assert.Equal (0, PlayerPrefs.GetFloat ("race"));
        Assert.Equal (-0.4f, PlayerPrefs.GetFloat ("steer"));
        Run ("click UIController PointrRight_Down");
        Assert.Equal (0.4f, PlayerPrefs.GetFloat ("steer"));
        Run ("click UIController PointrRight_up");
        Assert.Equal (0, PlayerPrefs.GetFloat ("steer"));
    }

    [Fact]
    public void PaintRingResetsWhenLeftEarlyAndOnceFullSeatsTheCustomerUntilTheTimerFreesTheCar ()
    {
        // Leaving the paint ring after 50 frames must empty and hide the progress bar. Staying 102
        // frames fills it and freezes the car with the task timer shown. After 420 more frames the
        // customer is parented under CustomerParent, and 90 frames after that the car is free.
        Play ("Level", "enter Player YellowRing_Paint", "frames 50", "exit Player YellowRing_Paint");
        Assert.Equal (0, Get<Image> ("ProgressBar").fillAmount);
        Assert.False (Find ("ProgressBar").activeSelf);
        Run ("enter Player YellowRing_Paint", "frames 102");
        Assert.True (Frozen && Find ("TaskTimer").activeSelf);
        Run ("frames 420");
        Assert.Same (Find ("CustomerParent").transform, Find ("Customer").transform.parent);
        Assert.True (Find ("SeatedCustomer").activeSelf && Frozen);
        Run ("frames 90");
        Assert.False (Frozen || Find ("TaskTimer").activeSelf);
    }

    [Fact]
    public void WashingAndLifterFreezeTheCarAndLeavingTheLifterUnparentsIt ()
    {
        // Entering and leaving the wash ring still freezes the car. After 13 frames the ring is
        // destroyed and the timer is shown, but UIManager's istasktimerStart stays false.
        Play ("Level", "enter Player YellowRing_Washing", "exit Player YellowRing_Washing", "frames 13");
        Assert.True (Frozen && Find ("TaskTimer").activeSelf && Gone ("YellowRing_Washing"));
        Assert.False (Get<UIManager> ("UIManager").istasktimerStart);
        // The player is parented to Level1 and the first camera point is turned on by hand, so the
        // lifter's exit visibly clears the parent. After 181 frames the camera point is hidden
        // again.
        Find ("Player").transform.parent = Find ("Level1").transform;
        Find ("CameraFirstPoint").SetActive (true);
        Run ("enter Player YellowRing_Lifter", "exit Player YellowRing_Lifter");
        Assert.Null (Find ("Player").transform.parent);
        Run ("frames 181");
        Assert.False (Find ("CameraFirstPoint").activeSelf);
    }

    [Fact]
    public void GreenRingsAndStarsCountPlayAndGo ()
    {
        // One green ring and one star must each bump their static counter, play their sound and
        // remove their object. The star's holder is removed too, and the star effect it spawns
        // appears at z 30.
        Play ("Level", "enter Player GreenPointer", "enter Player Star", "frames 1");
        SoundController sounds = Get<SoundController> ("SoundController");
        Assert.Equal (1, UIManager.RingCrossingCounter);
        Assert.Equal (1, UIController.LevelStar);
        Assert.True (UIManager.isStarCollect && sounds.greenRing.isPlaying && sounds.stars.isPlaying);
        Assert.True (Gone ("GreenPointer") && Gone ("StarHolder"));
        Assert.Equal (30, Find ("StarEffect(Clone)").transform.position.z);
    }

    [Fact]
    public void ArrowPointsAtATaskThenAtTheDestinationOnceNoneIsLeft ()
    {
        // The player is moved to x 10 so the arrow's bearing to the nearest task ring is not
        // straight ahead. Once all three task rings are destroyed, within 3 frames the arrow turns
        // toward the destination, almost along +z.
        Play ("Level", "move Player 10 0 0", "frames 1");
        Vector3 pointing = Find ("Arrow").transform.rotation * Vector3.forward;
        Assert.Equal (-0.447f, pointing.x, 3);
        foreach (string ring in new[] { "YellowRing_Paint", "YellowRing_Washing", "YellowRing_Lifter" }) Object.Destroy (Find (ring));
        Run ("frames 3");
        pointing = Find ("Arrow").transform.rotation * Vector3.forward;
        Assert.Equal (0.124f, pointing.x, 3);
        Assert.Equal (0.992f, pointing.z, 3);
    }

    [Fact]
    public void DropOffLetsTheCustomerOutShowsTheStarsAndSilencesTheSound ()
    {
        // After a full paint task, a star and the destination, within 160 frames the customer is
        // unparented, active and walking. After 210 more frames the popup reports one star and no
        // rings, and all audio is muted and paused.
        Play ("Level", "enter Player YellowRing_Paint", "frames 600", "enter Player Star", "enter Player Destination", "frames 160");
        Assert.Null (Find ("Customer").transform.parent);
        Assert.True (Find ("Customer").activeSelf && Get<Animator> ("Customer").GetBool ("Walking"));
        Run ("frames 210");
        Assert.Equal ("Level Complete", Get<PopUp> ("PopUp(Clone)").title_txt.text);
        Assert.Equal ("Stars: 1  Rings: 0", Get<PopUp> ("PopUp(Clone)").msg_txt.text);
        Assert.True (AudioListener.volume == 0 && AudioListener.pause);
    }

    [Fact]
    public void CrashShowsThePopUpAfterTwoSecondsTheVideoContinuesAndBackEndsTheGame ()
    {
        // A hurdle hit shows the crashed image at once, freezes the car, hides the vehicles button
        // and disables Level and the seated customer's animator. The crash popup and game-over
        // sound come only after 120 frames.
        Play ("Level", "hit Player Hurdle", "frames 1");
        Assert.True (Find ("CrashedImg").activeSelf && Frozen && !Find ("VehiclesBtn").activeSelf && !Find ("CrashPopUp").activeSelf);
        Assert.False (Get<Level> ("Level1").enabled || Get<Animator> ("SeatedCustomer").enabled);
        Run ("frames 120");
        Assert.True (Find ("CrashPopUp").activeSelf && Get<SoundController> ("SoundController").gameOver.isPlaying);
        // Continuing through the video must undo the crash. A second crash followed by Back then
        // opens the Game Over popup.
        Run ("click CrashPopUp WatchVideoToContinue");
        Assert.False (Find ("CrashPopUp").activeSelf || Find ("CrashedImg").activeSelf || Frozen);
        Assert.True (Find ("VehiclesBtn").activeSelf);
        Run ("hit Player Hurdle", "frames 121", "click CrashPopUp BackBtn");
        Assert.Equal ("Game Over", Get<PopUp> ("PopUp(Clone)").title_txt.text);
        Assert.False (Find ("CrashPopUp").activeSelf);
    }

    [Fact]
    public void TrafficPausesForThePlayerAndResumesTwoSecondsAfterItLeaves ()
    {
        // While the player is in the traffic car's trigger, the path stops and the traffic sound
        // plays. After the player leaves, the car stays put for 115 frames and moves again by 125.
        Play ("Level", "enter TrafficCar Player", "frames 30");
        Vector3 stopped = Find ("TrafficPath").transform.position;
        Assert.True (Get<SoundController> ("SoundController").traffic.isPlaying);
        Run ("exit TrafficCar Player", "frames 115");
        Assert.Equal (stopped.x, Find ("TrafficPath").transform.position.x);
        Run ("frames 10");
        Assert.True (Find ("TrafficPath").transform.position.x > stopped.x);

        // A second vehicle tagged TrafficVehicle is added. With it still inside the trigger, the
        // path must stay stopped for 150 frames after the player leaves, even after a re-entry
        // within the delay.
        new GameObject ("OtherCar") { tag = "TrafficVehicle" }.AddComponent<Collider> ();
        Run ("enter TrafficCar Player", "exit TrafficCar Player", "frames 60", "enter TrafficCar Player", "enter TrafficCar OtherCar", "frames 100");
        stopped = Find ("TrafficPath").transform.position;
        Run ("exit TrafficCar Player", "frames 150");
        Assert.Equal (stopped.x, Find ("TrafficPath").transform.position.x);
    }

    [Fact]
    public void FaderFadesInToOneAndOutToZero ()
    {
        // Forty frames are enough for the fader's alpha to reach 1 when fading in and 0 when
        // fading out.
        Play ("Level", "click ScreenFader FadeIn", "frames 40");
        Assert.True (Get<Image> ("ScreenFader").color.a >= 1);
        Run ("click ScreenFader FadeOut", "frames 40");
        Assert.True (Get<Image> ("ScreenFader").color.a <= 0);
    }

    [Fact]
    public void BikeCameraSettlesBehindTheTargetsYawAboveItsHeight ()
    {
        // The motorcycle is raised to y 1 and its rider is turned 90° about y, so forward is +x.
        // After 600 frames the camera settles 10 units behind along −x and at height 6, 5 above
        // the bike.
        Play ("Bike", "move Motorcycle 0 1 0");
        Find ("Rider4").transform.rotation = Quaternion.Euler (0, 90, 0);
        Run ("frames 600");
        Vector3 camera = Find ("Camera").transform.position;
        Assert.Equal (-10, camera.x, 2);
        Assert.Equal (6, camera.y, 2);
        Assert.Equal (0, camera.z, 2);
    }

    [Fact]
    public void BikeControlsSetPrefsStatesAndLeansAndCamChangeIsAOneShot ()
    {
        // The bike's buttons sit on the Camera object. They write "race" and "steer" like the
        // car's and also set the bike's race, reverse and idle states and play lean animations on
        // Bone21.
        Play ("Bike", "click Camera PointrRace_Down");
        RMCRealisticMotorcycleController bike = Get<RMCRealisticMotorcycleController> ("Motorcycle");
        Assert.True (PlayerPrefs.GetFloat ("race") == 1 && bike.RaceState && !bike.IdleState);
        Run ("click Camera Pointrbreak_Down");
        Assert.True (PlayerPrefs.GetFloat ("race") == -1 && bike.ReverseState && !bike.IdleState);
        Run ("click Camera Pointrbreak_up", "click Camera PointrLeft_Down");
        Assert.True (PlayerPrefs.GetFloat ("race") == 0 && !bike.ReverseState && bike.IdleState);
        Assert.True (PlayerPrefs.GetFloat ("steer") == -0.4f && Get<Animation> ("Bone21").IsPlaying ("CTLeft"));
        Run ("click Camera PointrLeft_up");
        Assert.True (PlayerPrefs.GetFloat ("steer") == 0 && Get<Animation> ("Bone21").IsPlaying ("LTCenter"));
        Run ("click Camera PointrRight_Down");
        Assert.True (PlayerPrefs.GetFloat ("steer") == 0.4f && Get<Animation> ("Bone21").IsPlaying ("CTRight"));
        // Camchange sets "cam" to 1 for a single frame, and it reads 0 again after the next frame.
        Run ("click Camera camchange");
        Assert.Equal (1, PlayerPrefs.GetInt ("cam"));
        Run ("frames 1");
        Assert.Equal (0, PlayerPrefs.GetInt ("cam"));
    }
}
