/*
 * Tracks an enemy ship's hull and four directional shields and turns tagged trigger hits into
 * damage through TakeDamage. A hit's bearing picks the front, rear, left or right shield, and only
 * what that shield fails to absorb reaches the hull. Update turns health into a percentage, swaps
 * textures and particle effects when it changes, and reports it to a spawned target panel. Death
 * is finalised on a later frame by destroying the object.
 */
using UnityEngine;

public class enemy_health : MonoBehaviour
{
	public float health = 100f;
	public float shield = 50f;
	public int shieldrate = 4;
	public int enemytype;
	public bool dead;
	public float dienow;
	public Transform kaboom;
	public Transform boom;
	public float fullspeed;
	public float turnspeed;
	private float fullhealth;
	/// <summary>
	/// Per-arc shield strengths, set to shield in Start and capped at it by ShieldRegen: shield1
	/// front, shield2 rear, shield3 left, shield4 right, matching the bearing ranges in TakeDamage.
	/// </summary>
	public float shield1;
	public float shield2;
	public float shield3;
	public float shield4;
	private GUISkin mySkin;
	private float clength;
	private float minilength;
	private Vector3 screenPos;
	public float targetAngle;
	public Transform prefabBlast;
	public AudioClip shieldhit1;
	public AudioClip hullhit1;
	private float damage;
	public int score;
	public float prevhealth;
	public float currhealth;
	public Texture2D undamaged;
	public Texture2D damage1;
	public Texture2D damage2;
	public GameObject particles1;
	public GameObject particles2;
	public GameObject particles3;
	public Rect targetarea;
	public bool disabled;
	public float distime;
	public GameObject aura;
	public bool warping;
	public GameObject warppoint;

	public missionControl_base mcontrol;
	public GameObject targetpanel;
	public GameObject mytargetpanel;
	public Targetable mytargetable;
	
	public int mygroup;
	
	void Awake()
	{
		if (GameObject.Find("mission_setup").GetComponent<missionControl_base>() != null)
		{
			mcontrol = GameObject.Find("mission_setup").GetComponent<missionControl_base>();
		}
	}
	
	void Start()
	{
		
		if (mcontrol != null)
		{
			mcontrol.ShipBorn(this.gameObject, 0, mygroup, enemytype);
		}
		
		// Every 4 seconds, starting 4 seconds after Start, each arc regains shieldrate; at 4 per
		// tick an emptied 50-point shield needs 13 ticks.
		InvokeRepeating("ShieldRegen", 4f, 4f);
	 	
	 	shield1 = shield;
	 	shield2 = shield;
	 	shield3 = shield;
	 	shield4 = shield;
		fullhealth = health;
		
		clength = Camera.main.pixelHeight / 10;
		minilength = Camera.main.pixelHeight / 100;
		
		mytargetpanel = Instantiate(targetpanel) as GameObject;
		mytargetable = mytargetpanel.GetComponent<Targetable>();
		mytargetable.myTarget = this.gameObject;
		
		HullReport();
	}
	
	void Update () 
	{
		// dienow holds the death time, so removal, kill count and score happen on a later frame,
		// after the explosion has been spawned.
		if (dead && Time.time > dienow)
		{
			globalvariables.mission_killcount = globalvariables.mission_killcount + 1;
			globalvariables.mission_score = globalvariables.mission_score + score;
			Destroy(this.gameObject);
			
			if (mcontrol != null)
			{
				mcontrol.ShipDestroyed(this.gameObject, 0, mygroup, enemytype);
			}
		}
		
		// An EMP disable lasts 8 seconds from distime, and each new EMP hull hit resets distime.
		if (disabled && Time.time >= (distime + 8))
		{
			disabled = false;
			aura.SetActive(false);
		}
	 	
	 	// currhealth is recomputed after this comparison, so a health change is acted on one frame
	 	// late, and the block runs once per change.
	 	if (prevhealth != currhealth)
	 	{
	 		if (currhealth >= 66)
	 		{
	 			renderer.material.mainTexture = undamaged;
	 		}
	 		
	 		if (currhealth < 66 && currhealth >= 33)
	 		{
	 			renderer.material.mainTexture = damage1;
	 		}
	 		
	 		if (currhealth < 33)
	 		{
	 			renderer.material.mainTexture = damage2;
	 		}
	 		
	 		// Emitters accumulate: at 60 percent the damage1 texture shows and particles1 and
	 		// particles2 both play, with particles3 joining below 50.
	 		if (currhealth < 100)
			{
	 			particles1.GetComponent<ParticleSystem>().Play();
	 		}
	 		
	 		if (currhealth < 75)
			{
	 			particles2.GetComponent<ParticleSystem>().Play();
	 		}
	 		
			if (currhealth < 50)
			{
	 			particles3.GetComponent<ParticleSystem>().Play();
	 		}
	 		
	 		HullReport();
	 	}
	 	
	 	prevhealth = currhealth;
	 	// Hull as a percentage of the health captured in Start, e.g. 40 of 100 gives 40.
	 	currhealth = (health / fullhealth) * 100;
	}
	
	
	void OnTriggerEnter(Collider collision)
	{
		Vector3 hitloc = collision.transform.position;
		Quaternion hitrot = collision.transform.rotation;
		
		// Touching the spawner's warp point ends warping and sets layer 8 without taking damage.
		if (warping && collision.gameObject == warppoint)
		{
			warping = false;
			gameObject.layer = 8;
			return;
		}
		else
		{
			damage = 0;
			if (collision.tag == "srg")
			{
				damage = 1.2f;
			}
			
			if (collision.tag == "osrg")
			{
				damage = 1.6f;
			}
			
			if (collision.tag == "missl")
			{
				damage = 7f;
			}
			
			if (collision.tag == "mine")
			{
				damage = 55f;
				Transform mineblast = Instantiate(boom, hitloc, hitrot) as Transform;
			}
			if (collision.tag == "emp")
			{
				damage = 30f;
				
			}
			if (damage == 0)
			{
				return;
			}
			TakeDamage(damage, hitloc, hitrot, collision.tag);
			
			// Colliders on layers 17 and 20 survive the hit; other damaging colliders are
			// destroyed.
			if (collision.gameObject.layer != 17 && collision.gameObject.layer != 20)
			{
				Destroy(collision.gameObject);
			}
		}
	}
	
