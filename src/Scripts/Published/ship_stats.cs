/*
 * Tracks a ship's hull, four directional shields, damage effects and death. Awake picks the layer
 * of friendly shots, builds a pool of hit effects and fills the shields; Start registers the ship
 * with mission control, creates its target panel and schedules distance checks and shield
 * regeneration. HandleHit maps a projectile's tag to a damage value, and TakeDamage picks the
 * shield sector from the hit's bearing, drains it and passes any overflow to the hull. Update
 * turns the health percentage into damage textures, particle effects and hull reports, and
 * destroys the ship after death.
 */
using UnityEngine;

public class ship_stats : MonoBehaviour {

	/// <summary>
	/// Set by EMP overflow and cleared eight seconds later in Update; while set, shields do not
	/// regenerate.
	/// </summary>
	[SerializeField]
	public bool disabled;
	public float distime;
	public float health = 100f;
	public float shield = 50f;
	public float shieldrate = 4f;
	public bool dead;
	public float dienow;
	public bool unevenShield;
	/// <summary>
	/// Must hold at least four values when unevenShield is set, one per sector.
	/// </summary>
	public float[] shieldArray;
	public float fullspeed;
	public float turnspeed;
	private float fullhealth;
	
	/// <summary>
	/// Sectors by bearing of the hit: shield1 front (-45 to 45), shield2 rear, shield3 left (-135
	/// to -45), shield4 right (45 to 135).
	/// </summary>
	public float shield1;
	public float shield2;
	public float shield3;
	public float shield4;
	
	public int hitPool = 5;
	public float checkfreq = 0.5f;
	
	
	
	
	public Transform target;
	public float targetAngle;
	public Transform myboom;
	public Transform boom;
	public Transform prefabBlast;
	public AudioClip shieldhit1;
	public AudioClip hullhit1;
	public GameObject[] particles;
	public GameObject aura;
	public bool warping;
	public GameObject warppoint;
	
	public missionControl_base mcontrol;
	
	public int shiptype;
	public int faction;
	public int mygroup;
	
	/// <summary>
	/// Health percentages from this frame and the one before; Update compares them to spot a
	/// change.
	/// </summary>
	public float prevhealth;
	public float currhealth;
	
	
	private float damage;
	
	public Rect targetarea;
	
	public Transform[] myHits;
	
	public GameObject targetpanel;
	public GameObject mytargetpanel;
	public Targetable mytargetable;
	public string myName;
	public bool objective;
	
	public GameObject playercam;
	public float distance;
	
	public dmgtexture[] dmgtextures;
	public int partThreshhold;
	public int currentDamage;
	
	public bool recentlyHit;
	public float lastHit;
	
	/// <summary>
	/// Layer of this faction's own shots; hits from that layer do no damage.
	/// </summary>
	public int factionlayer;
	
	void Awake(){
		switch (faction){
			case 0:
				factionlayer = 11;
				break;
			case 1:
				factionlayer = 10;
				break;
		}
		// With three particle objects this gives 100 / 4 = 25, so one more system starts for every
		// 25 percent of health lost; with none it is 100.
		partThreshhold = 100 / (particles.Length + 1);
		myHits = new Transform[hitPool]; 
		for (int i = 0; i < hitPool; i++){
			myHits[i] =  Instantiate(prefabBlast, Vector3.zero, Quaternion.identity) as Transform;	
			myHits[i].parent = this.transform;
			myHits[i].gameObject.SetActive(false);
		}
		
	
		// mcontrol stays null when that object lacks the component, and later uses check for that.
		if (GameObject.Find ("mission_setup").GetComponent<missionControl_base>() != null){
			 mcontrol = GameObject.Find ("mission_setup").GetComponent<missionControl_base>();
		}
		
		// The explosion stays hidden until death, when TakeDamage detaches and shows it.
		myboom.gameObject.SetActive(false);
		
		if (!unevenShield)
		{
			shield1 = shield;
			shield2 = shield;
			shield3 = shield;
			shield4 = shield;
		}
		else
		{
			shield1 = shieldArray[0];
			shield2 = shieldArray[1];
			shield3 = shieldArray[2];
			shield4 = shieldArray[3];
		}
		
		// Captured after the inspector values load; the percentage in Update and setHealth both
		// scale by it.
		fullhealth = health;
	}
	
	
	void Start () {
		// A random interval spreads the distance checks of many ships across different frames.
		checkfreq = Random.Range(0.5f, 0.7f);
		InvokeRepeating("checkDistance", 0f, checkfreq);
		if (mcontrol != null){
			playercam = mcontrol.playercam;
			mcontrol.ShipBorn (gameObject, faction, mygroup, shiptype);
		}
		InvokeRepeating ("ShieldRegen", 4f, 4f);
		mytargetpanel = Instantiate(targetpanel) as GameObject;
		mytargetable = mytargetpanel.GetComponent<Targetable>();
		mytargetable.myTarget = this.gameObject;
		mytargetable.myFaction = faction;
			
		// An empty name keeps whatever name the Targetable already has.
		if (myName != null && myName != string.Empty){
			mytargetable.myName = myName;
		}
		
		HullReport();
		
	}
	
