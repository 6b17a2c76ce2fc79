using UnityEngine;

public class dustview : MonoBehaviour {
	public GameObject player;
	public float distance;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player");
		renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Without a player distance stays 0, so the dust is shown.
		if (player!=null) {
			distance = Vector3.Distance(transform.position, player.transform.position);
		}
		
		// Visible only within 50 units of the player.
		if (distance<=50) {
			renderer.enabled = true;
		} else {
			renderer.enabled = false;	
		}
	}
}
