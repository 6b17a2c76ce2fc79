using UnityEngine;

public class btn_tcycle : MonoBehaviour {

	public missionControl_base mcontrol;
	public UIButton thisButton;
	
	// Use this for initialization
	void Start () {
		mcontrol = GameObject.Find("mission_setup").GetComponent<missionControl_base>();
		thisButton = this.gameObject.GetComponent<UIButton>();
		}
	
	// Update is called once per frame
	void Update () {
		// Pad button 4 cycles to the next enemy, the same as a click, but only while enabled.
		if (thisButton.isEnabled){
			if (Input.GetButtonDown("JoyButton4"))
			{
			mcontrol.enemyCycleUp();
			}
		}			
	}
	
	void OnClick(){
		mcontrol.enemyCycleUp();
	}
}
