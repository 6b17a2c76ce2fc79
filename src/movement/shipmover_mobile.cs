/*
 * Flies the player ship in FixedUpdate from the on-screen joystick or the input axes, except
 * during cinematics signalled by missionControl_base events. Pitch, yaw and bank are kept as
 * separate angles, updated by the input, limited, combined into one rotation, and the ship moves
 * forward through its CharacterController at the GUI speed.
 */
using UnityEngine;

public class shipmover_mobile : MonoBehaviour {
    public float speed;
    public float turn;
	public float turnspeed = 0.15f;
	public float normturn;
	public float pitchspeed = 0.15f;
	public float bankspeed = 0.3f;
    public float unbank = 0.2f;
	public float speedmulti = 1;
	public float yMove;
	public float xMove;

    public float yMinLimit = -50f;
    public float yMaxLimit = 50f;
	
	public float maxBank = 30f;
	public float minBank = -30f;
	
    private float x;
    private float y;
    private float z;
	
	public bool cineMode;
	public missionControl_base mcontrol;

    public GUI_Gameplay control;

    private CharacterController playership;
	
	// Use this for initialization
	void Start () {
		mcontrol = GameObject.Find("mission_setup").GetComponent<missionControl_base>();
		cineMode = mcontrol.CinematicMode;
        x = transform.eulerAngles.y;
        y = transform.eulerAngles.x;
        z = transform.eulerAngles.z;

        control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
        playership = GetComponent<CharacterController>();
		normturn = turnspeed;
		speedslider.boosting = false;
	
        Quaternion rotation = Quaternion.Euler(y, x, z);
        transform.rotation = rotation;
        // The starting roll is applied once above; bank then counts from level.
        z = 0;
	}
	void OnEnable(){
		// Handlers are added on enable and removed on disable so the static events stop calling
		// this object while it is inactive.
		missionControl_base.onCineStart += onCineStart;
		missionControl_base.onCineEnd += onCineEnd;
	}
	void OnDisable(){
		missionControl_base.onCineStart -= onCineStart;
		missionControl_base.onCineEnd -= onCineEnd;
	}
	
	void onCineStart(){
		cineMode = true;
	}
	
	void onCineEnd(bool skipped){
		cineMode = false;
		z = 0;
	}
	
    void FixedUpdate()
    {
		if(!cineMode){
		
        // Per axis the larger of joystick and input axis wins and is doubled, so either source can
        // steer.
        if (Mathf.Abs(joystick.curposition.y) > Mathf.Abs(Input.GetAxis("Vertical")))
        {
            yMove = joystick.curposition.y * 2;
        }
        else
        {
            yMove = (Input.GetAxis("Vertical") * 2);
        }
        if (Mathf.Abs(joystick.curposition.x) > Mathf.Abs(Input.GetAxis("Horizontal")))
        {
            xMove = joystick.curposition.x * 2;
        }
        else
        {
            xMove = (Input.GetAxis("Horizontal")*2);
        }

		if(speedslider.boosting){
			turnspeed = normturn*0.3f;
			}
			else{turnspeed = normturn;}
			speed = control.speed*speedmulti;
		if(!globalvariables.invert){
		y -= yMove * pitchspeed;}
		else{y += yMove * pitchspeed;}
        x += xMove*turnspeed;
        turn = xMove;
        // Turning left raises z and turning right lowers it by bankspeed per step; with no turn it
        // relaxes toward 0 by unbank. Example: bankspeed 0.3 reaches the 30 degree limit after 100
        // steps of steady turn.
        if(turn < 0){
            z += bankspeed;
            
        }
        if(turn > 0){
            z -= bankspeed;
           
        }
        if (turn == 0)
        {
            if (z > 0)
            {
                z -= unbank;
                

            }
            if (z < 0)
            {
                z += unbank;
            }
           
        }
       
        y = ClampAngle(y, yMinLimit, yMaxLimit);
        z = Mathf.Clamp(z, minBank, maxBank);

        Quaternion rotation = Quaternion.Euler(y, x, z);
        transform.rotation = rotation;
        
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        playership.Move(forward * speed * Time.deltaTime);
		}
    }
    /// <summary>
    /// Wraps once by 360 and then clamps; for example -370 becomes -10, which lies inside -50..50
    /// and is kept.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }
}
