/*
 * Toggles view inversion. The label shows the global flag at start, and each click flips the flag,
 * updates the label and saves 1 or 0 under "invert".
 */
using UnityEngine;

public class btn_invert : MonoBehaviour {

	public UILabel thisbutton;
	
	// Use this for initialization
	void Start () {
	
		thisbutton = this.GetComponentInChildren<UILabel>();
		if (globalvariables.invert){
			thisbutton.text = "Invert: ON";
		}
		else{
			thisbutton.text = "Invert: OFF";
		}
	}
	
	
	void OnClick(){
		if (globalvariables.invert){
			globalvariables.invert = false;
			thisbutton.text = "Invert: OFF";
			PlayerPrefs.SetInt("invert", 0);
			PlayerPrefs.Save();
		}
		else{
			globalvariables.invert = true;
			thisbutton.text = "Invert: ON";
			PlayerPrefs.SetInt("invert", 1);
			PlayerPrefs.Save();
		}
	}
}
