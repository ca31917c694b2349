using UnityEngine;

/// <summary>
/// Keeps one object per name across scene loads. Duplicates are found by name and destroyed.
/// </summary>
public class SingletonObject : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		/* Obtains a reference of itself */
		GameObject ThisObject = this.gameObject;
		/* Obtains a reference of an already existing instance of this class (if exists) */
		GameObject SingletonInstance = ThisObject;
		foreach (GameObject go in FindObjectsOfType(typeof(GameObject))) {
			if (go.name == ThisObject.name && go != ThisObject) {
				SingletonInstance = go;
			}
		}
		/* Checks if there is an already existing instance of this class */
		if (ThisObject.name == SingletonInstance.name && ThisObject.GetInstanceID() != SingletonInstance.GetInstanceID()) {
			/* If there is an already existing instance of this class and it is not this one, self-destroy this one */
			Destroy(this.gameObject);
		} else {
			/* If there isn't an already existing instance of this class or the object is of another type, only this object is kept when loading a new scene. */
			DontDestroyOnLoad(this.gameObject);
		}
	}
}
