/*
 * Orbits and zooms a rig that follows the player each frame. Mouse drags, one-finger drags and the
 * Axis3 and Axis4 axes rotate it. The scroll wheel, Axis6 and two-finger pinches scale it between
 * minzoom and maxzoom. Releasing a mouse or touch drag leaves a decaying spin that eases out.
 * Pitch values from 85 to 100 are held at 85 and values from 260 to 275 at 275. The static minzoom
 * and shipchanged fields let other scripts steer the zoom, and split narrows the camera to leave a
 * strip on the right.
 */
using UnityEngine;

public class camscript : MonoBehaviour {
		
	public Rect buttonRect;
	private float x;
	private float y;
	private float clength;
	
	public float size;
	public float distance;
	
	public float lastrotateX;
	
	public float zoomrate;
	public bool zooming;
	
	public float olddistance;
	
	public float oldzoom;
	public float newzoom;
	
	public static bool shipchanged;
	
	public bool awakened;
	
	public float waketime;
	
	public static float minzoom;
	public float maxzoom;
	
	public bool blocked;
	
	public float mousespeed;
	public float wheelspeed;
	
	public float rotationRate = 0.5f;
	public float rotationRateX = 1;
	public float rotationRateY = 1;
	
	public Rect screenRect;
	public float lastdelta = 0.001f;
	
	public float screenmod;
	
	Quaternion rotation;
	
	public bool isRotating;
	public bool wasRotating;
	
	public float wRotx;
	public float wRoty;
	public float rotx;
	public float roty;
	
	public float slowdown;
	
	public float anglecheck;
	
	public float platmod;
	
	public bool split = false;
	
	public Camera thiscam;
	
	public float ratio;
	
	public int oldTouchCount;
	
	public bool touchEnded;
	
	public float dpiMod;
	

	void Awake () {
		// Start time for the half-second delay before one-finger touches may rotate the rig (see
		// awakened).
		waketime = Time.time;
	}
	
	// Use this for initialization
	void Start () {
		if (Screen.dpi > 0){
			// Touch drag rotation is divided by dpiMod, so a 320 dpi screen (3.2) turns half as
			// far per pixel as a 160 dpi one (1.6, also used when dpi is unknown).
			dpiMod = Screen.dpi/100;
		} else {
			dpiMod = 1.6f;
		}

		
		clength = Camera.main.pixelHeight/10;
		// screenmod scales touch yaw against a 700 px high reference; on a 1400 px screen it is
		// 0.5.
		screenmod = 700f/Screen.height;
		minzoom = 0.4f;
		maxzoom = 2.5f;
		shipchanged = false;
		oldzoom = transform.localScale.x;
		
		if (wheelspeed == 0){wheelspeed = 2.0f;}
		
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			platmod = 1;
		}
		else
		{
			platmod = 1;
		}
		
		buttonRect = thiscam.pixelRect;
		
