using UnityEngine;

public class rotate_new : MonoBehaviour {

	public float rotspeed = 5;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// rotspeed is in degrees per second around the local up axis.
		transform.Rotate(Vector3.up * Time.deltaTime * rotspeed);
	}
}
