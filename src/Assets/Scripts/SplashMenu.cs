/*
 * Drives a touch menu by raycasting each new touch into the scene and using the btn_script index
 * on the hit object to pick an action. The actions load a scene, quit, cycle the selected ship
 * type or swing the menu left and back. Update publishes the selected type to
 * globalvariables.shiptype every frame. FixedUpdate counts down the two timers that cap the swing
 * animations.
 */
using UnityEngine;

public class splash_menu : MonoBehaviour {
	
	private float clength;
	public GUISkin mySkin;
	public Texture2D iconTexture;
	public bool rotating = false;
	public bool rotatingback = false;
	public int[] types;
	public int ctr;
	public int timer;
	public int tback;
	
	// Use this for initialization
	void Start () {
		ctr = 0;
		types = new int[2]{0,1};
		Time.timeScale = 1;
		clength = Camera.main.pixelWidth/8;
	}
	
	void FixedUpdate() {
		if (timer > 0)
		{
			timer--;
		}
		if (tback > 0)
		{
			tback--;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		globalvariables.shiptype = types[ctr];	
		
		if (rotating)
		{
			rotleft();
		}
		
		if (rotatingback)
		{
			rotright();
		}
		
		int touchCount = Input.touchCount;
		
		for (int i = 0; i < touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			Ray ray = Camera.main.ScreenPointToRay(touch.position);	
			RaycastHit hit;
			// Only touches in their first frame count, so a held finger fires one action, and hits
			// beyond 100 units are ignored.
			if(touch.phase == TouchPhase.Began && Physics.Raycast(ray, out hit, 100)){
				btn_script hits;
				GameObject currentHit = hit.transform.gameObject;
				hits = currentHit.GetComponent<btn_script>();
				switch(hits.btn_index){
				case 1:
					print("start!");
					// Sixty fixed steps bound the swing; rotleft stops when it reaches the target
					// or when this timer runs out.
					timer = 60;
					rotating = true;
					break;
				case 2:
					Application.runInBackground = false;
					Application.Quit();
					print ("quit");
					break;
				case 3:
					Application.LoadLevel("level1");
					break;
				case 4:
					Application.LoadLevel("level2");
					break;
				case 5:
					Application.LoadLevel("survival");
					break;
				case 6:
					// Stepping back from index 0 wraps to the last type, so with two types 0 goes
					// to 1.
					if (ctr <= 0)
					{
						ctr = types.GetLength(0)-1;
					}
					else
					{
						ctr--;
					}
					break;
				case 7: 
					if (ctr >= types.GetLength(0)-1)
					{
						ctr = 0;
					}
					else
					{
						ctr++;
					}
					break;
				case 8:
					tback = 60;
					rotatingback = true;
					break;
				default:
					break;
				}
			}
		}
	}
	
	void rotleft()
	{
		Quaternion newpos = Quaternion.Euler(0,-90,0);
		// Each frame covers a fraction of the remaining angle, so the turn slows near the target,
		// and the timer check ends the swing even if exact equality is never met.
		transform.localRotation =  Quaternion.Slerp(transform.localRotation, newpos, Time.deltaTime*4);
		if (transform.localRotation == newpos || timer <= 0)
		{
			rotating = false;
		}
	}
	
	void rotright()
	{
		Quaternion newpos = Quaternion.Euler(0,0,0);
		transform.localRotation =  Quaternion.Slerp(transform.localRotation, newpos, Time.deltaTime*4);
		if (transform.localRotation == newpos || tback <= 0)
		{
			rotatingback = false;
		}
	}
}
