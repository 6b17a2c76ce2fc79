/*
 * Runs an on-screen touch slider whose horizontal knob position is exposed as the static distance.
 * Start sizes the knob as a square of 1.5 screen tenths and sets a track four tenths wide.
 * FixedUpdate drags the knob under any touch inside it and maps its position to a distance between
 * 1.5 and 0.5.
 */
using UnityEngine;
using System;

public class distslider : MonoBehaviour {
	
	private float clength;
	private Rect defaultRect;
	private Rect touchRect;
	private GUITexture gui;
	private Vector2 guiOffset;
	/// <summary>
	/// Static, so other scripts read it without a reference. The 10 set in Start is replaced on the
	/// first FixedUpdate.
	/// </summary>
	public static float distance;
	private Vector2 touchCenter;
	private Vector2 guiTouchOffset;
	
	private float boundrymin;
	private float boundrymax;
	
	// Use this for initialization
	void Start () {
	
		clength = Camera.main.pixelHeight/10;
		guiTouchOffset.x = clength*0.666f; //halfsize of thumb
		guiTouchOffset.y = clength*0.666f;
		
		defaultRect = new Rect(Camera.main.pixelWidth - clength*4 - guiTouchOffset.x, Camera.main.pixelHeight-clength*1.5f, clength*1.5f, clength*1.5f);
		
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		gui.pixelInset = defaultRect;
		distance = 10.0f;
		
		boundrymin = Camera.main.pixelWidth - clength*6 - guiTouchOffset.x;
		boundrymax = Camera.main.pixelWidth - clength*6 + clength*4 - guiTouchOffset.x;
	}
	
	void FixedUpdate(){
		float touches = Input.touchCount;
		
		for (int i = 0; i<touches; i++) {
			Touch touch = Input.GetTouch(i);
			
			// Only touches inside the knob's current rectangle move it, so a drag that outruns the
			// knob stops moving it.
			if (gui.pixelInset.Contains(Input.GetTouch(i).position)) {
					touchCenter.x = touch.position.x;
					touchCenter.y = touch.position.y;
					
					Vector2 pos = touch.position - guiTouchOffset;
				
					Rect tempRect = gui.pixelInset;
					
					tempRect.x = Mathf.Clamp(pos.x, boundrymin, boundrymax);
					
					gui.pixelInset = tempRect;
			}
		}
		
		// At the left bound this gives 1.5 and at the right bound 0.5. The starting position is
		// two tenths right of the left bound, which gives 1.0.
		distance = 1.5f-(gui.pixelInset.x-boundrymin)/(clength*4);
		print (distance);
	}
}
