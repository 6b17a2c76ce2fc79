/*
 * Steers a camera rig that follows the player. Each physics step, FixedUpdate moves the rig to the
 * "Player" object and, unless the user is steering, turns it toward targeter.target. Update takes
 * rotation input from touch on the right half of the screen, a right or middle mouse drag, a
 * gamepad stick and arrow axes. After release the rotation coasts down. anglecheck limits pitch
 * and removes roll after each change. Manual input sets controlling and resets timemulti, which
 * holds off auto-aim. Input is ignored while the mission runs a cinematic, tracked through the
 * missionControl_base events.
 */
using UnityEngine;

public class camera_control_alt2 : MonoBehaviour {
	public float xSpeed = 250.0f;
	public float ySpeed = 250.0f;
	public Rect buttonRect;
	
	private float x;
	private float y;
	private float clength;
	
	public bool controlling;
	
	public float size;
	public float distance;
	
	public float rotationRate = 0.5f;
	public float rotationRateX = 1.0f;
	public float rotationRateY = 1.0f;
	
	public float rotx;
	public float roty;
	public float lastrotateX = 0;
	public float lastdelta = 0.001f;
	
	private bool wasRotating;
	private bool touchRotating;
	public float screenmod;
	public bool isRotating;
	public float wRotx;
	public float wRoty;
	public float slowdown;

	public GameObject oldtarget;
	public bool goBack;

	/// <summary>
	/// Auto-aim progress: below 0 it waits, from 0 to 10 it is the slerp speed, and 200 means the
	/// rig is locked onto the target.
	/// </summary>
	public float timemulti = -3;
	
	public bool runOnce;
	public bool cineMode;
	public missionControl_base mcontrol;
	
	public string HAxis;
	public string VAxis;
	
	public float dpiMod;
	
	void Awake() {
		HAxis = "Axis3";	
		VAxis = "Axis4";	
	}
	
	// Use this for initialization
	void Start () {
		// Screen.dpi is 0 when unknown; otherwise, for example, 320 dpi gives 3.2, which damps
		// touch rotation.
		if (Screen.dpi>0) {
			dpiMod = Screen.dpi/100;
		} else {
			dpiMod = 1.6f;	
		}
		mcontrol = GameObject.Find("mission_setup").GetComponent<missionControl_base>();
		cineMode = mcontrol.CinematicMode;
		missionControl_base.onCineStart += onCineStart;
		missionControl_base.onCineEnd += onCineEnd;
		
		// Touch yaw scale: a 1400-pixel-high screen gives 0.5.
		screenmod = 700f/Screen.height;
		
		size = playerstats.size;
		
		// Integer division: 1080 pixels gives 108.
		clength = Screen.height/10;
		
	}
	
	/// <summary>
	/// Unsubscribes from the static events so they do not keep calling a disabled camera.
	/// </summary>
	void OnDisable() {
		missionControl_base.onCineStart -= onCineStart;
		missionControl_base.onCineEnd -= onCineEnd;
	}
	
	void onCineStart() {
		cineMode = true;
	}
	
	void onCineEnd(bool skipped) {
		cineMode = false;
	}
	
	void FixedUpdate() {
		
		if (GameObject.FindWithTag("Player")!=null) {
			// Player orientation is copied only the first time the player is found; position
			// follows on every step.
			if (!runOnce) {
				transform.eulerAngles = GameObject.FindWithTag("Player").transform.eulerAngles;
				runOnce = true;
			}
			transform.position = GameObject.FindWithTag("Player").transform.position;
		}
		
		if (targeter.target!=null&&!controlling) {
			
			// A new target starts the slerp at speed 5 instead of waiting.
			if (targeter.target!=oldtarget) {
				timemulti = 5.0f;
			}
			
			Vector3 targetDir = targeter.target.transform.position - transform.position;
			Quaternion rotdir = Quaternion.LookRotation(targetDir);
			
			// From -3 the counter needs about 60 steps to reach 0, then keeps speeding up the
			// slerp until it passes 10 and snaps.
			timemulti += 0.05f;
			
			if  (timemulti>=0 && timemulti<10) {
				goBack = true;
				transform.rotation = Quaternion.Slerp(transform.rotation, rotdir, timemulti*Time.deltaTime);
			} else if (timemulti>10) {
				transform.rotation = rotdir;
				timemulti = 200.0f;
			}
			
			anglecheck();
			oldtarget = targeter.target;
		}
	}
	
