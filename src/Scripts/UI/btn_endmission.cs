/*
 * Ends the mission on click by calling the mission controller's endlevel with false and 1.
 */
using UnityEngine;

public class btn_endmission : MonoBehaviour {

	
	public missionControl_base mcontrol;
	
	// Use this for initialization
	void Start () {
		mcontrol = GameObject.Find("mission_setup").GetComponent<missionControl_base>();
	}
	
	void OnClick(){
		mcontrol.endlevel(false, 1);
	}
}
