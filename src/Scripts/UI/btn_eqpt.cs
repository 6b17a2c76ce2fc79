using UnityEngine;

public class btn_eqpt : MonoBehaviour {

	public GUI_Gameplay control;
	public UIButton thisButton;
	
	// Use this for initialization
	void Start () {
		control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
		thisButton = this.gameObject.GetComponent<UIButton>();
	}
	
	// Update is called once per frame
	void Update () {
	
		// A key or pad hold activates on press and deactivates on release, the same as OnPress
		// does for pointer holds.
		if (thisButton.isEnabled){
			//press F
			if (Input.GetButtonDown("JoyButton2") || Input.GetKeyDown("f")){
				control.ActivateEqpt();					
			}
			//release F
			if (Input.GetButtonUp("JoyButton2") || Input.GetKeyUp("f")){
				control.DeactivEqpt();					
			}
		}
	}
	
	void OnPress(bool isDown){
		if (isDown){
			control.ActivateEqpt();
		}
		if (isDown == false){
			control.DeactivEqpt();
		}
	}
}