		// split starts false, so this call turns the narrowed layout on.
		SplitToggle();
	}
	
	// Update is called once per frame
	void Update () {
		bool doTouch = false;
		bool doRMouse = false;
		buttonRect = thiscam.pixelRect;
		int touchCount = Input.touchCount;
		// touchEnded is true only on the first frame after every finger lifts.
		if (touchCount == 0 && oldTouchCount > 0)
		{
			touchEnded = true;
		}
		else
		{
			touchEnded = false;
		}
		
		if (touchCount > 0){
			for (int i = 0; i < touchCount; i++)
			{
				if (buttonRect.Contains(Input.GetTouch(i).position))
				{
					doTouch = true;
				}
			}
		}
		oldTouchCount = touchCount;
		
		if (buttonRect.Contains(Input.mousePosition) && Input.GetMouseButton(0))
		{
			doRMouse = true;
		}
		
		if (split)
		{
			// The camera keeps the width left after a 400 px strip scaled by height; for example,
			// at 1024x768 the ratio is 1 and the width fraction is 1-400/1024, about 0.61.
			ratio = Screen.height/768f;
			thiscam.rect = new Rect(0, 0, 1-(400*ratio/Screen.width), 1);
		}
		screenRect = new Rect(0,0,Screen.width,Screen.height);
		if (Time.time >= waketime + 0.5f)
		{
			awakened = true;
		}
		if (shipchanged){
			newzoom = Mathf.Clamp(oldzoom - (zoomrate*1.5f),minzoom,maxzoom);
			shipchanged = false;
		}
		
		// When the scale is under minzoom, for example after the viewer shows a ship with a larger
		// minimum, it is set part of the way from oldzoom toward minzoom.
		if (transform.localScale.x < minzoom)
		{
			transform.localScale = Vector3.Lerp(new Vector3(oldzoom,oldzoom,oldzoom),new Vector3(minzoom,minzoom,minzoom),Time.deltaTime*2);
		}
		
		if (Input.GetAxis("Mouse ScrollWheel") != 0f && !blocked)
		{
			if (!zooming)
			{
				oldzoom = transform.localScale.x;
				zooming = true;
			}
			// Wheel zoom adds -axis*wheelspeed to the current scale, so a wheel value of 0.1 with
			// wheelspeed 2 lowers it by 0.2, within the clamp.
			zoomrate = -Input.GetAxis("Mouse ScrollWheel")*wheelspeed;
			newzoom = Mathf.Clamp(oldzoom + zoomrate,minzoom,maxzoom);
			transform.localScale = new Vector3(newzoom,newzoom,newzoom);
		}
		
		
		if (Input.GetAxis("Axis6") != 0f && !blocked)
		{
			if (!zooming)
			{
				oldzoom = transform.localScale.x;
				zooming = true;
			}
			zoomrate = -Input.GetAxis("Axis6")*0.01f;
			newzoom = Mathf.Clamp(oldzoom + zoomrate,minzoom,maxzoom);
			transform.localScale = new Vector3(newzoom,newzoom,newzoom);
		}

		
		// Outside a gesture, oldzoom tracks the current scale so the next gesture starts from it.
		if (!zooming)
		{
			oldzoom = transform.localScale.x;
		}
		transform.position = GameObject.FindWithTag("Player").transform.position;
		
		if (touchCount == 0 && Input.GetMouseButton(0) && buttonRect.Contains(Input.mousePosition) && !blocked)
		{
			// The previous frame's rotation is saved as the coasting spin used after release.
			wRotx = rotx;
			wRoty = roty;
			wasRotating = false;
			if (!isRotating)
			{
				isRotating = true;
				rotx = 0;
				roty = 0;
				rotationRateY = 0;
				rotationRateX = 0;
			}
			// Rates grow with mouse speed, so a Mouse Y of 2 gives a rate of 1.5 and a pitch step
			// of 3 degrees; each step is capped at 25.
			rotationRateX = 1 + Mathf.Abs(Input.GetAxis("Mouse X")*1);
			rotationRateY = 0.5f + Mathf.Abs(Input.GetAxis("Mouse Y")*0.5f);
			rotx = Input.GetAxis("Mouse Y") * rotationRateY;
			roty = Input.GetAxis("Mouse X") * rotationRateX;
			rotx = Mathf.Clamp(rotx,-25,25);
			roty = Mathf.Clamp(roty,-25,25);
			transform.Rotate(-rotx, roty, 0, Space.World);
			
			anglecheck = transform.eulerAngles.x;
			// Pitch values between 85 and 100 are held at 85 and those between 260 and 275 at 275,
			// so the rig stops short of those angles.
			if (anglecheck > 85 && anglecheck < 100)
			{
				anglecheck = 85;
			}
			if (anglecheck < 275 && anglecheck > 260)
			{
				anglecheck = 275;
			}
			transform.eulerAngles = new Vector3(anglecheck,transform.eulerAngles.y,0);
		
		}
		// The drag ends and coasting begins once the mouse is no longer held inside the view and
		// no touch inside it is active, or the touches have just ended.
		if (touchCount == 0 || !doTouch || touchEnded)
			if (!doRMouse && isRotating)
			{
				isRotating = false;
				wasRotating = true;
			}
		
		if (wasRotating)
		{
			// Values at or under 0.02 snap to zero before decay, so the coast can end. Each frame
			// removes 6*deltaTime of the spin, about 10% at 60 fps.
			if (Mathf.Abs(wRotx) <= 0.02f)
			{
				wRotx = 0f;
			}
			if (Mathf.Abs(wRoty) <= 0.02f)
			{
				wRoty = 0f;
			}
			wRotx = wRotx - wRotx*Time.deltaTime*6;
			wRoty = wRoty - wRoty*Time.deltaTime*6;
			transform.Rotate(-wRotx, wRoty, 0, Space.World);
			
			anglecheck = transform.eulerAngles.x;
			if (anglecheck > 85 && anglecheck < 100)
			{
				anglecheck = 85;
				// Hitting a pitch limit stops the vertical spin so it doesn't keep pushing against
				// the limit.
				wRotx = 0;
			}
			if (anglecheck < 275 && anglecheck > 260)
			{
				anglecheck = 275;
				wRotx = 0;
			}
			transform.eulerAngles = new Vector3(anglecheck,transform.eulerAngles.y,0);
			rotation = Quaternion.Euler(anglecheck,transform.eulerAngles.y,0);
			transform.rotation = rotation;
			if (wRotx == 0 && wRoty == 0)
			{
				wasRotating = false;
			}
		}
		
		// Zoom gestures end whenever fewer than two touches are down, so wheel and Axis6 zoom take
		// oldzoom from the current scale each frame.
		if (touchCount < 2)
		{
			zooming = false;
		}
		
		if (touchCount == 1)
		{
			// One-finger rotation waits for awakened, half a second after Awake.
			if (buttonRect.Contains(Input.GetTouch(0).position) && awakened && !blocked)
			{
				doTouch = true;
				Touch touch = Input.GetTouch(0);
				// lastdelta only takes nonzero touch intervals, and it starts at 0.001, so the
				// division by it below always has a nonzero divisor.
				if (touch.deltaTime != 0)
				{
					lastdelta = touch.deltaTime;
				}
				wRotx = rotx;
				wRoty = roty;
				wasRotating = false;
				isRotating = true;
				
				if (touch.phase==TouchPhase.Began)
				{
					rotx = 0;
					roty = 0;
					rotationRateY = 0;
					rotationRateX = 0;
				}
				
				if (touch.phase==TouchPhase.Ended)
				{
					isRotating = false;
					wasRotating = true;
				}
				
				if(touch.phase==TouchPhase.Moved)
				{
					if (touch.deltaTime != 0)
					{
						lastdelta = touch.deltaTime;
					}
					
					// Movement is scaled by Time.deltaTime/lastdelta and divided by dpiMod. With
					// equal intervals and dpiMod 1, a 20 px vertical move gives a rate of 0.5+0.1
					// = 0.6 and rotx = 20*0.6 = 12 degrees.
					rotationRateX = 1 + Mathf.Abs((touch.deltaPosition.x/50)*Time.deltaTime/lastdelta/dpiMod);
					rotationRateY = 0.5f + Mathf.Abs((touch.deltaPosition.y/200)*Time.deltaTime/lastdelta/dpiMod);
					rotx = (touch.deltaPosition.y*Time.deltaTime/lastdelta)* (rotationRateY/dpiMod);
					roty = (touch.deltaPosition.x*Time.deltaTime/lastdelta) * (rotationRateX/dpiMod);
					rotx = Mathf.Clamp(rotx,-25,25);
					roty = Mathf.Clamp(roty,-25,25);
					transform.Rotate(-rotx, roty*screenmod, 0, Space.World);
					anglecheck = transform.eulerAngles.x;
					if (anglecheck > 85 && anglecheck < 100)
					{
						anglecheck = 85;
					}
					
					if (anglecheck < 275 && anglecheck > 260)
					{
						anglecheck = 275;
					}
					
					transform.eulerAngles = new Vector3(anglecheck,transform.eulerAngles.y,0);
					
					
					rotation = Quaternion.Euler(anglecheck,transform.eulerAngles.y,0);
					transform.rotation = rotation;
				}
			}
			else
			{
				doTouch = false;
			}
		}
		
		if (touchCount == 2)
		{
			if (buttonRect.Contains(Input.GetTouch(0).position))
			{
				if (buttonRect.Contains(Input.GetTouch(1).position) && !blocked)
				{
		       	Touch touchZero = Input.GetTouch(0);
		       	Touch touchOne = Input.GetTouch(1);
		
		       	if(!zooming)
					{
						// The start zoom and finger spacing are saved once per pinch, so each
						// frame's zoom is measured from the pinch's start rather than compounding.
						oldzoom = transform.localScale.x;
						olddistance = Vector2.Distance(touchZero.position, touchOne.position);
						zooming = true;
					}
		
		       	// Find the magnitude of the vector (the distance) between the touches in each frame.
		       	zoomrate = (Vector2.Distance(touchZero.position, touchOne.position) - olddistance)/Camera.main.pixelWidth;
		
				// Spreading the fingers lowers the scale; on a 1000 px wide view, fingers 100 px
				// further apart give zoomrate 0.1 and a scale of oldzoom - 0.15.
				newzoom = Mathf.Clamp(oldzoom - (zoomrate*1.5f),minzoom,maxzoom);
		       	transform.localScale = new Vector3(newzoom,newzoom,newzoom);
				}
			}
		}
		
		if (Input.GetAxis("Axis3") != 0f || Input.GetAxis("Axis4") != 0f)
		{
			// Axis3 and Axis4 rotate directly without coasting, with faster base rates than the
			// mouse: yaw rate 2 and pitch rate 1, halved in the step.
			wasRotating = false;
			if (!isRotating)
			{
				isRotating = true;
				rotx = 0;
				roty = 0;
				rotationRateY = 0;
				rotationRateX = 0;
			}
			rotationRateX = 2 + Mathf.Abs(Input.GetAxis("Axis4")*1.5f);
			rotationRateY = 1 + Mathf.Abs(Input.GetAxis("Axis3")*0.75f);
			rotx = Input.GetAxis("Axis4") * rotationRateY/2;
			roty = Input.GetAxis("Axis3") * rotationRateX/2;
			rotx = Mathf.Clamp(rotx,-25,25);
			roty = Mathf.Clamp(roty,-25,25);
			transform.Rotate(-rotx, roty, 0, Space.World);
			
			anglecheck = transform.eulerAngles.x;
			if (anglecheck > 85 && anglecheck < 100)
			{
				anglecheck = 85;
			}
			if (anglecheck < 275 && anglecheck > 260)
			{
				anglecheck = 275;
			}
			transform.eulerAngles = new Vector3(anglecheck,transform.eulerAngles.y,0);
			rotation = Quaternion.Euler(anglecheck,transform.eulerAngles.y,0);
			transform.rotation = rotation;
		}
	}
	
	/// <summary>
	/// Turning split off restores the full-screen rect at once; turning it on leaves the narrowing
	/// to Update.
	/// </summary>
	public void SplitToggle() {
		if (split)
		{
			thiscam.rect = new Rect(0,0,1,1);
		}
		split = !split;
	}
}
