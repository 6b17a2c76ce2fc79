/*
 * Aims a gun mount at the Player-tagged object and fires homing projectiles when the target's
 * bearing lies between angmin and angmax, its distance is within (minrange, range], the cooldown
 * is zero and the owning ship is not disabled. Out of arc or without a target, the guns ease back
 * to their starting rotation.
 */
using UnityEngine;

public class enemy_weaponshoot : MonoBehaviour
{
	public int timer = 20;
	public int shotready;
	
	public Transform prefabBlast;
	
	public bool weapready;
	
	private Transform target;
	
	public float targetAngle;
    public float targetAngleUp;
	public float angmax;
	public float angmin;
	public float minrange;
	public float range = 50;
	
	public float dist;
	
	public bool isturret = true;
	
	public Quaternion original;
	public float returnspeed = 2;
	
	public Transform guns;
	
	public AudioClip shot;
	
	public enemy_health shipscript;
	
	void Start()
	{
		original = guns.localRotation;
		target = GameObject.FindWithTag("Player").transform;
	}
	void FixedUpdate()
	{
		// The cooldown counts physics steps: with a 0.02 s fixed step, timer 20 means 0.4 s
		// between shots.
		if (shotready>0)
		{
			shotready--;
		}
	}
	
	void Update()
	{
		if (target == null)
		{
			guns.localRotation = Quaternion.Slerp(guns.localRotation, original, (Time.deltaTime * returnspeed));
			return;
		}
		
		dist = Vector3.Distance(target.position, transform.position);
		
		Vector3 targetPoint = transform.InverseTransformPoint(target.position); 
		// 0 degrees is straight ahead, positive to the right, as in enemy_health.
		targetAngle = Mathf.Atan2(targetPoint.x, targetPoint.z) * Mathf.Rad2Deg; 
     		
		if (shotready == 0 && targetAngle >= angmin && targetAngle <= angmax && dist <= range && dist > minrange && !shipscript.disabled)
		{
			weapready = true;
		}
		else
		{
			weapready = false;
		}
		
		if (weapready)
		{
			Transform fire = Instantiate(prefabBlast, transform.position, transform.rotation) as Transform;
			fire.GetComponent<enemy_shootmove>().target = target;
			audio.PlayOneShot(shot, AudioListener.volume);
			// Adds timer to the cooldown, which FixedUpdate counts back to zero.
			shotready = shotready + timer;
		}
		if (targetAngle >= angmin && targetAngle <= angmax)
		{
			guns.LookAt(target, transform.up);
		}
		else
		{
			guns.localRotation = Quaternion.Slerp(guns.localRotation, original, (Time.deltaTime * returnspeed));
		}

	}
}
