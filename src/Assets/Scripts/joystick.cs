/*
 * Implements a floating on-screen thumbstick for touch input. A touch in the lower-left area
 * anchors the stick under the finger, and the knob texture follows the finger inside a square
 * around that anchor. The finger's offset from the anchor becomes a normalised vector in the
 * static curposition. Start sizes everything from the screen height and then calls Reset, which
 * parks the knob and shows or hides the backing ring. FixedUpdate polls touches each physics step
 * and falls back to Reset whenever no touch in the area is being tracked.
 */
using UnityEngine;

public class joystick : MonoBehaviour
{
    // A simple class for bounding how far the GUI controller can move
    public class Boundary
    {
        public Vector2 min = Vector2.zero;
        public Vector2 max = Vector2.zero;
    }
    /// <summary>
    /// Stick output: each axis is clamped to [-1, 1] and zeroed inside the deadzone, and Reset sets
    /// it to (0, 0). Because it is static, all instances share one value.
    /// </summary>
    public static Vector2 curposition;
    private GUITexture gui;
    public GUITexture joyback;
    /// <summary>
    /// Covers the left half of the screen, from the bottom up to 63% of its height, in touch pixel
    /// coordinates with a bottom-left origin; touches outside it are ignored.
    /// </summary>
    private Rect moveArea;

    /// <summary>
    /// Per-axis threshold on the absolute normalised output; for example, deadzone.x 0.2 turns an x
    /// of 0.15 into 0.
    /// </summary>
    public Vector2 deadzone = Vector2.zero;

    // Position controller
    public Boundary guiBoundary = new Boundary();

    private Vector2 touchCenter;
    private Vector2 guiTouchOffset;
    private float clength;
    /// <summary>
    /// Start overwrites this with 1.2, so any inspector value is replaced.
    /// </summary>
    public float touchmodifier;
    private float dragscale;
    public float backsize;
    /// <summary>
    /// Set when a touch in the move area was processed this step. wastouched carries it into the
    /// next step, which tells a continuing drag from a new one.
    /// </summary>
    public bool activetouch;
    public bool wastouched;

    void Start()
    {
        // Screen.height is an int, so this is integer division: 1080 px gives clength 108,
        // dragscale 129.6 and backsize 297.
        clength = Screen.height / 10;
        touchmodifier = 1.2f;
        dragscale = clength * touchmodifier;
        backsize = clength * 2.75f;
        // The width Screen.width / 2 is also integer division.
        moveArea = new Rect(0f, 0, Screen.width / 2, Screen.height * 0.63f);
        gui = GetComponent<GUITexture>();

        // Cache the distance from the GUI's position to the current touch
        guiTouchOffset.x = clength;
        guiTouchOffset.y = clength;

        Reset();
    }

    // Restore anchor/texture position
    public void Reset()
    {
        // The knob is a 2·clength square, and the negative offset is its idle placement relative
        // to the GUITexture's transform.
        gui.pixelInset = new Rect(-clength*2,-clength*2, clength * 2, clength * 2);
        // With idlestick on, the backing ring stays visible at (clength, clength); otherwise it
        // collapses to a zero-size rect, which hides it.
        if (globalvariables.idlestick)
        {
            joyback.pixelInset = new Rect(clength * 1, clength * 1, backsize, backsize);
        }
        else
        {
            joyback.pixelInset = new Rect(0, 0, 0, 0);
        }

        curposition.x = 0;
        curposition.y = 0;
    }

    void FixedUpdate()
    {
        // Latches last step's state before activetouch is cleared; this is the only place the
        // previous drag status survives into the loop below.
        if (activetouch == true)
        {
            wastouched = true;
        }
        else
        {
            wastouched = false;
        }
        activetouch = false;
        // See if there's any active touches on the left
        Touch t;
        float fingerCount = Input.touchCount;
        // With no fingers on the screen there is no drag, so the stick returns to idle.
        if (fingerCount == 0)
		{
			Reset();
		}
        else
        {
            for (int i = 0; i < fingerCount; i++)
            {
                t = Input.GetTouch(i);


                // Every touch inside the area is handled in index order, so when several fingers
                // are there, the last one processed sets the output.
                if (moveArea.Contains(t.position))
                {

                    // Check if we have a valid move touch.
                    if (t.phase == TouchPhase.Began || wastouched == false)
                    {
                        t = Input.GetTouch(i);
                        //adjust rect
                        touchCenter.x = t.position.x;
                        touchCenter.y = t.position.y;
                        // The knob may travel dragscale pixels either way from the anchor,
                        // measured in the same offset space as fingerpos below.
                        guiBoundary.min.x = touchCenter.x - guiTouchOffset.x - dragscale;
                        guiBoundary.max.x = touchCenter.x - guiTouchOffset.x + dragscale;
                        guiBoundary.min.y = touchCenter.y - guiTouchOffset.y - dragscale;
                        guiBoundary.max.y = touchCenter.y - guiTouchOffset.y + dragscale;
                    }

                    // Adjust the position of the joystick graphic when it is being dragged
                    Vector2 fingerpos = t.position - guiTouchOffset;
                    // pixelInset is a struct property, so it is copied, edited and then
                    // reassigned.
                    Rect tempPixelInset = gui.pixelInset;
                    tempPixelInset.x = Mathf.Clamp(fingerpos.x, guiBoundary.min.x, guiBoundary.max.x);
                    tempPixelInset.y = Mathf.Clamp(fingerpos.y, guiBoundary.min.y, guiBoundary.max.y);
                    gui.pixelInset = tempPixelInset;
                    // Centres the backing ring on the anchor point.
                    joyback.pixelInset = new Rect(touchCenter.x - (backsize * 0.5f), touchCenter.y - (backsize * 0.5f), backsize, backsize);
                    // Offset from the anchor in units of dragscale: with dragscale 129.6, a finger
                    // 64.8 px to the right gives 0.5, and 200 px gives about 1.54, which is then
                    // clamped to 1.
                    curposition.x = (t.position.x - touchCenter.x) / dragscale;
                    curposition.y = (t.position.y - touchCenter.y) / dragscale;

                    // Clamp the output positions as applicable
                    curposition.x = Mathf.Clamp(curposition.x, -1f, 1f);
                    curposition.y = Mathf.Clamp(curposition.y, -1f, 1f);

                    float xmod = Mathf.Abs(curposition.x);
                    float ymod = Mathf.Abs(curposition.y);

                    // Check deadzone for the x vector
                    if (xmod < deadzone.x)
                    {
                        curposition.x = 0;
                    }

                    // Check deadzone for the y vector
                    if (ymod < deadzone.y)
                    {
                        curposition.y = 0;
                    }
                    // Set even when the touch is ending, so the check after the loop does not
                    // reset a second time.
                    activetouch = true;
                    // Reset the position when we stop touching the screen
                    if (t.phase == TouchPhase.Canceled || t.phase == TouchPhase.Ended)
                    {
                        // A finger lifting or being cancelled returns the stick to idle at once.
                        Reset();
                    }
                }
            }
            // Fingers were on the screen but none was in the move area, so the stick is reset.
            if (activetouch == false)
            {
                Reset();
            }
        }
    }
}
