/*
 * Destroys the parent object of whatever enters this trigger and tells the linked spawner to begin
 * its countdown to the next flyer.
 */
using UnityEngine;

public class spawnEnd : MonoBehaviour {

	public spawner mySpawner;
	
	void OnTriggerEnter(Collider col)
	{
		Destroy(col.transform.parent.gameObject);
		mySpawner.startCountdown();
	}
}
