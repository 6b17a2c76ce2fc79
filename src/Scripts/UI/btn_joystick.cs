/*
 * Toggles whether the idle joystick is shown, keeping the global flag, the label and the
 * "idlestick" preference in step.
 */
using UnityEngine;

public class btn_joystick : MonoBehaviour {

	public UILabel thisbutton;
	public joystick thisstick;
	
	// Use this for initialization
	void Start () {
		thisbutton = this.GetComponentInChildren<UILabel>();
		if (globalvariables.idlestick){
			thisbutton.text = "Show Idle Joytick: ON";
		}
		else{
			thisbutton.text = "Show Idle Joystick: OFF";
		}
	}
	
	void OnClick(){
		if (globalvariables.idlestick){
			globalvariables.idlestick = false;
			thisbutton.text = "Show Idle Joystick: OFF";
			PlayerPrefs.SetInt("idlestick", 0);
			PlayerPrefs.Save();
		}
		else{
			globalvariables.idlestick = true;
			thisbutton.text = "Show Idle Joytick: ON";
			PlayerPrefs.SetInt("idlestick", 1);
			PlayerPrefs.Save();
		}
		// thisstick is optional; when it is assigned, Reset is called on it after every toggle.
		if (thisstick != null){
			thisstick.Reset();
		}
	}
}
