using UnityEngine;

public class btn_controls : MonoBehaviour {
	public GameObject controls_panel;
	public GameObject settings_panel;
	public controls_setup controls;
	

	// Use this for initialization
	void Start () {
		controls = controls_panel.GetComponent<controls_setup>();
	}
	
	void Update () {
		//fix to stop the indernal auto-close call from instantly reopening
		if (controls.closing) {
			if (!Input.GetButton("JoyButton0")) {
				controls.closing = false;
			}
		}
	}
	

	void OnClick () {
		// Clicks are ignored while controls_setup.close() has left closing set.
		if (!controls.closing) {
			controls_panel.SetActive(true);
			settings_panel.SetActive(false);
		}
	}
}
