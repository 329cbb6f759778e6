using UnityEngine;
public class TrafficController : MonoBehaviour {
    public hoMove ho_move;
    SoundController soundController;

	// Use this for initialization
	void Start () {
        soundController = FindObjectOfType<SoundController>();
        // The hoMove must sit on this object's parent.
        ho_move = gameObject.transform.parent.GetComponent<hoMove>();
	}
    void OnTriggerEnter(Collider coll)
    {

        if (coll.gameObject.tag.Equals("Player") || coll.gameObject.tag.Equals("TrafficVehicle"))
        {
            print(" Traffic enter Collider with  Player");
            if(soundController != null)
            {
                soundController.TrafficSound();
            }

            // Pauses the path movement while a player or another traffic vehicle is inside the
            // trigger.
            ho_move.Pause();
        }
        print(" Traffic enter Collider with ....");
    }

    void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag.Equals("Player") || coll.gameObject.tag.Equals("TrafficVehicle")) {
            print(" Traffic exit collision with Player");
            // Resumes 2 s after the exit; a fresh enter in that time pauses again, but the pending
            // resume still fires.
            Invoke("Delay", 2f);
        }
    }

    void Delay()
    {
        ho_move.Resume();
    }
}
