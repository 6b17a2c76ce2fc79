/*
 * Toggles the gamepad reticle. The label shows the global flag at start, and each click flips the
 * flag, saves 1 or 0 under "gamepad" and updates an assigned reticle.
 */
using UnityEngine;

public class btn_gamepad : MonoBehaviour {

	public UILabel thisbutton;
	public reticle padreticle;

	// Use this for initialization
	void Start () {
	
		thisbutton = this.GetComponentInChildren<UILabel>();
		if (globalvariables.gamepad){
			thisbutton.text = "Gamepad Reticle: ON";
		}
		else{
			thisbutton.text = "GamePad Reticle: OFF";
		}
	}
	
	void OnClick(){
		if (globalvariables.gamepad){
			globalvariables.gamepad = false;
			thisbutton.text = "GamePad Reticle: OFF";
			PlayerPrefs.SetInt("gamepad", 0);
			PlayerPrefs.Save();
		}
		else{
			globalvariables.gamepad = true;
			thisbutton.text = "Gamepad Reticle: ON";
			PlayerPrefs.SetInt("gamepad", 1);
			PlayerPrefs.Save();
		}
		// padreticle is optional; when it is unset, only the flag, label and preference change.
		if (padreticle != null){
			padreticle.togglepad(globalvariables.gamepad);
		}
	}
}
