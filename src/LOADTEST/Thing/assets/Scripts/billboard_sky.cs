using UnityEngine;

public class billboard_sky : MonoBehaviour {
	public Transform skycam;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// After LookAt the object is turned 180 degrees, so it faces directly away from skycam.
		transform.LookAt(skycam);
		transform.Rotate(0,180,0);
	}
}