	public void TakeDamage(float dmg, Vector3 hitloc, Quaternion hitrot, string dmgtype)
	{
		float damage = 0;
		Vector3 targetPoint = transform.InverseTransformPoint(hitloc); 
		// Bearing of the hit in the ship's local frame: 0 is straight ahead, positive to the
		// right, from -180 to 180.
		targetAngle = Mathf.Atan2(targetPoint.x, targetPoint.z) * Mathf.Rad2Deg; 
		// The four ranges cover each bearing once, with 45 and -45 going to the front and 135 and
		// -135 to the rear.
		if (targetAngle >= -45 && targetAngle <= 45)
		{
			// A 7-point missile against 4 shield leaves 3 for the hull and clamps the shield to 0;
			// against 50 shield damage is -43 and the hit only sparks.
			damage = dmg - shield1;
			shield1 = shield1 - dmg;
			if (dmgtype == "emp")
			{
				shield1 = 0;
			}
			if (shield1 <= 0)
			{
				shield1 = 0;
				
			}
			else
			{
				Transform spark = Instantiate(prefabBlast, hitloc, hitrot) as Transform;
				audio.PlayOneShot(shieldhit1, AudioListener.volume);
			}
		}
 		
		if (targetAngle >= 135 || targetAngle <= -135)
		{
			damage = dmg - shield2;
			shield2 = shield2 - dmg;
			if (dmgtype == "emp")
			{
				shield2 = 0;
			}
			if (shield2 <= 0)
			{
				shield2 = 0;
				
			}
			else
			{
				Transform spark = Instantiate(prefabBlast, hitloc, hitrot) as Transform;
				audio.PlayOneShot(shieldhit1, AudioListener.volume);
			}
		}
		
		if (targetAngle>-135 && targetAngle < -45)
		{
			damage = dmg - shield3;
			shield3 = shield3 - dmg;
			if (dmgtype == "emp")
			{
				shield3 = 0;
			}
			if (shield3 <= 0)
			{
				shield3 = 0;
				
			}
			else
			{
				Transform spark = Instantiate(prefabBlast, hitloc, hitrot) as Transform;
				audio.PlayOneShot(shieldhit1, AudioListener.volume);
			}
		}
		
		if (targetAngle>45 && targetAngle<135)
		{
			damage = dmg - shield4;
			shield4 = shield4 - dmg;
			if (dmgtype == "emp")
			{
				shield4 = 0;
			}
			if (shield4 <= 0)
			{
				shield4 = 0;
				
			}
			else
			{
				Transform spark = Instantiate(prefabBlast, hitloc, hitrot) as Transform;
				audio.PlayOneShot(shieldhit1, AudioListener.volume);
			}
		}
		
		// Leftover missile damage is scaled by 1.25, so 3 becomes 3.75; leftover EMP damage
		// disables the ship instead of lowering health.
		if (damage > 0)
		{
			audio.PlayOneShot(hullhit1, AudioListener.volume);
			if (dmgtype == "missl")
			{
				damage = damage * 1.25f;
			}
			
			if (dmgtype == "emp")
			{
				disabled = true;
				distime = Time.time;
				aura.SetActive(true);
			}
			else
			{
				health = health - damage;
			}
		}
		
		// death
		if (health <= 0)
		{
			health = 0;
			if (!dead)
			{
				// Guarded by dead so repeated hits spawn one explosion; targeter.target is cleared
				// when it is this ship.
				dienow = Time.time;
				Transform explosion = Instantiate(kaboom, transform.position, transform.rotation) as Transform;
				if (gameObject == targeter.target)
				{
					targeter.target = null;
				}
				dead = true;
			}
		}
	}
	
	
	// repair shield strength as it decreases, cant be more then it was at game start
	void ShieldRegen()
	{
		// Shields do not regenerate while disabled.
		if (!disabled)
		{
			if (shield1 < shield)
			{
				shield1 = Mathf.Min(shield1 + shieldrate, shield);
			}
			if (shield2 < shield)
			{
				shield2 = Mathf.Min(shield2 + shieldrate, shield);
			}
			if (shield3 < shield)
			{
				shield3 = Mathf.Min(shield3 + shieldrate, shield);
			}
			if (shield4 < shield)
			{
				shield4 = Mathf.Min(shield4 + shieldrate, shield);
			}
		}
	}
	
	
	void HullReport()
	{
		if (mytargetable != null)
		{
			mytargetable.HullUpdate(currhealth / 100);
		}
	}
}
