// Stand-in for the hoMove path-follow asset (not rebuilt): moves its object along the waypoints,
// looping, unless paused.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public Transform[] waypoints;
    public float speed;
    int next;
    bool paused;

    public void Pause () { paused = true; }

    public void Resume () { paused = false; }

    void Update ()
    {
        if (paused) return;
        transform.position = Vector3.MoveTowards (transform.position, waypoints[next].position, speed * Time.deltaTime);
        if ((transform.position - waypoints[next].position).magnitude == 0) next = (next + 1) % waypoints.Length;
    }
}
