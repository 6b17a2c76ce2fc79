using UnityEngine;

/// <summary>
/// Closes the help window on click, on Escape or on pad button 1.
/// </summary>
public class btn_helpClose : MonoBehaviour {
	public GameObject thisWindow;
	public NGUI_Startcontrol control;
	

	// Use this for initialization
	void Start () {
		control = GameObject.Find("NGUI_Menu_Start").GetComponent<NGUI_Startcontrol>();
	}
	
	void OnEnable () {
		// Each time the help window is enabled, pad and keyboard focus move to this close button.
		UICamera.selectedObject = gameObject;
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("JoyButton1")) {
			control.CloseHelp();
		}
	}
	
	void OnClick () {
		control.CloseHelp();
	}
}
