using UnityEngine;

/// <summary>
/// Menu button that steps back to the previous weapon that fits the current ship.
/// </summary>
public class btn_prevweap : MonoBehaviour {
	public NGUI_Startcontrol control;



	// Use this for initialization
	void Start () {
		control = GameObject.Find("NGUI_Menu_Start").GetComponent<NGUI_Startcontrol>();
	
	}
	
	void OnClick () {
		control.PrevWeap();
	}
}
