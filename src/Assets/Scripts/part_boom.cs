/*
 * Moves the object along its local velocity each frame and destroys it after destroytime seconds.
 * 0.2 s before that, secondary is unparented and activated, so it isn't destroyed with this
 * object.
 */
using UnityEngine;

public class part_boom : MonoBehaviour {

	public float vX;
	public float vY;
	public float vZ;
	public float vSpeed;
	
	public GameObject secondary;
	
	public float starttime;
	public float destroytime = 6;
	
	void Start () {
		
		starttime = Time.time;
		Destroy(gameObject, destroytime);
		starttime = Time.time;
		print("Started");
	}
	
	// Update is called once per frame
	void Update () {
		if(secondary != null && Time.time >= starttime + (destroytime - 0.2f))
		{
			secondary.transform.parent = null;	
			secondary.SetActive(true);
		}
		transform.Translate(new Vector3(vX,vY,vZ)*vSpeed*Time.deltaTime);
	}
}
