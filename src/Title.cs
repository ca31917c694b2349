/*
 * Handles title-screen buttons: starting Level1 with or without continuing, showing and hiding the
 * PlayPop and ClearPop child popups, wiping saved progress, and quitting.
 */
using UnityEngine;

public class Title : MonoBehaviour {
	
	void Start(){
		PlayFab_script.I.endLevelMode();
	}
	public void play_btn(){
		// With more than one level open the player is asked first; otherwise Level1 starts with
		// CONTINUE set to 1.
		if (Prefs.I.LEVELS_OPEN > 1) {
			transform.Find ("PlayPop").SendMessage ("awake", SendMessageOptions.DontRequireReceiver);
		} else {
			Prefs.I.CONTINUE = 1;
			LevelManager.I.getLevel ("Level1");
		}
	}
	public void play_V(){
		Prefs.I.CONTINUE = 1;
		LevelManager.I.getLevel("Level1");
	}
	public void play_X(){
		Prefs.I.CONTINUE = 0;
		LevelManager.I.getLevel("Level1");
	}
	public void play_hide(){
		transform.Find("PlayPop").SendMessage("sleep",SendMessageOptions.DontRequireReceiver);
	}
	public void clear_btn(){
		transform.Find("ClearPop").SendMessage("awake",SendMessageOptions.DontRequireReceiver);
	}
	public void clear_V(){
		Prefs.I.clear();
		Prefs.I.save();
		transform.Find("ClearPop").SendMessage("sleep",SendMessageOptions.DontRequireReceiver);
	}
	public void clear_X(){
		transform.Find ("ClearPop").SendMessage ("sleep", SendMessageOptions.DontRequireReceiver);
	}
	public void exitToWin(){
		Application.Quit();
	}
}
