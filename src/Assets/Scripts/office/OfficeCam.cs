/*
 * Drives an office scene camera and highlights whatever the player aims at. Each frame a ray is
 * cast through the reticle, and the office_interactable hit gets outlined while the previous one
 * is un-outlined. Yaw turns myCam and pitch turns myCamVert. Input comes from the keyboard axes
 * with no touches, or from the oStick values with exactly one touch. Each axis keeps a running
 * total that is tested against its limits. Escape loads the "start" scene.
 */
using UnityEngine;
using System;


public class OfficeCam : MonoBehaviour {

	public Transform myCam;
	public Transform myCamVert;
	public float speed = 1;
	/// <summary>
	/// totalYRot is limited to yMin..yMax and totalXRot to xMin..xMax. A limit is tested before
	/// each step, so a total can pass it by one frame's step.
	/// </summary>
	public float yMin = -20;
	public float yMax = 30;
	public float xMin = -20;
	public float xMax = 30;
	public float totalYRot = 0;
	public float totalXRot = 0;
	public oStick joystick;
	public GameObject reticle;

	public GameObject activeObj;
	public Color activeColor;
	public LayerMask objLayer;
	public Shader oldShader;
	public Shader outLineShader;

	// Use this for initialization
	void Start () {
	
	}

	void doRaycheck()
	{
		RaycastHit rayHit;
		// The ray starts from the reticle's position taken as a screen point, and reaches at most
		// 100 units, hitting only objects on objLayer.
		Ray masterRay = Camera.main.ScreenPointToRay(reticle.transform.position);
		if(Physics.Raycast(masterRay ,out rayHit,100 ,objLayer))
			{
				handleObject(rayHit.transform.gameObject);
			}
			else
			{
				// On a miss, the highlight is cleared only when the held object has an
				// office_interactable. A held object without one stays in activeObj until
				// something else is hit.
				if(activeObj!=null && activeObj.GetComponent<office_interactable>()!=null)
				{
					activeObj.GetComponent<office_interactable>().UnOutline();
					activeObj = null;
				}
			}
	}

	void handleObject(GameObject newHit)
	{
		// Re-hitting the same object does nothing, so outlining happens only when the aimed object
		// changes.
		if(newHit != activeObj)
		{
			if(activeObj!=null && activeObj.GetComponent<office_interactable>()!=null)
			{
				activeObj.GetComponent<office_interactable>().UnOutline();
			}
			activeObj = newHit;
if(newHit.GetComponent<office_interactable>() != null)
{
newHit.GetComponent<office_interactable>().DoOutline();
}
		}
	}
	
	// Update is called once per frame
	void Update () {
	doRaycheck();

	  if(Input.GetKey("escape"))
      {
        Application.LoadLevel("start");
    	GC.Collect();
      }

		
		int fingercount = Input.touchCount;

		// With two or more touches, neither input source moves the camera.
		if(fingercount==0)
		{
		// Axis values between -0.1 and 0.1 are ignored as dead zone. Outside it, the step is speed
		// times axis times deltaTime degrees, added both to the transform and to the total.
		if (Input.GetAxis("Horizontal")>.1f && totalYRot<yMax)
		 {
		 	myCam.Rotate(new Vector3(0,1*speed*Input.GetAxis("Horizontal")*Time.deltaTime,0));
		 	totalYRot+=1*speed*Input.GetAxis("Horizontal")*Time.deltaTime;
		 }else if (Input.GetAxis("Horizontal")<-.1f && totalYRot>yMin)
		 {
		 	myCam.Rotate(new Vector3(0,1*speed*Input.GetAxis("Horizontal")*Time.deltaTime,0));
		 	totalYRot+=1*speed*Input.GetAxis("Horizontal")*Time.deltaTime;
		 }
		 
		if (Input.GetAxis("Vertical")>.1f && totalXRot<xMax)
		 {
		 	// The pitch turns by the negated amount while totalXRot adds the positive amount, so
		 	// the X limits are counted in the direction of the input.
		 	myCamVert.Rotate(new Vector3(-1*speed*Input.GetAxis("Vertical")*Time.deltaTime,0,0));
		 	totalXRot +=1*speed*Input.GetAxis("Vertical")*Time.deltaTime;
		 }else if (Input.GetAxis("Vertical")<-.1f && totalXRot>xMin)
		 {
		 	myCamVert.Rotate(new Vector3(-1*speed*Input.GetAxis("Vertical")*Time.deltaTime,0,0));
		 	totalXRot +=1*speed*Input.GetAxis("Vertical")*Time.deltaTime;
		 }
		}
		else if(fingercount==1)
		{
			if (joystick.xVal>.1f && totalYRot<yMax)
			 {
			 	myCam.Rotate(new Vector3(0,1*speed*joystick.xVal *Time.deltaTime,0));
			 	totalYRot+=1*speed*joystick.xVal *Time.deltaTime;
			 }else if (joystick.xVal<-.1f && totalYRot>yMin)
			 {
			 	myCam.Rotate(new Vector3(0,1*speed*joystick.xVal *Time.deltaTime,0));
			 	totalYRot+=1*speed*joystick.xVal *Time.deltaTime;
			 }
		 
		if (joystick.yVal >.1f && totalXRot<xMax)
		 {
		 	myCamVert.Rotate(new Vector3(-1*speed*joystick.yVal *Time.deltaTime,0,0));
		 	totalXRot +=1*speed*joystick.yVal *Time.deltaTime;
		 }else if (joystick.yVal < -.1f && totalXRot>xMin)
		 {
		 	myCamVert.Rotate(new Vector3(-1*speed*joystick.yVal *Time.deltaTime,0,0));
		 	totalXRot +=1*speed*joystick.yVal *Time.deltaTime;
		 }
		}
		
		
	}
}
