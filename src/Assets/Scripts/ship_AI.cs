using UnityEngine;

/// <summary>
/// Per-ship AI. Picks a target by AIMode, always drives forward at currspeed, and steers by easing
/// toward a point or by timed turn-aways.
/// </summary>
public class ship_AI : MonoBehaviour {
	public int maxRange = 50;
	public int closeRange = 20;
	public int engRange = 25;
	private ship_stats stats;
	public float freq = 1.0f;
	public float fullshield;
	public float currshield;
	public int whichshield;
	public GameObject target;
	public float targetAngle;
	public bool defend;
	public bool rotstarted;
	public float speed;
	public float currspeed;
	public float rotspeed = 0.2f;
	public Quaternion rotation;
	public float damping; 
	public bool tooclose;
	public bool toofar;
	public float distance;
	public bool blocked;
	public float dircheck;
	public float timer;
	public bool colliding;
	public bool navigating;
	public int rotdirX;
	public int rotdirY;
	public float rotValY;
	public GameObject[] navpoints;
	public int currentnav;
	public bool navloop;
	public bool navwarpout;
	public bool warpingout;
	public Vector3 warpoutpoint;
	public float warptime;
	public float rotDuration;
	public Transform blockingobject;
	public LayerMask colliderMask;
	private CharacterController thisShip;
	
	//variables for faction stuff
	public int enemyFac;
	public missionControl_base mcontrol;
	
	//variables for enumerator AI
	public AIMode currentAI;
	public AIMode oldAI;
	
	//variables set on a per faction allocation
	public GameObject player;
	public bool isWingman;
	public int wingmannum;
	public bool defending;
	public Transform defended;
	public bool idling;
	public bool idleStop;
	public bool longRange;
	public bool attacking;
	public int bestrange;
	//variables from missiosn
	public GameObject missionTarget;
	public bool fullstop;
	public bool returning;
	//variables for visual effects
	public GameObject exhaust;
	
	//list of different AI modes
	public enum AIMode {hunter, player_hunter, player_aid, navigate, defense, assault, kamikaze, standby}
	
	// Use this for initialization
	void Start () {
		mcontrol = GameObject.Find("mission_setup").GetComponent<missionControl_base>();
		thisShip = GetComponent<CharacterController>();
		stats = gameObject.GetComponent<ship_stats>();
		speed = stats.fullspeed;
		rotspeed = stats.turnspeed;
		// turnspeed 50 gives rotDuration 0.5 and damping 1. The turn timer is then 150 + 50*0.5 =
		// 175.
		rotDuration = 25 / rotspeed;
		damping = rotspeed / 50f;
		fullshield = stats.shield;
		// Only factions 0 and 1 set enemyFac; any other faction keeps the serialized value.
		if(stats.faction == 0)
		{
			enemyFac = 1;
		}
		else if(stats.faction == 1)
		{
			enemyFac = 0;
		}
		rotdirX = 1;
		rotdirY = 1;
		//invokes this function every defined number of seconds
		InvokeRepeating("AICheck", 0.0f, freq);
		//can set isWingman as a default check
		if(isWingman)
		{
			// wingmannum must be a valid index into mcontrol.wingmen.
			mcontrol.wingmen[wingmannum] = gameObject;
		}
		if(target == null)
		{
			GetTarget();
		}
	}
	
	void FixedUpdate () {
		if(target == null && !navigating && !defend && !warpingout && !returning)
		{
			idling = true;
		}
		else
		{
			idling = false;
		}
		if(target != null)
		{
			idling = false;
		}
		if(navigating)
		{
			currspeed = speed;
		}
		// Speed priority: disabled, warping, blocked, long-range attack, then full. Idling
		// overrides all of them afterwards.
		if(stats.disabled)
		{
			currspeed = speed/2;
		}
		//determines how ship should manage warping/blocking/moving
		else if(stats.warping || warpingout)
		{
			currspeed = speed * 40;
		}
		else if(blocked)
		{
			currspeed = speed/2;
		}
		else if(attacking && longRange && !toofar)
		{
			currspeed = speed/2;
		}
		else
		{
			currspeed = speed;
		}
		if(idling)
		{
			currspeed = speed/4;
			if(idleStop)
			{
				currspeed = 0f;
			}
		}
		//determines vector ship would leave and applies it to CharacterController object
		Vector3 amove = transform.TransformDirection(Vector3.forward);
		// The ship always moves forward; only idleStop brings it to zero.
		thisShip.Move(amove * (Time.deltaTime * currspeed));
		
		//rotates ship and determines timer length between being blocked for it to resume rotating after being blocked		
		if(!defend && !blocked && !tooclose)
		{
			// timer drops one per physics step. Yaw continues while it is at least 150, and
			// steering needs it at 0 or below. With 175 this gives 25 steps of turning, then 150
			// steps holding course.
			if(timer >= 0f)
			{
				timer--;
			}
			if(timer >= 150f)
			{
				// Turns opposite to rotdirX, away from the side angleCheck found the obstacle on.
				transform.Rotate(Vector3.up * Time.deltaTime * rotspeed * -rotdirX);
			}
		}
	}
	
