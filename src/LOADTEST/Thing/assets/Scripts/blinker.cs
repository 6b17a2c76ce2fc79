/*
 * Flashes an off-area warning on this object's UILabel, toggling the text on and off, and blanks
 * it whenever gameplay is paused.
 */
using UnityEngine;

public class blinker : MonoBehaviour {

	public GUI_Gameplay control;
	
	public int ctr;
	public UILabel wmessage;

	void Start () {
		control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
		wmessage = GetComponent<UILabel>();
		ctr = 0;
	}
	
	void FixedUpdate () {
		// The counter restarts at 30 and counts down once per physics step, so the text toggles
		// every 30 fixed steps.
		if (ctr<=0) {
			if (wmessage.text == string.Empty) {
				wmessage.text= "WARNING:\nYou are leaving\nthe combat area!";
			} else {
				wmessage.text = string.Empty;	
			}
			ctr = 30;
		}
		ctr--;
	}
	
	void Update() {
		if (control.pause) {
				wmessage.text = string.Empty;
		}
	}
}
