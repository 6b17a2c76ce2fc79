using UnityEngine;

public class camlook : MonoBehaviour {
	public Transform camlookat;
	public Transform cammove;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Follows cammove and always faces camlookat.
		transform.position = cammove.position;
		transform.LookAt(camlookat);
		transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(camlookat.position - transform.position), 200);
	}
}
