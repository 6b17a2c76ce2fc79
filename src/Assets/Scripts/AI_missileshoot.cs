/*
 * Fires a missile at the ship_AI's target once reloaded, when that ship's distance lies strictly
 * between minRange and maxRange and the target's bearing is within angmin..angmax degrees; launch
 * clears launcherReady to restart the reload.
 */
using UnityEngine;

public class AI_missileshoot : MonoBehaviour {
	public ship_AI shipscript;
	public float reloadRate = 30.0f;
	public float maxRange = 60;
	public float minRange = 25;
	public int angmin = -30;
	public int angmax = 30;
	public Transform target;
	public Transform missile;
	public AudioClip shotsound;
	public bool launcherReady;
	public float lastShot;
	public bool inRange;
	public float targetAngle;
	
	// Use this for initialization
	void Start () {
		if(shipscript.target != null)
		{
			target = shipscript.target.transform;
		}
		launcherReady = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(shipscript.target != null)
		{
			target = shipscript.target.transform;
		}
		
		if(!launcherReady)
		{
			// With reloadRate 30, a shot at time 10 re-arms at 40.
			if(Time.time >= lastShot + reloadRate)
			{
				launcherReady = true;
			}
		}
		if(launcherReady)
		{
			// distance is read from ship_AI, measured to that script's target, not recomputed
			// here.
			if(shipscript.distance > minRange && shipscript.distance < maxRange)
			{
				inRange = true;
			}
			else
			{
				inRange = false;
			}
			if(inRange && target != null)
			{
				Vector3 theTarget = transform.InverseTransformPoint(target.position);
				// Atan2(x, z) of the local position gives yaw, 0 ahead and positive to the right;
				// local (1,0,1) gives 45, outside the default ±30.
				targetAngle = Mathf.Atan2(theTarget.x, theTarget.z) * Mathf.Rad2Deg;
				if(targetAngle >= angmin && targetAngle <= angmax)
				{
					launch();
				}
			}
		}
	}
	
	//missile shooting
	void launch()
	{
		lastShot = Time.time;
		launcherReady = false;
		//instantiates a missile at the launcher, aimed at the current target
		Transform newMissile = Instantiate(missile, transform.position, transform.rotation) as Transform;
		// The missile prefab must carry a missileAI component.
		newMissile.GetComponent<missileAI>().mytarget = target.gameObject;
		audio.PlayOneShot(shotsound,AudioListener.volume);
	}
}
