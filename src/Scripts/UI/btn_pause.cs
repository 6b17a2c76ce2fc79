using UnityEngine;

public class btn_pause : MonoBehaviour {

	public GUI_Gameplay control;
	public UIButton thisButton;
	// Use this for initialization
	void Start () {
		control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
		thisButton = this.gameObject.GetComponent<UIButton>();
	}
	
	// Update is called once per frame
	void Update () {
		// Pad buttons 10 and 1 or escape toggle pause, but only while this button is enabled.
		if (thisButton.isEnabled){
		//pause triggers
			if (Input.GetButtonDown("JoyButton10") || Input.GetButtonDown("JoyButton1") || Input.GetKeyDown("escape"))
			{
				control.PauseToggle();
			}
		}
	
	}
	
	void OnClick(){
		control.PauseToggle();
	}
}
