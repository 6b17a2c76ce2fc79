/*
 * Touch menu dispatcher. On each new touch it raycasts from the main camera and acts on the
 * btn_script index of the object hit: resuming play, loading scenes, cycling a model index through
 * types, or starting a back-rotation timer. FixedUpdate counts the two timers down once per
 * physics step.
 */
using UnityEngine;

public class menu_control1 : MonoBehaviour
{
    //The mission back button thing
    public bool rotating = false;
    //The mission select back button thing
    public bool rotatingback = false;
    public string[] types;
    public int ctr;
    //timers
    public int timer;
    public int tback;

    // Use this for initialization
    void Start()
    {
        ctr = 0;
        // timeScale is global and survives scene loads, so this undoes any pause left by the
        // previous scene.
        Time.timeScale = 1f;
    }

    void FixedUpdate()
    {
        //TAKE CARE OF SPINNERS
        //menu one
        if (timer > 0)
        {
            // Both timers stop at zero; tback = 60 lasts about 1.2 s at Unity's default 0.02 s
            // fixed step.
            timer--;
        }
        if (tback > 0)
        {
            tback--;
        }
    }

    // Update is called once per frame
    void Update()
    {
        int i;
		    float fingerCount = Input.touchCount;

        for (i = 0; i < fingerCount; i++)
        {
            Touch t = Input.GetTouch(i);
            Ray ray = Camera.main.ScreenPointToRay(t.position);
            RaycastHit hit;
            if (t.phase == TouchPhase.Began)
			{
				// Only objects within 100 units of the camera along the ray count, and the hit
				// object is expected to carry a btn_script.
				if(Physics.Raycast(ray, out hit, 100))
                {
                GameObject myobject = hit.transform.gameObject;
                btn_script mybtn;
                mybtn = myobject.GetComponent<btn_script>();
                //Resume
                switch (mybtn.btn_index)
                {
                        case 1:
                        GUIScript.ispaused = false;
                        break;

                    //restart
                        case 2:
                        // Restores normal time before leaving a paused scene.
                        Time.timeScale = 1;
                        Application.LoadLevel("start");
                        break;

                        //main menu
                        case 3:
                        Time.timeScale = 1;
                        Application.LoadLevel("start");
                            break;

                        //mission 2
                        case 4:
                        Application.LoadLevel("level2");
                        break;

                        //models left
                        case 5:
                        // Left wraps from the first model to the last: with three types, ctr 0
                        // becomes 2.
                        if (ctr <= 0)
                        { ctr = (types.GetLength(0)-1); }
                        else { ctr--; }
                        break;

                        //models right
                        case 6:
                        // Right wraps from the last model back to 0.
                        if (ctr >= types.GetLength(0)-1)
                        { ctr = 0; }
                        else { ctr++; }
                        break;
                    //backrotate
                        case 7:
                        // Starts a 60-step countdown, which FixedUpdate handles.
                        tback = 60;
                        rotatingback = true;
                        break;

                    default:
                        break;
                    }//switch ends
                }//if ends
            }// began end
        }//for ends
    }//update ends
}
