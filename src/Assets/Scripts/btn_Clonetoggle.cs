using UnityEngine;

/// <summary>
/// Forwards its yes/no value to CloneToggle on one of the two controllers.
/// </summary>
public class btn_Clonetoggle : MonoBehaviour {
	public Encounter_Control control;
	public Fleet_Control control2;
	public bool yesno;



	// Use this for initialization
	void Start () {

	
	}
	

	void OnClick () {
		// Encounter_Control takes priority; control2 is used only when control is unassigned.
		if (control != null) {
			control.CloneToggle(yesno);
		} else {
			control2.CloneToggle(yesno);
		}
	}
}
