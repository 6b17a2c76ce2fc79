using UnityEngine;

/// <summary>
/// Forwards a click to PrevWave, preferring Encounter_Control and otherwise using Fleet_Control.
/// </summary>
public class btn_PrevWave : MonoBehaviour {
	public Encounter_Control control;
	public Fleet_Control control2;


	// Use this for initialization
	void Start () {

	
	}
	

	void OnClick () {
		if (control != null) {
			control.PrevWave();
		} else {
			control2.PrevWave();
		}
	}
}
