/*
 * Removes its GameObject on Awake once Prefs.I shows that ads are turned off, with NOADS equal to
 * 1.
 */
using UnityEngine;

public class IfNoAds : MonoBehaviour {

	void Awake()
	{
		if(Prefs.I.NOADS == 1)
		{
			Destroy(gameObject);
		}
	}
}
