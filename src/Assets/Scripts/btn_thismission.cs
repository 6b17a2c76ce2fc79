using UnityEngine;

/// <summary>
/// Selects this mission: it sets the controller's title, scene name and visible menu panel, and
/// restricts which ships may be chosen.
/// </summary>
public class btn_thismission : MonoBehaviour {
	public NGUI_Startcontrol control;
	public int mymission;
	public bool showSetup;
	public string missionstring;
	public int[] allowedships;
	public int[] allowedequip;
	public int[] allowedweaps;
	public int menuState;
	public screenstate_change statechanger;
	public int mystate = 2;


	// Use this for initialization
	void Start () {
		control = GameObject.Find("NGUI_Menu_Start").GetComponent<NGUI_Startcontrol>();
	
	}
	
	void OnClick () {
		// SetMission runs first and the allowed list is replaced next. CheckShip then moves the
		// current ship forward if the new list excludes it.
		control.SetMission(mymission,showSetup,missionstring, menuState);
		control.allowedShips = allowedships;
		control.CheckShip();
		
		//changin that scren thang
		if (statechanger != null) {
			// Sets the target state only when a state changer is assigned; otherwise the default
			// of 2 is never used.
			statechanger.newstate = mystate;
		}
	}
}
