/*
 * Toggles the grid guide. Each click flips the global flag, saves it under "guide", relabels the
 * button and shows or hides the renderer of the object tagged "guides".
 */
using UnityEngine;

public class btn_guides : MonoBehaviour {

	public UILabel thisbutton;
	private GameObject guides;
	
	// Use this for initialization
	void Start () {
		thisbutton = this.GetComponentInChildren<UILabel>();
		// The tagged object is looked up once here; if none exists, the setting still changes but
		// nothing is shown or hidden.
		if (GameObject.FindWithTag("guides") != null){
			guides = GameObject.FindWithTag("guides");
		}
		if (globalvariables.guide){
			thisbutton.text = "Grid: ON";
		}
		else{
			thisbutton.text = "Grid: OFF";
		}
	}
	
	
	void OnClick(){
		if (globalvariables.guide){
			globalvariables.guide = false;
			PlayerPrefs.SetInt("guide", 0);
			PlayerPrefs.Save();
			thisbutton.text = "Grid: OFF";
			if (guides != null){
				guides.renderer.enabled = false;
			}
		}
		else{
			globalvariables.guide = true;
			PlayerPrefs.SetInt("guide", 1);
			PlayerPrefs.Save();
			thisbutton.text = "Grid: ON";
			if (guides != null){
				guides.renderer.enabled = true;
			}
		}
	}
}
