using UnityEngine;

/// <summary>
/// Forwards a click to NextWave, preferring Encounter_Control and otherwise using Fleet_Control.
/// </summary>
public class btn_NextWave : MonoBehaviour {
	public Encounter_Control control;
	public Fleet_Control control2;


	// Use this for initialization
	void Start () {

	
	}
	

	void OnClick () {
		if (control != null) {
			control.NextWave();
		} else {
			control2.NextWave();
		}
	}
}
