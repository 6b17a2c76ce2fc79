using UnityEngine;

/// <summary>
/// Moves the flyer forward along its own facing, at speed units per second.
/// </summary>
public class flybySpawn : MonoBehaviour {

	public float speed;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.forward*Time.deltaTime*speed);
	}
}
