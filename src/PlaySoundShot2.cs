/*
 * Plays its clip through SoundManager.play, with volume defaulting to 1.
 */
using UnityEngine;

public class PlaySoundShot2 : MonoBehaviour {
	public AudioClip thunderSound;

	public void playSoundShot2(float vol = 1){
		SoundManager.play(thunderSound, vol);
	}
}