	// Update is called once per frame
	void Update () {
		// A hit counts as recent for 20 seconds after the last one.
		if (recentlyHit && Time.time >= lastHit + 20f){
			recentlyHit = false;
		}
		if (dead){
			// dienow is the time of death, so destruction comes on the next frame; Destroy takes
			// effect at the end of the frame, so ShipDestroyed still gets a live object.
			if (Time.time > dienow){
				globalvariables.mission_killcount++;
				Destroy(this.gameObject);
				if (mcontrol != null){
					mcontrol.ShipDestroyed(gameObject, faction, mygroup, shiptype);
				}
			}
		}
		
		if (disabled){
			if (Time.time >= distime + 8f){
				disabled = false;
				aura.SetActive(false);
			}
		}
		
		// currhealth is refreshed at the end of Update, so a change in health is picked up on the
		// following frame.
		if (prevhealth != currhealth){
			if (currhealth >= 66){
				foreach (dmgtexture _d in dmgtextures){
					_d.thisObject.renderer.material.mainTexture = _d.baseTexture;
				}
			}
			if (currhealth < 66 && currhealth >= 33){
				foreach (dmgtexture _d in dmgtextures){
					_d.thisObject.renderer.material.mainTexture = _d.dmg1;
				}
			}
			if (currhealth < 33){
				foreach (dmgtexture _d in dmgtextures){
					_d.thisObject.renderer.material.mainTexture = _d.dmg2;
				}
			}
			

			
			// The int cast applies before the division; at 40 percent health with a threshold of
			// 25, 60 / 25 gives 2, so the first two particle systems play.
			currentDamage = (int)(100-currhealth) / partThreshhold;
			if (currentDamage > 0){
				for (int i = 0; i < currentDamage; i++){
					if (i < particles.Length){
						particles[i].particleSystem.Play();
					}
				}
			}
			
			HullReport();
		}
		prevhealth = currhealth;
		currhealth = (health / fullhealth) * 100f;
	
	}
	
	void OnTriggerEnter(Collider collision){
			// Reaching the warp point ends warping and moves the ship to layer 8.
			if (warping && collision.gameObject == warppoint){
				warping = false;	
				gameObject.layer = 8;
			}
	}
	public void HandleHit(Collider collision){
		
		Vector3 hitloc = collision.transform.position;
		Quaternion hitrot = collision.transform.rotation;
		
		// Shots from the own faction do nothing, and anything on layer 12 is skipped entirely,
		// neither damaging nor being deactivated.
		if (collision.gameObject.layer == factionlayer){
			damage = 0;	
		}
		else if (collision.gameObject.layer != 12){
			damage = 0;
			// An unknown tag keeps damage at 0, yet TakeDamage still runs and shows a hit effect
			// without changing any shield.
			if (collision.tag == "srg"){
				damage = 1.2f;
			}
			if (collision.tag == "isrg"){
				damage = 2f;
			}
			if (collision.tag == "hrg"){
				damage = 5f;
			}
			if (collision.tag == "osrg"){
				damage = 1.6f;
			}
			if (collision.tag == "missl"){
				damage = 7;
			}
			if (collision.tag == "ibomb"){
				damage = 22;
			}
			if (collision.tag == "torpedo"){
				damage = 55;
			}
			
			
			if (collision.tag == "mine"){
				damage = 55;
				// A mine also spawns an explosion at the point of impact.
				Object _mine = Instantiate(boom, hitloc, hitrot);
			}
			
			if (collision.tag == "emp"){
				damage = 30;	
			}
		
			if (collision.gameObject.layer == factionlayer){
				damage = 0;	
			}
			
			TakeDamage (damage, hitloc, hitrot, collision.tag);
			
			// Projectiles are switched off so a pool can reuse them; layers 20 and 21 are the AI
			// sensor triggers, and they stay active along with layer 17.
			if (collision.gameObject.layer != 17 && collision.gameObject.layer != 20 && collision.gameObject.layer != 21){
				
				collision.gameObject.SetActive(false);
				
			}
		}
	}
	
