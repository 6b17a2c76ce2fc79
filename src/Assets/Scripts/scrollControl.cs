using UnityEngine;

public class scrollControl : MonoBehaviour {
	public float padscroll = 0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// A zero axis reading is ignored, so padscroll keeps the last non-zero value.
		if (Input.GetAxis("YAxis") != 0) {
			padscroll = Input.GetAxis("YAxis");
		}
	}
}
