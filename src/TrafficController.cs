using UnityEngine;
public class TrafficController : MonoBehaviour {
    public hoMove ho_move;
    SoundController soundController;
    int inside;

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
            // trigger, and drops a resume still pending from an earlier exit.
            inside++;
            ho_move.Pause();
            CancelInvoke("Delay");
        }
        print(" Traffic enter Collider with ....");
    }

    void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag.Equals("Player") || coll.gameObject.tag.Equals("TrafficVehicle")) {
            print(" Traffic exit collision with Player");
            // Resumes 2 s after the last one inside has left.
            if (--inside == 0)
                Invoke("Delay", 2f);
        }
    }

    void Delay()
    {
        ho_move.Resume();
    }
}
