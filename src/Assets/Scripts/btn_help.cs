using UnityEngine;

/// <summary>
/// Records which button opened help, so CloseHelp can return selection to it afterwards.
/// </summary>
public class btn_help : MonoBehaviour {
	public NGUI_Startcontrol control;
	public int whichindex;
	public int indexnum;
	public GameObject thisWindow;
	public TextAsset thistext;


	// Use this for initialization
	void Start () {
		control = GameObject.Find("NGUI_Menu_Start").GetComponent<NGUI_Startcontrol>();
	
	}
	
	void OnClick () {
		// Runs as the button is clicked and overwrites the previous value, so only the most recent
		// help button is remembered.
		control.lastbutton = gameObject;
	}
}
