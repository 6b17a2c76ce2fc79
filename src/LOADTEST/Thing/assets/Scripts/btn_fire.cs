/*
 * Sets GUI_Gameplay.fire from either this button's press state or held fire inputs, and only while
 * the button is enabled.
 */
using UnityEngine;

public class btn_fire : MonoBehaviour {
	public GUI_Gameplay control;
	public UIButton thisButton;
	
	public bool firing;
	public bool pressed;
	
	void Start() {
		thisButton = gameObject.GetComponent<UIButton>();
		control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
	}
	
	void Update () {
		if (thisButton.isEnabled) {
			if (Input.GetAxis("Axis8")>0.2f || Input.GetButton("JoyButton7") || Input.GetButton("JoyButton0") || Input.GetKey("space")) {
				control.fire = true;	
				firing = true;
			} else if (firing && Input.GetAxis("Axis8")<=0.2f && !Input.GetButton("JoyButton7")  && !Input.GetButton("JoyButton0") && !Input.GetKey("space") && !pressed) {
				control.fire = false;
				firing = false;	
			}
		}
	}
	
	void OnPress(bool press) {
		if(press) {
			control.fire = true;	
			firing = true;
			pressed = true;
		}
		else {
			// firing stays true here, so the next Update with nothing held clears it.
			control.fire = false;
			pressed = false;
		}
	}
}
