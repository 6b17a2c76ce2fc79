/*
 * Turns settings on through the gameplay GUI on NGUI_Main when clicked.
 */
using UnityEngine;

public class btn_settings2 : MonoBehaviour {

	public GUI_Gameplay control;
	
	// Use this for initialization
	void Start () {
		control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
	}
	
	void OnClick(){
		control.SettingsOn();
	}
}
