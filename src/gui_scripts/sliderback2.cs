using UnityEngine;

public class sliderback2 : MonoBehaviour {
    private float clength;
    private Rect defaultRect;
    private GUITexture gui;

	// Use this for initialization
	void Start () {
        clength = Camera.main.pixelHeight / 10;
        // Top edge, 1.5*clength tall, 4*clength wide, starting 6*clength from the right edge.
        defaultRect = new Rect(Camera.main.pixelWidth - clength*6, Camera.main.pixelHeight - clength * 1.5f, clength * 4, clength * 1.5f);
        gui = GetComponent<GUITexture>();
        gui.pixelInset = defaultRect;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
