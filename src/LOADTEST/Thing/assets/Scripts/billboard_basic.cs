/*
 * Faces the main camera every frame and hides both the renderer and the trail while the gameplay
 * speed read from the "NGUI_Main" GUI_Gameplay is zero or below.
 */
using UnityEngine;

public class billboard_basic : MonoBehaviour {
	public GUI_Gameplay control;
	
	void Start () {
		control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
	}
	
	void Update () {
		transform.LookAt(Camera.main.transform);
		if (control.speed<=0.0f) {
			renderer.enabled = false;
			(GetComponent(typeof(TrailRenderer)) as TrailRenderer).enabled = false;
		} else {
			renderer.enabled = true;
			(GetComponent(typeof(TrailRenderer)) as TrailRenderer).enabled = true;
		}
	}
}
