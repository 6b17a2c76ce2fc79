using UnityEngine;

public class splash_background : MonoBehaviour {
	
	private float clength;
	
	private Rect defaultRect;
	private GUITexture gui;
	
	// Use this for initialization
	void Start () {
		clength = Camera.main.pixelHeight/10;
		// Stretch the texture over the whole screen in pixels.
		defaultRect = new Rect(0,0,Camera.main.pixelWidth,Camera.main.pixelHeight);
		gui = GetComponent<GUITexture>();
		gui.pixelInset = defaultRect;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
