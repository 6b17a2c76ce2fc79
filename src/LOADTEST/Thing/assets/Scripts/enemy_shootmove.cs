/*
 * Homes a shot onto its target each frame and destroys it when the target is gone or when it
 * enters or leaves any trigger.
 */
using UnityEngine;

public class enemy_shootmove : MonoBehaviour {
	
	public Transform target;
	public Transform thistrans;
	public float smooth = 1.5f;
	// Use this for initialization
	void Start () {
		thistrans = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (target!=null) {
			transform.LookAt(target);
			// Covers smooth*deltaTime of the remaining gap each frame: smooth 1.5 at 0.02 s closes
			// 3% of it.
			transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime*smooth);
		} else {
			Destroy(gameObject);	
		}
	}
	
	void OnTriggerEnter(Collider collision) {
		Destroy(gameObject);		
	}
	
	void OnTriggerExit(Collider collision) {
		Destroy(gameObject);
	}
}
