/*
 * Sets the Animator's Walking bool at Start from the chosen starting activity, and lets other code
 * switch it later through the two public methods. An Animator on the same object is needed.
 */
using UnityEngine;

/// <summary>
/// Switches the customer's Animator between walking and standing.
/// </summary>
public class CharacterBehaviour : MonoBehaviour {

    public enum InitialActivity { Standing, Walking }

    public InitialActivity Initial_Activity;

    void Start () {
        if (Initial_Activity == InitialActivity.Walking)
            _Walking();
        else
            _Standing();
    }

    public void _Walking()
    {
        GetComponent<Animator>().SetBool("Walking", true);
    }

    public void _Standing()
    {
        GetComponent<Animator>().SetBool("Walking", false);
    }
}
