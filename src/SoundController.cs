using UnityEngine;

/// <summary>
/// One AudioSource a game sound; each method plays its own.
/// </summary>
public class SoundController : MonoBehaviour {

    public AudioSource menuMusic, traffic, carCrash, crash, gameOver, greenRing, stars;

    public void MenuMusicPlay() { menuMusic.Play(); }

    public void TrafficSound() { traffic.Play(); }

    public void CarCrashSoundPlay() { carCrash.Play(); }

    public void CrashSound() { crash.Play(); }

    public void GameOverSound() { gameOver.Play(); }

    public void GreenRingSoundPlay() { greenRing.Play(); }

    public void StarsSoundPlay() { stars.Play(); }
}
