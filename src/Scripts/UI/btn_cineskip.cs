/*
 * Skips the cinematic when this button is clicked, or when a gamepad button or Escape is pressed
 * while the button is enabled, passing lastcam to the cinematic controller.
 */
using UnityEngine;

public class btn_cineskip : MonoBehaviour {

	public UIButton thisButton;
	public CinematicControls ccontrol;
	public int lastcam;
	
	// Use this for initialization
	void Start () {
		thisButton = this.gameObject.GetComponent<UIButton>();
		GameObject cobj = GameObject.Find ("CineCams");
		// Without a CineCams object, ccontrol stays null and both click and key skips do nothing.
		if (cobj != null){
			ccontrol = cobj.GetComponent<CinematicControls>();
		}
	}
	
	void OnClick(){
		if (ccontrol != null){
			ccontrol.SkipCinematics(lastcam);
		}
	}
	// Update is called once per frame
	void Update () {
		if (thisButton.isEnabled && ccontrol != null){
			if (Input.GetButtonDown("JoyButton10") || Input.GetButtonDown("JoyButton1") || Input.GetKeyDown("escape"))
			{
				ccontrol.SkipCinematics(lastcam);
			}
		}
	}
}
