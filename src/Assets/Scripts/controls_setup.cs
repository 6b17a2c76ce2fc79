/*
 * Builds the controls panel from the "controls/controls_std" prefab and handles closing back to
 * settings. btn_controls reads its closing flag.
 */
using UnityEngine;

public class controls_setup : MonoBehaviour {
	
	public GameObject controls_panel;
	public GameObject settings_panel;
	
	private GameObject thiscontrol;
	public bool closing = false;

	void Awake() {
		controls_panel = gameObject;
		thiscontrol = Instantiate( Resources.Load("controls/controls_std", typeof(GameObject)),transform.position,Quaternion.identity) as GameObject;
		// Parenting keeps the object's world scale, so the local scale is reset to 1 to match the
		// panel.
		thiscontrol.transform.parent = transform;
		thiscontrol.transform.localScale = new Vector3(1F,1F,1F);
	}

	// Update is called once per frame
	void Update () {
	}
	
	public void close() {
		// The flag stays set until btn_controls sees the pad button released. This keeps the same
		// press from reopening the panel.
		closing = true;
		settings_panel.SetActive(true);
		controls_panel.SetActive(false);
	}
}