	public void TakeDamage(float dmg, Vector3 hitloc, Quaternion hitrot, string dmgtype){
		recentlyHit = true;
		lastHit = Time.time;
		bool Hitshld;
		float dmglanded = 0;
		Vector3 hitPos = transform.InverseTransformPoint(hitloc);
		targetAngle = Mathf.Atan2( hitPos.x, hitPos.z ) * Mathf.Rad2Deg;
		
		// Front and rear take the boundary angles (exactly 45 goes to front only), so each bearing
		// falls in exactly one sector.
		if (targetAngle >= (-45) && targetAngle <= (45)){
           // Overflow past the shield; with shield1 at 3 and dmg 5 the hull takes 2 and the shield
           // drops to 0, while a negative value means the shield absorbed everything.
           dmglanded = dmg - shield1;
			shield1 = shield1 - dmg;
			// An EMP empties the sector whatever its damage value.
			if (dmgtype == "emp"){
				shield1 = 0f;
			}
			if (shield1 <= 0){
				shield1 = 0;
				Hitshld = false;
			}
			else {
				Hitshld = true;
			}
			
			// Hit effects and sound appear only within 60 units of the player camera, as measured
			// by checkDistance.
			if (distance < 60f){
				int _chosenhit = -1;
				for (int i = 0; i < hitPool; i++){
					if (myHits[i].gameObject.activeSelf == false){
						_chosenhit = i;
						break;
					}
				}
				if (_chosenhit >= 0){
					myHits[_chosenhit].gameObject.SetActive(true);
					myHits[_chosenhit].position = hitloc;
					myHits[_chosenhit].rotation = hitrot;	
					shortlife _insthit = myHits[_chosenhit].GetComponent<shortlife>();
					_insthit.enableTime = Time.time;
					// Tells the effect whether the shield held after this hit.
					_insthit.shieldOrHull(Hitshld);
				}
				audio.PlayOneShot(shieldhit1, AudioListener.volume);
			}
			
        }
		if (targetAngle >= (135) || targetAngle <= (-135)){
           dmglanded = dmg - shield2;
			shield2 = shield2 - dmg;
			if (dmgtype == "emp"){
				shield2 = 0f;
			}
			if (shield2 <= 0){
				shield2 = 0;
				Hitshld = false;
			}
			else {
				Hitshld = true;
			}
			
			if (distance < 60f){
				int _chosenhit = -1;
				for (int i = 0; i < hitPool; i++){
					if (myHits[i].gameObject.activeSelf == false){
						_chosenhit = i;
						break;
					}
				}
				if (_chosenhit >= 0){
					myHits[_chosenhit].gameObject.SetActive(true);
					myHits[_chosenhit].position = hitloc;
					myHits[_chosenhit].rotation = hitrot;
					shortlife _insthit = myHits[_chosenhit].GetComponent<shortlife>();
					_insthit.enableTime = Time.time;
					_insthit.shieldOrHull(Hitshld);
				}
				audio.PlayOneShot(shieldhit1, AudioListener.volume);
			}
			
        }
		if (targetAngle > (-135) && targetAngle < (-45)){
           dmglanded = dmg - shield3;	
		   shield3 = shield3 - dmg;
		   if (dmgtype == "emp"){
				shield3 = 0f;
			}
		   if (shield3 <= 0){
				shield3 = 0;
				Hitshld = false;
			}
			else {
				Hitshld = true;
			}
		   if (distance < 60f){
				int _chosenhit = -1;
				for (int i = 0; i < hitPool; i++){
					if (myHits[i].gameObject.activeSelf == false){
						_chosenhit = i;
						break;
					}
				}
				if (_chosenhit >= 0){
					myHits[_chosenhit].gameObject.SetActive(true);
					myHits[_chosenhit].position = hitloc;
					myHits[_chosenhit].rotation = hitrot;
					shortlife _insthit = myHits[_chosenhit].GetComponent<shortlife>();
					_insthit.enableTime = Time.time;
					_insthit.shieldOrHull(Hitshld);
				}
				audio.PlayOneShot(shieldhit1, AudioListener.volume);
			}
        }
		if (targetAngle > (45) && targetAngle < (135)){
			dmglanded = dmg - shield4;
			shield4 = shield4 - dmg;
			if (dmgtype == "emp"){
				shield4 = 0f;
			}
		   	if (shield4 <= 0){
				shield4 = 0;
				Hitshld = false;
			}
			else {
				Hitshld = true;
			}
			if (distance < 60f){
				int _chosenhit = -1;
				for (int i = 0; i < hitPool; i++){
					if (myHits[i].gameObject.activeSelf == false){
						_chosenhit = i;
						break;
					}
				}
				if (_chosenhit >= 0){
					myHits[_chosenhit].gameObject.SetActive(true);
					myHits[_chosenhit].position = hitloc;
					myHits[_chosenhit].rotation = hitrot;
					shortlife _insthit = myHits[_chosenhit].GetComponent<shortlife>();
					_insthit.enableTime = Time.time;
					_insthit.shieldOrHull(Hitshld);
				}
				audio.PlayOneShot(shieldhit1, AudioListener.volume);
			}
			
        }
		
		// Missile overflow is multiplied by 1.25, so a 7-point missile against a shield of 3 takes
		// 5 from the hull; EMP overflow disables the ship instead of harming the hull.
		if (dmglanded > 0){
			audio.PlayOneShot(hullhit1, AudioListener.volume);
			
			if (dmgtype == "missl"){
				dmglanded = dmglanded * 1.25f;	
			}
			if (dmgtype == "emp"){
				disabled = true;
				distime = Time.time;
				aura.SetActive(true);
			}
			else {
				health = health - dmglanded;
			}
		}
		
		if (health <= 0){
			health = 0;
			// The dead flag keeps death handling to a single run; myboom is detached so it
			// survives when this object is destroyed.
			if (dead == false){
				dienow = Time.time;
				myboom.parent = null;
				myboom.gameObject.SetActive(true);
				// Clears the static target on targeter when it points at this ship.
				if (gameObject == targeter.target) {
					targeter.target = null;
				}
				dead = true;
			}
		}
	}
	
