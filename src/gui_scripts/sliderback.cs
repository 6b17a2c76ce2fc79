using UnityEngine;

public class sliderback : MonoBehaviour {
    private float clength;
    private Rect defaultRect;
    private GUITexture gui;
    // Use this for initialization
    void Start()
    {
        clength = Camera.main.pixelHeight / 10;
        // Right edge, 1.5*clength wide and 3*clength tall, starting half a clength below
        // mid-height. At 1080 px this is 162 by 324.
        defaultRect = new Rect(Camera.main.pixelWidth - clength * 1.5f, Camera.main.pixelHeight / 2 - clength * 0.5f, clength * 1.5f, clength * 3);
        gui = GetComponent<GUITexture>();
        gui.pixelInset = defaultRect;
    }

	// Update is called once per frame
	void Update () {
	
	}
}
