using UnityEngine;

/// <summary>
/// Lives on the persistent managers' object and keeps whether the game is in level mode.
/// </summary>
public class PlayFab_script : MonoBehaviour {
    public static PlayFab_script I;
    private bool levelMode;

    private void Awake()
    {
        if (I == null)
        {
            I = this;
        }
        else
        {
            Destroy(this);
        }
    }

    public void endLevelMode()
    {
        levelMode = false;
    }
}
