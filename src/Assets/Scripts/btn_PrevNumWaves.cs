using UnityEngine;

/// <summary>
/// Forwards a click to PrevNumWaves, preferring Encounter_Control and otherwise using
/// Fleet_Control.
/// </summary>
public class btn_PrevNumWaves : MonoBehaviour {
	public Encounter_Control control;
	public Fleet_Control control2;



	// Use this for initialization
	void Start () {

	
	}
	

	void OnClick () {
		if (control != null) {
			control.PrevNumWaves();
		} else {
			control2.PrevNumWaves();
		}
	}
}
