using UnityEngine;

/// <summary>
/// Makes the selected level current and active; levels stay inactive until chosen.
/// </summary>
public class LevelManager : MonoBehaviour {

    public Level[] levels;
    public Level currlevel;

    void Awake () {
        currlevel = levels[UIController.SelectedLevel - 1];
        currlevel.gameObject.SetActive(true);
    }
}