	void Update() {
		if (!cineMode) {
			if (controlling) {
				goBack = false;	
			}
			
			
			bool touched = false;
			size = playerstats.size;
			
			// For 1920x1080: x 960, y 216, width 798, height 702.
			buttonRect = new Rect(Screen.width/2, clength*2, Screen.width/2-clength*1.5f, Screen.height-clength*3.5f);
			
			
			
			float touches = Input.touchCount;
			Touch touch = new Touch();
			if (touches > 0) {
				// If several touches are inside the region, the last one found is used.
				for (int i=0;i<touches;i++) {
					
					if (buttonRect.Contains(Input.GetTouch(i).position)) {
						touched = true;
						touch = Input.GetTouch(i);
					}
				}
			}
			// Releasing touch, mouse, stick or arrows switches to coasting with the last rotation
			// step.
			if (touches==0 || !touched) {
				if (!Input.GetMouseButton(1) && !Input.GetMouseButton(2) && isRotating) {
					controlling = false;
					isRotating = false;
					wasRotating = true;
					
					wRotx = rotx;
					wRoty = roty;
				}
			}
			
			if (wasRotating) {
				// Steps of 0.02 degrees or less snap to zero, so coasting ends once both parts are
				// zero.
				if (Mathf.Abs(wRotx)<=0.02f) {
					wRotx = 0;
				}
				
				if (Mathf.Abs(wRoty)<=0.02f) {
					wRoty = 0;
				}	
				// With deltaTime 0.016 each step keeps 1 - 0.144 = 0.856 of the previous one.
				wRotx -= wRotx * Time.deltaTime * 9;
				wRoty -= wRoty * Time.deltaTime * 9;
				
				transform.Rotate(-wRotx, wRoty, 0, Space.Self);
				
				anglecheck();
				
				if (wRotx == 0 && wRoty == 0) {
					wasRotating = false;
				}
				
				
			}
			// Scales the rig uniformly to twice distance.
			transform.localScale = new Vector3(distance*2, distance*2,distance*2);
			
			
			if (touched) {
			
				// Copies the previous frame's step, so a release starts coasting with that motion.
				wRotx = rotx;
				wRoty = roty;
			
				
				// Keeps the last nonzero touch interval so the frame-time ratio below never
				// divides by zero.
				if (touch.deltaTime!=0) {
					lastdelta = touch.deltaTime;	
				}
				controlling = true;
				wasRotating = false;
				isRotating = true;
				
			 	if (touch.phase==TouchPhase.Began) {
					rotx = 0;
					roty = 0;
					rotationRateY = 0;
					rotationRateX = 0;
				}
				
				if (touch.phase==TouchPhase.Ended) {
					isRotating = false;
					wasRotating = true;
					controlling = false;
				}
				
				// Faster swipes raise the rate: a 20-pixel x move with deltaTime equal to
				// lastdelta and dpiMod 1.6 gives 1.25, so roty is 20*1.25/1.6 = 15.6 degrees.
				rotationRateX = 1+Mathf.Abs(touch.deltaPosition.x/50 * Time.deltaTime/lastdelta/dpiMod);
				rotationRateY = 0.5f+Mathf.Abs(touch.deltaPosition.y/200 * Time.deltaTime/lastdelta/dpiMod);
				
				
				rotx = touch.deltaPosition.y * Time.deltaTime/lastdelta * (rotationRateY/dpiMod);
				roty = touch.deltaPosition.x * Time.deltaTime/lastdelta * (rotationRateX/dpiMod);
				
				rotx = Mathf.Clamp(rotx, -25.0f, 25.0f);
				roty = Mathf.Clamp(roty, -25.0f, 25.0f);
				
				// screenmod scales only the touch yaw.
				transform.Rotate(-rotx, roty*screenmod, 0, Space.Self);
				
				
				// Rebuilding from x and y drops any roll the rotation added.
				Quaternion rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, 0);
				
				transform.rotation = rotation;
				
				
				anglecheck();
				timemulti = -3;	
			}
			//desktop controls
			
			if (Input.touchCount==0) {
				// Mouse dragging is read only when there are no touches; the first frame of a drag
				// starts from zero rates.
				if (Input.GetMouseButton(1) || Input.GetMouseButton(2)) {
					controlling = true;
					wasRotating = false;
			 		if (!isRotating) {
						isRotating = true;
						rotx = 0;
						roty = 0;
						rotationRateY = 0;
						rotationRateX = 0;
					} 
					
					// The rate grows with the mouse delta, so a delta of 2 gives rate 3 and a
					// 6-degree yaw step.
					rotationRateX = 1+Mathf.Abs(Input.GetAxis("Mouse X")*1);
					rotationRateY = 0.5f+Mathf.Abs(Input.GetAxis("Mouse Y")*0.5f);
					
					rotx = Input.GetAxis("Mouse Y") * rotationRateY;
					roty = Input.GetAxis("Mouse X") * rotationRateX;
					
					rotx = Mathf.Clamp(rotx, -25.0f, 25.0f);
					roty = Mathf.Clamp(roty, -25.0f, 25.0f);
					
					transform.Rotate(-rotx, roty, 0, Space.Self);
					anglecheck();
					
					timemulti = -3;
				}
			}
			if (Input.GetAxis(HAxis)!=0 || Input.GetAxis (VAxis)!=0) {
				controlling = true;
				wasRotating = false;
		 		if (!isRotating) {
					isRotating = true;
					rotx = 0;
					roty = 0;
					rotationRateY = 0;
					rotationRateX = 0;
				} 
				
				rotationRateX = 2+Mathf.Abs(Input.GetAxis(VAxis)*1.5f);
				rotationRateY = 1+Mathf.Abs(Input.GetAxis(HAxis)*0.75f);
				
				// Full stick up (1) gives rotx -0.5, a 0.5-degree pitch step; full right gives a
				// 1-degree yaw step.
				rotx = -Input.GetAxis(VAxis) * rotationRateY/2;
				roty = Input.GetAxis(HAxis) * rotationRateX/2;
				
				rotx = Mathf.Clamp(rotx, -25.0f, 25.0f);
				roty = Mathf.Clamp(roty, -25.0f, 25.0f);
				transform.Rotate(-rotx, roty, 0, Space.Self);
				
				anglecheck();
				timemulti = -3;
			}
			
			if (Input.GetAxis("arrow_horizontal")!=0 || Input.GetAxis ("arrow_vertical")!=0) {
				controlling = true;
				wasRotating = false;
		 		if (!isRotating) {
					isRotating = true;
					rotx = 0;
					roty = 0;
					rotationRateY = 0;
					rotationRateX = 0;
				} 
				
				rotationRateX = 2+Mathf.Abs(Input.GetAxis("arrow_vertical")*1.5f);
				rotationRateY = 1+Mathf.Abs(Input.GetAxis("arrow_horizontal")*0.75f);
				
				rotx = -Input.GetAxis("arrow_vertical") * rotationRateY/2;
				roty = Input.GetAxis("arrow_horizontal") * rotationRateX/2;
				
				rotx = Mathf.Clamp(rotx, -25.0f, 25.0f);
				roty = Mathf.Clamp(roty, -25.0f, 25.0f);
				transform.Rotate(-rotx, roty, 0, Space.Self);
				
				anglecheck();
				timemulti = -3;
			}
		}
		
	}
	
	/// <summary>
	/// Clamps pitch to fixed bands and forces roll to zero.
	/// </summary>
	void anglecheck() {
		
		float newy = transform.eulerAngles.x;
		
		// Pitch above 60 and below 100 snaps to 60; wRotx is cleared so coasting stops at the
		// limit.
		if (newy>60 && newy<100) {
			newy=60;
			wRotx = 0;
		}
		
		// Pitch above 260 and below 275 snaps to 275.
		if (newy<275 && newy>260) {
			newy=275;
			wRotx = 0;
		}
		
		transform.eulerAngles = new Vector3(newy, transform.eulerAngles.y,0);
		Quaternion rotation = Quaternion.Euler(newy, transform.eulerAngles.y, 0);
			
		transform.rotation = rotation;	
	}
}
