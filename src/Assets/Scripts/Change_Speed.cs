/*
 * Turns a vertical on-screen slider knob into a shared static speed value, and sets an audio
 * source's volume from the static boosting flag. Start sizes the knob and its travel range from
 * the camera height. Each physics step moves the knob to any touch on it and recomputes speed.
 */
using UnityEngine;

public class speedslider : MonoBehaviour {
	
	private float clength;
	
	private Rect defaultRect;
	private Rect touchRect;
	private GUITexture gui;
	private Vector2 guiOffset;
	private Vector2 touchCenter;
	private Vector2 guiTouchOffset;
	public static float speed = 0;
	public static bool boosting = false;	
	private float boundrymin;
	private float boundrymax;
	public Rect specRect;
	public bool boosterequipped = true;
	public float speedboost = 1;
	
	public playerstats other;

	// Use this for initialization
	void Start () {
		other = GameObject.FindWithTag("Player").GetComponent<playerstats>();
		audio.Play();
		// One size unit is a tenth of the screen height, and every rect and bound below is built
		// from it.
		clength = Camera.main.pixelHeight/10;
		guiTouchOffset.x = clength*0.666f;
		guiTouchOffset.y = clength*0.666f;
		specRect = new Rect(Camera.main.pixelWidth-clength*3.5f, clength*0.5f, clength*1.5f, clength);
		defaultRect = new Rect(Camera.main.pixelWidth-clength*1.5f, Camera.main.pixelHeight/2 - clength*0.25f - guiTouchOffset.y, clength*1.5f, clength*1.5f);
		gui = GetComponent<GUITexture>();
		gui.pixelInset = defaultRect;
		speed = 0;
		boundrymin = Camera.main.pixelHeight/2 - clength*0.25f - guiTouchOffset.y;
		// The knob travels exactly three units above boundrymin, and the speed formula below
		// relies on that span.
		boundrymax = Camera.main.pixelHeight/2 - clength*0.25f + clength*3 - guiTouchOffset.y;
	}
	
	void FixedUpdate () {
	
		int touchCount = Input.touchCount;
		
		for (int i = 0; i < touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			// Only touches inside the knob move it, and only vertically; if several touches land
			// on it, the last one in the loop wins.
			if (gui.pixelInset.Contains(Input.GetTouch(i).position))
			{
				touchCenter.x = touch.position.x;
				touchCenter.y = touch.position.y;	
				Vector2 pos = touch.position - guiTouchOffset;
				Rect test = gui.pixelInset;
				test.y = Mathf.Clamp(pos.y, boundrymin, boundrymax);
				gui.pixelInset = test;
			}
		}
		// Maps knob height to the range 0 to 3 times speedboost. For example, on a 1000 px screen
		// boundrymin is about 408, so a knob at 558 gives 150/300*3 = 1.5.
		speed = ((gui.pixelInset.y - boundrymin) / (clength*3))*3*speedboost;
		if (boosting)
		{
			audio.volume = 1;
		}
		if (!boosting)
		{
			audio.volume = 0;
		}
	}
}
