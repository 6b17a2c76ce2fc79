/*
 * Aims a turret at its ship's current target and fires pooled projectiles at it. Start builds a
 * fixed pool of inactive shot objects from prefabBlast and records the guns' resting rotation.
 * Each Update copies the target from ship_stats, measures distance and horizontal bearing in the
 * ship's local space, and fires the first inactive pooled shot when the cooldown is zero and the
 * target lies inside the angle and range window. FixedUpdate counts the cooldown down one step at
 * a time, and OnDestroy moves surviving shots under the mission's garbage object.
 */
using UnityEngine;

public class AI_weaponshoot : MonoBehaviour {

	/// <summary>
	/// Cooldown length, counted in FixedUpdate steps, that is added to shotready after each shot.
	/// </summary>
	public int timer = 20;
	public int shotready;
	public Transform prefabBlast;
	public bool weapready;
	public Transform target;
	public float targetAngle;
	public float targetAngleUp;
	/// <summary>
	/// Bearing window in degrees, compared with targetAngle, which runs from -180 to 180 with 0
	/// straight ahead and positive values to the right.
	/// </summary>
	public float angmax;
	public float angmin;
	public float range = 50f;
	public float minrange;
	public bool isturret = true;
	public float dist;
	public Quaternion original;
	public float returnspeed = 2.0f;
	public Transform guns;
	
	public muzzleFlash[] muzzleFlashes;
	
	/// <summary>
	/// Pool size used in Start; the search loop in Update also runs to this value, so it must not
	/// exceed the array built in Start.
	/// </summary>
	public int shotpool = 10;
	
	public Transform[] myShots;
	
	public AudioClip shot;
	
	public missionControl_base mcontrol;
	
	public ship_stats shipscript;
	
	void Start () {
		mcontrol = GameObject.Find ("mission_setup").GetComponent<missionControl_base>();
		myShots = new Transform[shotpool];
		for (int i = 0; i < shotpool; i++){
			// Shots are not parented to the turret, so they move on their own once fired.
			myShots[i] =  Instantiate(prefabBlast, Vector3.zero, Quaternion.identity) as Transform;	
			myShots[i].gameObject.SetActive(false);
		}
		// Resting pose that the guns ease back to when there is no target or it leaves the angle
		// window.
		original = guns.localRotation;
		if (shipscript.target != null){
			target = shipscript.target;
		}
	}
	
	void FixedUpdate () {
		
		if (shotready > 0)
		{
			shotready--;	
		}
	}
	void fireFX(){
		if (muzzleFlashes.Length > 0){
			foreach(muzzleFlash _m in muzzleFlashes){
				_m.DoFlash();
			}
		}
	}
	
	void OnDestroy () { 
		for (int i = 0; i < myShots.Length; i++){
			if (myShots[i] != null && mcontrol.garbage != null){
				myShots[i].parent = mcontrol.garbage.transform;	
			}
		}
           
        }
	
	// Update is called once per frame
	void Update () {
		if (shipscript.target != null){
			target = shipscript.target;
		}
		if (target == null){
			guns.localRotation = Quaternion.Slerp(guns.localRotation, original, Time.deltaTime * returnspeed); 
		}
		else {
			
		
		// Compared against range and minrange below.
		dist  = Vector3.Distance(target.position, transform.position);	
		Vector3 hitPos = transform.InverseTransformPoint(target.position);
		// Yaw of the target relative to the ship's forward axis, ignoring height; a target at
		// local (1, 0, 1) gives 45, one directly behind gives 180 or -180.
		targetAngle = Mathf.Atan2( hitPos.x, hitPos.z ) * Mathf.Rad2Deg;
		
        // The decrement in FixedUpdate stops at zero, so an exact zero test marks the end of the
        // cooldown.
        if (shotready == 0 && targetAngle >= (angmin) && targetAngle <= (angmax) && dist <= range && dist > minrange && shipscript.disabled != true){
			weapready = true;
        }
		else {
			weapready = false;
		}
		if (weapready){
			int _chosenShot = -1;
			// If every pooled shot is active, nothing fires and shotready stays zero, so the
			// search repeats next frame.
			for (int i = 0; i < shotpool; i++){
				if (myShots[i].gameObject.activeSelf == false){
					_chosenShot = i;
					break;
				}
			}
			if (_chosenShot >= 0){
				myShots[_chosenShot].gameObject.SetActive(true);
				myShots[_chosenShot].position = transform.position;
				myShots[_chosenShot].rotation = transform.rotation;
				shootmove _shot = myShots[_chosenShot].gameObject.GetComponent<shootmove>();
				_shot.target = target;
				audio.PlayOneShot(shot, AudioListener.volume);
				shotready = shotready + timer;
				fireFX();
			}
			else{
				
			}
		}
			// Aiming uses only the angle window, not range or cooldown, so the guns track targets
			// that are out of range.
			if (targetAngle >= (angmin) && targetAngle <= (angmax))
			{
				guns.LookAt(target, transform.up);	
			}
			else
			{
				guns.localRotation = Quaternion.Slerp(guns.localRotation, original, Time.deltaTime * returnspeed); 
			}
		
		}
	}
}
