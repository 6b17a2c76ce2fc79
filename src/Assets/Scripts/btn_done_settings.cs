using UnityEngine;

/// <summary>
/// Closes the settings window and then has the start controller re-enable the toggled menu buttons.
/// </summary>
public class btn_done_settings : MonoBehaviour {
	public NGUI_Startcontrol control;
	public GameObject thiswindow;


	// Use this for initialization
	void Start () {
		control = GameObject.Find("NGUI_Menu_Start").GetComponent<NGUI_Startcontrol>();
	
	}
	
	void OnClick () {
		thiswindow.SetActive(false);
		control.SettingsOff();
	}
}