	void Update () {
		//more redundant checks to ensure fleeing must be finished
		if(target == null)
		{
			tooclose = false;
		}
		if(exhaust != null)
		{
			if(currspeed <= 0f)
			{
				exhaust.SetActive(false);
			}
			else
			{
				exhaust.SetActive(true);
			}
		}
		
		//redundant check in case AI mode changes without target getting redefined
		if(currentAI != oldAI)
		{
			// oldAI is stored at the end of Update, so this fires once per mode change.
			GetTarget();
		}
		
		if(idleStop && currentAI == AIMode.standby) {fullstop = true;}
		else{fullstop = false;}
		
		
		if(navigating || blocked || stats.warping || stats.disabled || warpingout || defend || rotstarted || fullstop)
		{
			attacking = false;
		}
		
		if(player == null)
		{
			player = GameObject.FindWithTag("Player");
		}
		//raycast to check for blocking objects
		Vector3 arayfor = transform.TransformDirection(Vector3.forward);
		RaycastHit ahit;
		// Forward probe of 15 units. Hits on layers 10, 11, 14 and 17 do not count as blocking.
		if(Physics.Raycast(transform.position, arayfor, out ahit, 15, colliderMask))
		{
			if(ahit.transform.gameObject.layer != 10 && ahit.transform.gameObject.layer != 11 && ahit.transform.gameObject.layer != 14 && ahit.transform.gameObject.layer != 17)
			{
				blocked = true;
				angleCheck(ahit.transform);
			}
			else
			{
				blocked = false;
			}
		}
		else
		{
			blocked = false;
		}
		//determines whether ship should return or not when too far from defended target
		if(defending && Vector3.Distance(transform.position, defended.position) >= 35f)
		{
			returning = true;
		}
		else
		{
			returning = false;
		}
		//warping behavior isn't AI controlled; it is checked in " ship_stats.cs" then here, and then their is a jump done
		if(stats.warping)
		{
			rotstarted = false;
			rotation = Quaternion.LookRotation(stats.warppoint.transform.position - transform.position);
			transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * damping);
		}
		//checks for escaped ships and notifies mission control when they do escape
		if(warpingout && Time.time >= warptime + 8)
		{
			mcontrol.ShipEscaped(gameObject, stats.faction, stats.mygroup, stats.shiptype);
			Destroy(gameObject);
		}
		// Only one branch runs per frame: collision first, then navigate, defend, hunt.
		if(colliding && !stats.warping && !fullstop)
		{
			if(blockingobject != null)
			{
				angleCheck(blockingobject);
				transform.Rotate(Vector3.up * Time.deltaTime * rotspeed * -rotdirX);
			}
			// colliding is consumed here and must be set again to repeat.
			colliding = false;
		}
		//AI logic for hunting and navigating routes
		else if(!stats.disabled && navigating && !warpingout && !fullstop)
		{
			if(!defend && !blocked && timer <= 0f)
			{
				rotstarted = false;
				//tells where it should go to get where the point is
				rotation = Quaternion.LookRotation(navpoints[currentnav].transform.position - transform.position);
				//interpolates between current rotation and target for smooth changes
				transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			// && binds tighter than ||.
			if(defend && !rotstarted || blocked && !rotstarted)
			{
				rotstarted = true;
			}
			if(defend || blocked)
			{
				if(rotstarted)
				{
					transform.Rotate(Vector3.up * Time.deltaTime * rotspeed * -rotdirX);
					// The timer is reloaded while turning, so its countdown starts only after the
					// cause clears.
					timer = 150 + (50f * rotDuration);
				}
			}
			if(defend || blocked || tooclose)
			{
				//predetermined action based on where the target is
				if(rotstarted)
				{
					transform.Rotate(Vector3.up * Time.deltaTime * rotspeed * -rotdirX);
					timer = 150 + (50f * rotDuration);
				}
			}
			
			// Within 10 units counts as reaching the point.
			if(Vector3.Distance(transform.position, navpoints[currentnav].transform.position) <= 10)
			{
				//moves through the points until final point is reached
				if(currentnav < navpoints.Length - 1)
				{
					currentnav++;
				}
				//unless navigation is set to loop, in which case it will return to the initial point
				else if(navloop)
				{
					currentnav = 0;
				}
				//or it will warp out of the sector
				else if(navwarpout)
				{
					warpout();
				}
				//otherwise it will switch back to standby
				else
				{
					navigating = false;
				}
			}
		}
		//defend AI code, similar to navigate, except it actively defends another object instead of simply remaining within a certain radius
		else if(!stats.disabled && defending && !warpingout && !fullstop)
		{
			// A defender steers back only while returning.
			if(!defend && !blocked && timer <= 0f && returning)
			{
				rotstarted = false;
				rotation = Quaternion.LookRotation(defended.position - transform.position);
				transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			if(defend && !rotstarted || blocked && !rotstarted)
			{
				rotstarted = true;
			}
			if(defend || blocked)
			{
				if(rotstarted)
				{
					transform.Rotate(Vector3.up * Time.deltaTime * rotspeed * -rotdirX);
					timer = 150 + (50f * rotDuration);
				}
			}
			if(defend || blocked || tooclose)
			{
				if(rotstarted)
				{
					transform.Rotate(Vector3.up * Time.deltaTime * rotspeed * -rotdirX);
					timer = 150 + (50f * rotDuration);
				}
			}
		}	
		
		//either hunt or player aid modes; they move toward the target
		else if(!stats.disabled && !stats.warping && target != null && !warpingout && !fullstop)
		{
			if(!defend && !tooclose && !blocked && timer <= 0f)
			{
				rotstarted = false;
				attacking = true;
				rotation = Quaternion.LookRotation(target.transform.position - transform.position);
				transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			// Starting a turn-away in hunt mode also picks a new target.
			if(defend && !rotstarted || blocked && !rotstarted || tooclose && !rotstarted)
			{
				rotstarted = true;
				GetTarget();
			}
			if(defend || blocked || tooclose)
			{
				if(rotstarted)
				{
					transform.Rotate(Vector3.up * Time.deltaTime * rotspeed * -rotdirX);
					timer = 150 + (50f * rotDuration);
				}
			}
		}
		oldAI = currentAI;
	}
	
	void AICheck()
	{
		//checks lists of targets and then checks current health to determine behaviors
		//set a player check if player is in range to engage in case the AI is player_hunter to prevent cycling
		if(enemyFac == 1 && player != null && Vector3.Distance(player.transform.position, transform.position) <= 15)
		{
			target = player;
			UpdateTarget();
		}
		if(currentAI == AIMode.player_aid && enemyFac == 0 && targeter.target != null && target != targeter.target)
		{
			GetTarget();
		}
		else if(target != null)
		{
			//fixed to a "less than" style rather than "absolute value" because it ironing out the errors are iffy
		
			distance = Vector3.Distance(target.transform.position, transform.position);
			// Integer division: engRange 25 gives 12. A target that close is dropped for another.
			if(distance <= engRange/2)
			{
				GetTarget();
			}
			else
			{
				Vector3 theTarget = transform.InverseTransformPoint(target.transform.position);
				// 0 is dead ahead, ±180 behind, positive to the right. Front uses shield1, rear
				// shield2, left shield3, right shield4.
				targetAngle = Mathf.Atan2(theTarget.x, theTarget.z) * Mathf.Rad2Deg;
				if(targetAngle >= -45 && targetAngle <= 45)
				{
					currshield = stats.shield1;
				}
				if(targetAngle >= 135 || targetAngle <= -135)
				{
					currshield = stats.shield2;
				}
				if(targetAngle > -135 && targetAngle < -45)
				{
					currshield = stats.shield3;
				}
				if(targetAngle > 45 && targetAngle < 135)
				{
					currshield = stats.shield4;
				}
				// fullshield comes from Start. At 100 the ship turns away once the facing shield
				// falls below 25.
				if(currshield >= fullshield / 4)
				{
					defend = false;
				}
				else
				{
					defend = true;
				}
				if(distance > maxRange)
				{
					toofar = true;
				}
				else
				{
					toofar = false;
				}
				// Hysteresis: set at 20 units or less, cleared only at closeRange+10 (30) or more.
				if(distance <= closeRange)
				{
					tooclose = true;
				}
				//delay on getting out when target goes out of range
				if(distance >= closeRange+10 || target == null)
				{
					tooclose = false;
				}
				if(target == null)
				{
					tooclose = false;
				}
			}
		}
		//recheck if target is null in case original target disabled/warped
		else
		{
			GetTarget();
		}
		if(target == null)
		{
			defend = false;
		}
	}
	
	void angleCheck(Transform targ)
	{
		//checks location of objects, setting rotation direction accordingly
		Vector3 theTarget = transform.InverseTransformPoint(targ.position);
		float tAngleX = Mathf.Atan2(theTarget.x, theTarget.z) * Mathf.Rad2Deg;
		if(tAngleX >= 0f)
		{
			rotdirX = 1;
		}
		else
		{
			rotdirX = -1;
		}
	}
	void angleCheckY(Transform targ)
	{
		//checks location of objects, setting rotation direction accordingly
		Vector3 theTarget = transform.InverseTransformPoint(targ.position);
		float tAngleY = Mathf.Atan2(theTarget.y, theTarget.z) * Mathf.Rad2Deg;
		if(tAngleY >= 0f)
		{
			rotdirY = 1;
		}
		else
		{
			rotdirY = -1;
		}
	}
	
	//AI ships choose their targets in different manners
	void GetTarget()
	{
		switch(currentAI)
		{
			//player hunter mode uses the player's object transform as the default target
			case AIMode.player_hunter:
				if(enemyFac == 1 && player != null)
				{
					target = player;
					UpdateTarget();
				}
				else
				{
					GetNearestTarget();
				}
				break;
				
			//hunter mode gets the next nearest enemy, based on the respective faction
			case AIMode.hunter:
				GetNearestTarget();
				break;
			//the player's friendly AIs will target based on their shield or will target the one the player chooses
			case AIMode.player_aid:
				if(targeter.target != null)
				{
					target = targeter.target;
					UpdateTarget();
				}

				else
				{
					GetNearestTarget();
				}
				break;
			//if a ship is navigating a route, the AI cares little about what it is fighting with
			case AIMode.navigate:
				GetNearestTarget();
				break;
			//if a ship is defending a target, the AI won't care about what it's fighting with either, but it will be concerned about what it's defending
			case AIMode.defense:
				// defending is true only when no enemy was found.
				GetNearestTarget();
				//if there is no target defending is true
				if(target == null)
				{
					defending = true;
				}
				else
				{
					defending = false;
				}
				break;
			//AI for assaulting a station
			case AIMode.assault:
				// A recent hit switches attention from the mission target to the nearest enemy.
				if(!stats.recentlyHit && missionTarget != null)
				{
					target = missionTarget;
					UpdateTarget();
				}
				else
				{
					GetNearestTarget();
				}
				break;
			case AIMode.kamikaze:
				if(missionTarget != null)
				{
					target = missionTarget;
					UpdateTarget();
				}
				else
				{
					GetNearestTarget();
				}
				break;
			//ships that are idle will simply sit around, possibly rotating
			case AIMode.standby:
				target = null;
				idling = true;
				break;
		}
	}

	//function allows for call to find nearest target
	public void GetNearestTarget()
	{
		// No search in the first 0.3 s after level load.
		if(Time.timeSinceLevelLoad > 0.3f)
		{
		
			//to decrease the lag of calls to search lists, wingmen only check when they have no target
			if(!isWingman || (isWingman && target == null))
			{
			
				if(enemyFac == 0)
				{
					if(mcontrol.enemies.Count > 0)
					{
			
			//unity documentation equation sorts the objects by distance
						mcontrol.enemies.Sort(delegate(GameObject e1, GameObject e2) 
						{ 
						// Nulls sort last, since false.CompareTo(true) is -1. The shared list is
						// reordered in place, so index 0 is the nearest and is null only if every
						// entry is.
						if (e1 == null || e2 == null) return (e1 == null).CompareTo(e2 == null);
						return (transform.position - e1.transform.position).sqrMagnitude 
						.CompareTo ( (transform.position - e2.transform.position).sqrMagnitude); 
						});
			//has to make sure the list entry is not null entry, as it could be from destroying a ship
						if(mcontrol.enemies[0] != null)
						{
							target = mcontrol.enemies[0];
						}
						else
						{
							target = null;
						}
					}
				}
		
				else if(enemyFac == 1)
				{
					if(mcontrol.friendlies.Count > 0)
					{
				//sorts the list of friends
						mcontrol.friendlies.Sort(delegate(GameObject f1, GameObject f2) 
						{ 
						if (f1 == null || f2 == null) return (f1 == null).CompareTo(f2 == null);
						return (transform.position - f1.transform.position).sqrMagnitude 
						.CompareTo ( (transform.position - f2.transform.position).sqrMagnitude);
						}); 
						if(mcontrol.friendlies[0] != null)
						{
							target = mcontrol.friendlies[0];
						}
						else
						{
							target = null;
						}
					}
				}

				// A null result leaves stats.target at its old transform.
				UpdateTarget();
			}
		}
	}

	//function to make sure ships have a target defined for their stats file
	public void UpdateTarget()
	{
		if(target != null)
		{
			stats.target = target.transform;
		}
	}


	//parameters for warping out
	void warpout()
	{
		idling = false;
		idleStop = false;
		gameObject.layer = 16;
		navigating = false;
		// Starts the 8-second countdown in Update; FixedUpdate moves at 40x speed meanwhile.
		warptime = Time.time;
		warpingout = true;
	}
}
