// Stand-in for the motorcycle physics asset (not rebuilt): only the states that the follow camera's
// touch controls set.
using UnityEngine;

public class RMCRealisticMotorcycleController : MonoBehaviour
{
    public bool IdleState, RaceState, ReverseState;
}
