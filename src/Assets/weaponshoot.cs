/*
 * Fires pooled projectiles at the target held by targeter and swings the guns toward it. Start
 * fills two equal pools of inactive shots, normal and overcharged, and saves the guns' rest
 * rotation. Update fires only when GUI_Gameplay's fire flag is set, the shotready cooldown has run
 * out, and the target lies inside the angle arc and distance band; FixedUpdate counts the cooldown
 * down. The overcharge flag picks the pool.
 */
using UnityEngine;
using AnimationOrTween;

public class weaponshoot : MonoBehaviour {
	public float range = 60;
	public bool isturret = true;
	/// <summary>
	/// Cooldown in physics steps; firing is allowed only at zero or below.
	/// </summary>
	public int shotready = 0;
	public Transform prefabBlast;	
	public Transform overBlast;
	public bool weapready = false;
	Transform target;	
	public float targetAngle;	
	public float targetAngleUp;
	/// <summary>
	/// Horizontal firing arc in degrees, compared against targetAngle.
	/// </summary>
	public float angmax;
	public float angmin;
	public float returnspeed = 2;
	/// <summary>
	/// At most this many shots of each kind can be active at once.
	/// </summary>
	public int shotpool = 10;
	public int baseTimer;
	public int timer;
	public float minrange;
	public Quaternion original;
	public Transform guns;
	public AudioClip shot;
	public muzzleFlash[]  muzzleFlashes;
	public Transform[] myShots;
	public Transform[] myOShots;
	public GUI_Gameplay control;

	void Start () {
		timer = baseTimer;
		myShots = new Transform[shotpool];
		myOShots = new Transform[shotpool];
		
		for(int i=0;i<shotpool;i++){
			myShots[i] = Instantiate(prefabBlast,Vector3.zero,Quaternion.identity) as Transform;
			myShots[i].gameObject.SetActive(false);
			myOShots[i] = Instantiate(overBlast,Vector3.zero,Quaternion.identity) as Transform;
			myOShots[i].gameObject.SetActive(false);
		}		
		
		original = guns.localRotation;
		control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
	}


	void FixedUpdate () {
		if(shotready > 0)
			shotready--;
	}

	void fireFX () {
		if(muzzleFlashes.Length > 0) { 
			foreach (muzzleFlash mflash in muzzleFlashes) {
				mflash.DoFlash();
			}
		}
	}

	void OnDestroy () {
		for(int i=0;i<myShots.Length;i++){
			if(myShots[i]!= null)
				Destroy(myShots[i].gameObject);
		}
		if(myOShots != null) {
			for(int i=0;i<myOShots.Length;i++){
				if(myOShots[i]!= null)
					Destroy(myOShots[i].gameObject);
			}
		}
	}
	
	void Update () {
		if(targeter.target == null) {
			guns.localRotation = Quaternion.Slerp(guns.localRotation, original, Time.deltaTime * returnspeed);
		} else { 
			target = targeter.target.transform;
			
			Vector3 relativePos = transform.InverseTransformPoint(target.position);		
			// Yaw of the target relative to this transform's forward axis, in -180..180; a target
			// at local (1, 0, 1) gives 45.
			targetAngle = Mathf.Atan2(relativePos.x,relativePos.z) * Mathf.Rad2Deg;

			if(control.fire && (shotready <=0) && (targetAngle >= angmin) && (targetAngle <= angmax) && (targeter.distance <= range) && (targeter.distance > minrange)) {
				weapready = true;
			} else {
				weapready=false;
			}

			if(weapready && !control.overcharge){
				int idx = -1;
				// Takes the first inactive shot; if all are in flight, idx stays -1 and nothing
				// fires this frame.
				for(int i=0;i<shotpool;i++){
					if(!myShots[i].gameObject.activeSelf){
						idx = i;
						break;
					}
				}
				if(idx >= 0){
					myShots[idx].gameObject.SetActive(true);
					myShots[idx].position = transform.position;
					myShots[idx].rotation = transform.rotation;
					myShots[idx].gameObject.GetComponent<shootmove>().target = target;
					fireFX();
					
					audio.PlayOneShot(shot, AudioListener.volume);
							
					if(control.overcharge) {
						timer = (int)(baseTimer*0.8f);
					} else {
						timer = baseTimer;
					}
					// Random.Range with ints excludes the upper bound, so the jitter is -1, 0 or 1
					// step; baseTimer 10 yields 9 to 11.
					timer+=Random.Range(-1,2);
					shotready+=timer;
				}
			}

			if(weapready && control.overcharge){
				int idx = -1;
				for(int i=0;i<shotpool;i++){
					if(!myOShots[i].gameObject.activeSelf){
						idx = i;
						break;
					}
				}
				if(idx >= 0){
					myOShots[idx].gameObject.SetActive(true);
					myOShots[idx].position = transform.position;
					myOShots[idx].rotation = transform.rotation;
					myOShots[idx].gameObject.GetComponent<shootmove>().target = target;
					fireFX();
					
					audio.PlayOneShot(shot, AudioListener.volume);
				
					if(control.overcharge) {
						// Overcharge shortens the cooldown to 80% of baseTimer, truncated;
						// baseTimer 10 gives 8.
						timer = (int)(baseTimer*0.8f);
					} else {
						timer = baseTimer;
					}
					timer+=Random.Range(-1,2);
					shotready+=timer;
				}
			}

			// Guns aim at the target only inside the arc; otherwise they ease back to the rest
			// rotation.
			if(targetAngle >= angmin && targetAngle <= angmax) { 
				
				Vector3 direction = target.transform.position - guns.transform.position;
				Quaternion rotation = Quaternion.LookRotation(direction);			
				guns.transform.rotation = Quaternion.Lerp(guns.transform.rotation, rotation, Time.deltaTime * returnspeed *2);				
			} else { 
				guns.localRotation = Quaternion.Slerp(guns.localRotation, original, Time.deltaTime * returnspeed);				
			}
			
		}
	}
}
