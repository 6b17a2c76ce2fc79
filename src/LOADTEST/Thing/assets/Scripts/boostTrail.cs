/*
 * Keeps a boost trail facing the camera and lets other code switch its renderer and trail on or
 * off together, starting off.
 */
using UnityEngine;

public class boostTrail : MonoBehaviour {
	
	private TrailRenderer trail;
	private Renderer rend;
	
	void Update() {
		transform.LookAt(Camera.main.transform);
	}
	
	void Start() {
		trail = gameObject.GetComponent<TrailRenderer>();
		rend = gameObject.GetComponent<Renderer>();	
		disengage();
	}
	
	public void engage() {
		// Does nothing unless both components were found in Start.
		if (trail!=null && rend!=null) {
			rend.enabled = true;
			trail.enabled = true;
		}
	}

	public void disengage() {
		if (trail!=null && rend!=null) {
			rend.enabled = false;
			trail.enabled = false;
		}	
	}	
}
