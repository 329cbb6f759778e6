using UnityEngine;

/// <summary>
/// One level's customer and the camera point used while the customer is picked up.
/// </summary>
public class Level : MonoBehaviour {

    public GameObject customerr, Camerafirstpoint;
}
