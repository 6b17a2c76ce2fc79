using UnityEngine;

public class editor_guide : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Hidden once play starts, so it shows only while editing.
		renderer.enabled = false;
	}
}
