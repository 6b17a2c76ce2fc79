using UnityEngine;

public class btn_skintoggle : MonoBehaviour {
	public NGUI_Startcontrol control;
	//TRUE must be "BACK - LEFT"
	public bool back;


	// Use this for initialization
	void Start () {
		control = GameObject.Find("NGUI_Menu_Start").GetComponent<NGUI_Startcontrol>();
	
	}
	
	void OnClick () {
		// When back is false the skin steps forward, and when true it steps back.
		if (!back) {
			control.updateNextSkin();
		} else {
			control.updatePrevSkin();
		}
	}
}
