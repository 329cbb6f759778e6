// Stand-in for the UI tween asset's TweenPosition (not rebuilt): PlayForward moves the local position
// from `from` to `to` over `duration`.
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1;
    float elapsed = -1;

    public void ResetToBeginning ()
    {
        transform.localPosition = from;
        elapsed = -1;
    }

    public void PlayForward () { elapsed = 0; }

    void Update ()
    {
        if (elapsed < 0 || elapsed >= duration) return;
        elapsed += Time.deltaTime;
        transform.localPosition = Vector3.Lerp (from, to, elapsed / duration);
    }
}
