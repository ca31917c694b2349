/*
 * Forwards slow and normal requests to the Music singleton's pitch fades.
 */
using UnityEngine;

public class SlowMusic : MonoBehaviour {

	public void slowMusic(){
		Music.I.slow();
	}
	public void normMusic(){
		Music.I.norm();
	}
}
