/*
 * Forwards a UI click to the equipManager on the NGUI_Main object, using this button's slot
 * number.
 */
using UnityEngine;

public class btn_activate : MonoBehaviour {
	private equipManager eManager;
	
	public int slot; //0 = primary, 1 = secondary, 2 = tertiary
	
	void Start () {
		eManager = GameObject.Find ("NGUI_Main").GetComponent<equipManager> ();
	}
	
	void OnClick () {
		eManager.useEquipment(slot);
	}
}
