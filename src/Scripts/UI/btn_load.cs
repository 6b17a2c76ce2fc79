/*
 * Loads a scene through the gameplay GUI on click; with reset set, it overwrites thisscene with
 * the current scene and reloads that.
 */
using UnityEngine;

public class btn_load : MonoBehaviour {

	public GUI_Gameplay control; 
	public string thisscene;
	public bool reset;
	
	// Use this for initialization
	void Start () {
		control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
	
	}
	
	void OnClick(){
		if (reset){

			thisscene = Application.loadedLevelName;
		}
		control.LoadScene(thisscene);
	}
}
