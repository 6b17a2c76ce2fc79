using UnityEngine;

public class btn_Clonetoggle : MonoBehaviour {
	public Encounter_Control control;
	public bool yesno;



	// Use this for initialization
	void Start () {

	
	}
	

	void OnClick () {
		control.CloneToggle(yesno);
	}
}
