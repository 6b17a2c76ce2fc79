using UnityEngine;

/// <summary>
/// Starts the mission directly when setup is off; otherwise it lets the setup panel take over.
/// </summary>
public class btn_panel3 : MonoBehaviour {
	public NGUI_Startcontrol control;
	public GameObject setupStart;



	// Use this for initialization
	void Start () {
		control = GameObject.Find("NGUI_Menu_Start").GetComponent<NGUI_Startcontrol>();
	
	}
	
	void OnClick () {
		if(!control.showSetup) { 
			control.StartGame();
		} else if (padtest.padConnected) { 
			UICamera.selectedObject = setupStart;
		}
	}
}
