/*
 * Works as a floating on-screen joystick. With exactly one touch, the backdrop is placed where the
 * touch began, and xVal and yVal are set from the finger's offset from that point, clamped to
 * -1..1. OfficeCam reads these values. With no touch or with several, both images move off screen.
 * The values keep their last setting.
 */
using UnityEngine;

public class oStick : MonoBehaviour {

	float stickSize = 150;
	public int clength;
	public UnityEngine.UI.Image joyback;
	public UnityEngine.UI.Image joypad;
	public float xVal;
	public float yVal;
	private Vector2 startPosition;
	public float screenModX;
	
	
	// Use this for initialization
	void Start () {
		// Scales real pixels to a 1024-wide reference, so the stick feels the same at any screen
		// width.
		screenModX=1024f/Screen.width;
		clength = Screen.width/10;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.touchCount==1)
        {
            Touch touch = Input.GetTouch(0);
            if(touch.phase == TouchPhase.Began)
            {
				startPosition = touch.position;
    			joyback.rectTransform.position = startPosition;
            }
			// Only the knob image is clamped to clength, one tenth of the screen width; xVal uses
			// the raw offset.
			var boundedX = Mathf.Clamp(touch.position.x, startPosition.x-clength,startPosition.x+clength);
			// On a 1024-wide screen, screenModX is 1, so a 75 px drag gives 75 * 2 / 150 = 1, full
			// deflection. On a 2048-wide screen, 150 px gives the same value.
			xVal = (touch.position.x-startPosition.x)*2*(screenModX/stickSize);
			Debug.Log(xVal);
			xVal = Mathf.Clamp(xVal,-1,1);
			var boundedY = Mathf.Clamp(touch.position.y, startPosition.y-clength, startPosition.y+clength);
			yVal = (touch.position.y-startPosition.y)*2*(screenModX/stickSize);
			Debug.Log(yVal);
			yVal = Mathf.Clamp(yVal,-1,1);
			
			joypad.rectTransform.position = new Vector3(boundedX,boundedY,0);
		}
		else
		{
			// Moves both images to negative screen coordinates, out of view, when there is not
			// exactly one touch.
			joyback.rectTransform.position = new Vector3(-Screen.width,-Screen.height,0);
    		joypad.rectTransform.position = new Vector3(-Screen.width,-Screen.height,0);
		}
	}
}
