/*
 * Closes the settings window by hiding it and telling the gameplay GUI that settings are off.
 */
using UnityEngine;

public class btn_done_settings2 : MonoBehaviour {

	public GUI_Gameplay control;
	public GameObject thiswindow;
	public GameObject graphicsWindow;
	
	// Use this for initialization
	void Start () {
		control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
	}
	
	// Update is called once per frame
	void Update () {
		// Escape is ignored while the graphics window is active, so it can't close settings from
		// under it.
		if (graphicsWindow == null || graphicsWindow.activeInHierarchy == false){
			if (Input.GetKeyDown("escape"))
			{
				SendMessage("OnClick");
			}
		}
	}
	
	void OnClick(){
		thiswindow.SetActive(false);
		control.SettingsOff();
	}
}
