/*
 * Sets the static fire flag while a touch lies on a lower-right square and targeter has a target.
 */
using UnityEngine;

public class shoot : MonoBehaviour {
    public static bool fire = false;
    private GUITexture gui;
    private float clength;
    private Rect defaultRect;
    // Use this for initialization
    void Start()
    {
        clength = Camera.main.pixelHeight / 10;
        // The square is two tenths of screen height on a side, e.g. 216 pixels at 1080 high,
        // anchored at the bottom-right in touch coordinates.
        defaultRect = new Rect(Camera.main.pixelWidth - clength * 2, 0, clength * 2, clength * 2);
    }
    // Update is called once per frame
    void Update()
    {
        int i = 0;
        float touchCount = Input.touchCount;
        if (touchCount > 0)
        {
            while (i < touchCount)
            {
                Touch touch = Input.GetTouch(i);
                if (defaultRect.Contains(touch.position))
                {
                    if (targeter.target != null)
                    {
                        fire = true;
                    }
                }
                // Any touch ending clears fire, inside the square or not.
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    fire = false;
                }



                i++;
            }
        }

    }

}