	void ShieldRegen(){
		// Every four seconds each sector gains shieldrate, capped at its maximum, unless the ship
		// is disabled.
		if (disabled == false){
			if (!unevenShield)
			{
				if (shield1 < shield){
					shield1 = Mathf.Min(shield1 + shieldrate, shield);
				}
				if (shield2 < shield){
					shield2 = Mathf.Min(shield2 + shieldrate, shield);
				}
				if (shield3 < shield){
					shield3 = Mathf.Min(shield3 + shieldrate, shield);
				}
				if (shield4 < shield){
					shield4 = Mathf.Min(shield4 + shieldrate, shield);
				}
			}
			else
			{
				if (shield1 < shieldArray[0]){
					shield1 = Mathf.Min(shield1 + shieldrate, shieldArray[0]);
				}
				if (shield2 < shieldArray[1]){
					shield2 = Mathf.Min(shield2 + shieldrate, shieldArray[1]);
				}
				if (shield3 < shieldArray[2]){
					shield3 = Mathf.Min(shield3 + shieldrate, shieldArray[2]);
				}
				if (shield4 < shieldArray[3]){
					shield4 = Mathf.Min(shield4 + shieldrate, shieldArray[3]);
				}
			}
		}
	}
	
	void HullReport(){
		if (mytargetable != null){
			// Passes health as a fraction from 0 to 1.
			mytargetable.HullUpdate((currhealth/100.0f));
		}
	}
	
	void checkDistance(){
		if (playercam != null){
			// distance keeps its last value, 0 at first, while playercam is null, so effects still
			// play.
			distance = Vector3.Distance(transform.position, playercam.transform.position);
		}
	}
	
	public void setHealth(float healthPercent){
		// fullhealth is set in Awake, so call this after Awake; 50 percent of a 200 hull gives
		// 100.
		health = (healthPercent / 100f) * fullhealth;
	}
}
