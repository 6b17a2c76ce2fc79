using UnityEngine;

public class btn_controls_close : MonoBehaviour {
	public controls_setup controlspanel;
	

	// Use this for initialization
	void Start () {
		controlspanel = GameObject.Find("Controls_Panel").GetComponent<controls_setup>();
	}

	/// <summary>
	/// The panel closes on Escape, on release of JoyButton0 or JoyButton1, or on a click.
	/// </summary>
	void Update () {
		
		//close on keyboard PRess
		if (Input.GetKeyDown(KeyCode.Escape)) {
			controlspanel.close();
		}
		
		//close on a pad Press
		if (Input.GetButtonUp("JoyButton1") || Input.GetButtonUp("JoyButton0")) {
			controlspanel.close();
		}
	}
	
	void OnClick () {
		controlspanel.close();
	}
}
