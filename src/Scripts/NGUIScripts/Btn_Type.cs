/*
 * Forwards a button click to TypeToggle with the up flag, on Encounter_Control when one is set,
 * and otherwise on Fleet_Control.
 */
using UnityEngine;

public class Btn_Type : MonoBehaviour {

	public Encounter_Control control;
	public Fleet_Control control2;
	public bool up;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick()
	{
		if(control!=null)
		{
		control.TypeToggle(up);
		}
		else
		{
		control2.TypeToggle(up);
		}
	}
}
