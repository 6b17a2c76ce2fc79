/*
 * Turns the object toward the main camera every frame while it is active in the hierarchy;
 * checkBillboard does the same on demand.
 */
using UnityEngine;

public class billboard : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	void Update() {
		if (gameObject.activeInHierarchy) {
			transform.LookAt(Camera.main.transform);
		}
	}
	
	void checkBillboard() {
		if (gameObject.activeInHierarchy) {
			transform.LookAt(Camera.main.transform);
		}
	}
}
