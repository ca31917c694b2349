/*
 * Removes its GameObject on Awake once Prefs.I records that the player has rated, with RATED equal
 * to 1.
 */
using UnityEngine;

public class IfRated : MonoBehaviour {
    void Awake()
    {
        if (Prefs.I.RATED == 1)
        {
            Destroy(gameObject);
        }
    }
}
