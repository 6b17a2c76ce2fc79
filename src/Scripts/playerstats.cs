/*
 * Keeps the player ship's hull and four directional shield sectors. Start builds a pool of hit
 * effects, fills the sectors from one shared value or a per-sector array, and schedules Regen to
 * top them up every four seconds. HandleHit turns a projectile's tag into damage, picks a sector
 * from the hit angle and passes any excess on to the hull, ending the mission at zero. Update
 * turns the hull into a percentage for the GUI and swaps decals and particles as it drops.
 */
using UnityEngine;

public class playerstats : MonoBehaviour {
	
	public GUI_Gameplay control;
	public float health = 200f;
	public bool overshield;
	public float shieldrate = 4f;
	public float sizeset;
	public float shield, shield1, shield2, shield3, shield4;
	public bool unevenShield;
	public float[] shieldArray;
	public float missileRate = 1f;
	public float targetAngle;
	private float fullhealth, clength;
	public bool dead;
	public float dienow;
	public Transform kaboom, shipdestroyed, prefabBlast;
	public AudioClip shieldhit1, hullhit1;
	private float damage;
	public float turnspeed;
    public float boostregen = 10;
    public float maxboost;
    public static float boostlevel;
    public static float equipratio;
    public float prevhealth; public float currhealth = 100;
    public GameObject thisship;	
	public GameObject aura;
	public GameObject[] particles;
	public int hitPool = 5;
	public float batteryOn, batteryMax,batteryLevel, overcharge, shieldboost;
	
	public GameObject[] emplacements;
	public dmgtexture[] dmgtextures;
	public missionControl_base mcontrol;
	
	public Transform[] myHits;
	public int partThreshhold;
	public int currentDamage;
	
	public int myShipIndex;
	public string shipDisplay;
	
	public Material myMaterial;
	public Material myDestroyedMaterial;
	

        public string[] eqOverride;

    public static float size = 0.75f;
	// Use this for initialization
	void Start () {	
		globalvariables GV = GameObject.FindGameObjectWithTag("globalsettings").GetComponent<globalvariables>();
		myDestroyedMaterial.mainTexture = myMaterial.mainTexture;
		Resources.UnloadUnusedAssets();
		// Integer split of 100 percent into bands, one per particle system plus one. Example: 4
		// systems gives 100/5 = 20, so each further 20 points of lost hull starts one more system.
		partThreshhold = 100/(particles.Length+1);
		
		// The pooled effects start inactive and parented to the ship; HandleHit takes an inactive
		// one and shortlife deactivates it again.
		myHits = new Transform[hitPool];
		for(int i = 0; i<hitPool; i++){
			myHits[i] = Instantiate(prefabBlast,Vector3.zero,Quaternion.identity) as Transform;
			myHits[i].parent = transform;
			myHits[i].gameObject.SetActive(false);
		}
		shipdestroyed.gameObject.SetActive(false);
		
		batteryMax = 100f;
		batteryLevel = batteryMax;
		
		shieldboost = 1;
		
		control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
		
		mcontrol = GameObject.Find("mission_setup").GetComponent<missionControl_base>();
		clength = (Screen.height/10f);
		
		overshield = false;
		if(mcontrol!=null){
		mcontrol.ShipBorn(gameObject,1,0,0);}
		
		
		InvokeRepeating("Regen",4,4);
		
		fullhealth = health;
		prevhealth = health;
		currhealth = 100;
		
		size = sizeset;
		control.DoZoom();
		
		// When unevenShield is set, shieldArray needs at least four entries; Regen uses the same
		// values as each sector's cap.
		if(!unevenShield){
			shield1 = shield; shield2 = shield; shield3 = shield; shield4 = shield;
		}
		else{
			shield1 = shieldArray[0]; shield2 = shieldArray[1]; shield3 = shieldArray[2]; shield4 = shieldArray[3];
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// Example: 120 of 200 gives 60; the GUI reads it through healthratio, and the decal and
		// particle work below runs only when the percentage changed.
		currhealth = (health/fullhealth)*100;
		control.healthratio = currhealth;	
		if(prevhealth != currhealth){
			// The three ranges, 66 and up, 33 to under 66, and under 33, do not overlap, so every
			// listed object gets exactly one decal per change.
			if(currhealth >= 66f){
				foreach(dmgtexture currdecal in dmgtextures){
					currdecal.thisObject.renderer.material.SetTexture("_DecalTex",currdecal.baseTexture);
				}
			}
			if(currhealth < 66f && currhealth >= 33f){
				foreach(dmgtexture currdecal in dmgtextures){
					currdecal.thisObject.renderer.material.SetTexture("_DecalTex",currdecal.dmg1);
				}
			}
			if(currhealth < 33f){
				foreach(dmgtexture currdecal in dmgtextures){
					currdecal.thisObject.renderer.material.SetTexture("_DecalTex",currdecal.dmg2);
				}
			}
			
			
			// Example with partThreshhold 20: at 45 percent, (int)55 / 20 = 2, so the first two
			// systems play; the i < particles.Length check keeps zero hull (5 bands) inside the
			// array.
			currentDamage = ((int)(100-currhealth))/partThreshhold;
			if(currentDamage > 0){
				for(int i = 0; i<currentDamage; i++){
					if(i < particles.Length){
						particles[i].particleSystem.Play();}
				}
			}
			
		}
		
		prevhealth = currhealth;
	}
	
	/// <summary>
	/// Spawns the aura prefab on the ship with the passed texture and clip, parented so it follows;
	/// the clip is assigned but not played here.
	/// </summary>
	public GameObject createAura(AudioClip myAudio, Texture2D matTexture){
		GameObject thisAura = Instantiate(aura, transform.position,transform.rotation) as GameObject;
		thisAura.renderer.material.mainTexture = matTexture;
		thisAura.audio.clip = myAudio;
		thisAura.transform.parent = transform;
		return thisAura;
	}
	
	  public void HandleHit(Collider collision){
	  bool shieldUp;
    Vector3 hitposition = collision.transform.position;
    Quaternion hitrotation = collision.transform.rotation;

     	if(collision.tag == "isrg"){
       		damage = 2.0f;
      	}
        if(collision.tag == "hrg"){
            damage = 5.0f;
        }
        if(collision.tag == "ibomb"){
            damage = 22.0f;
        }
		if(collision.tag == "torpedo"){
            damage = 50.0f;
        }   
		if(collision.tag == "mine"){
            damage = 55.0f;
			Instantiate(kaboom, hitposition, hitrotation);
			
        }  
		
		// With damage at zero the sectors keep their value and dcheck stays at or below zero, so
		// the hull is untouched.
		if(mcontrol.CinematicMode){
			damage = 0;
		}
      // dcheck is the damage left after the struck sector; with overshield on, only an effect and
      // the shield sound play and it stays 0.
      float dcheck =0f;
      	if(collision.gameObject.layer == 11 || collision.tag == "mine"){
	   collision.gameObject.SetActive(false);
		 Vector3 relativePoint = transform.InverseTransformPoint(hitposition);
        // Hit angle in the ship's own frame: 0 is straight ahead (+z), 90 to the right (+x), ±180
        // behind. Example: local (1,0,1) gives 45, which counts as front.
        targetAngle = Mathf.Atan2(relativePoint.x, relativePoint.z) * Mathf.Rad2Deg;

         if (overshield == true){
            Transform effect = Instantiate(prefabBlast, hitposition, hitrotation) as Transform;
            effect.parent = transform;
          
			audio.PlayOneShot(shieldhit1,AudioListener.volume);
          }
          else
          {
            // Front -45..45 is shield1, 135 and beyond either way is shield2, left between -135
            // and -45 is shield3, right between 45 and 135 is shield4; the mix of inclusive and
            // exclusive bounds gives every angle one sector.
            if ( (targetAngle >= -45) && (targetAngle <= 45) )
            {
               // Example: shield1 10 and damage 22 give dcheck 12; the sector drops to -12, is
               // clamped to 0, and 12 goes to the hull. A stronger shield makes dcheck negative
               // and spares the hull.
               dcheck = damage - shield1;
               shield1 = shield1 - (damage);
              if (shield1 <= 0)
              {
                 shield1 = 0;
				 shieldUp = false;
               }
			   else{shieldUp = true;}
			   
			   // First inactive pooled effect, or -1 when all are busy and the hit shows none;
			   // shieldUp picks its shield or hull look.
			   int shortid = -1;
				for(var i =0; i < hitPool; i++){
					if(!myHits[i].gameObject.activeSelf){
						shortid = i;
						break;
					}
				}
				if(shortid >= 0){
					myHits[shortid].gameObject.SetActive(true);
					myHits[shortid].position = hitposition;
					myHits[shortid].rotation = hitrotation;
					shortlife effecttimer = myHits[shortid].GetComponent<shortlife>();
					effecttimer.enableTime = Time.time;
					effecttimer.shieldOrHull(shieldUp);
				}
			   
			   audio.PlayOneShot(shieldhit1,AudioListener.volume);
             }
            if ( (targetAngle >= 135) || (targetAngle <= -135) )
             {
               dcheck = damage - shield2;
               shield2 = shield2 - (damage);
               if (shield2 <= 0)
                {
                  shield2 = 0;
                  shieldUp = false;
                }
				else{shieldUp = true;}
				int shortid = -1;
				for(var i =0; i < hitPool; i++){
					if(!myHits[i].gameObject.activeSelf){
						shortid = i;
						break;
					}
				}
				if(shortid >= 0){
					myHits[shortid].gameObject.SetActive(true);
					myHits[shortid].position = hitposition;
					myHits[shortid].rotation = hitrotation;
					shortlife effecttimer = myHits[shortid].GetComponent<shortlife>();
					effecttimer.enableTime = Time.time;
					effecttimer.shieldOrHull(shieldUp);
				}
				
				audio.PlayOneShot(shieldhit1,AudioListener.volume);
              }
         
          
             if ( (targetAngle > -135) && (targetAngle < -45) )
              {
               dcheck = damage - shield3;
               shield3 = shield3 - damage;
                if (shield3 <= 0){
                  shield3 = 0;
                  shieldUp = false;
                }
				else{shieldUp = true;}
				int shortid = -1;
				for(var i =0; i < hitPool; i++){
					if(!myHits[i].gameObject.activeSelf){
						shortid = i;
						break;
					}
				}
				if(shortid >= 0){
					myHits[shortid].gameObject.SetActive(true);
					myHits[shortid].position = hitposition;
					myHits[shortid].rotation = hitrotation;
					shortlife effecttimer = myHits[shortid].GetComponent<shortlife>();
					effecttimer.enableTime = Time.time;
					effecttimer.shieldOrHull(shieldUp);
				}
				
				audio.PlayOneShot(shieldhit1,AudioListener.volume);
              }
          
            
            if ( (targetAngle > 45) && (targetAngle < 135) )
            {
               dcheck = damage - shield4;
               shield4 = shield4 -damage;
                if (shield4 <= 0)
                {
                  shield4=0;
                  shieldUp = false;
                }
				else{shieldUp = true;}
				
				int shortid = -1;
				for(var i =0; i < hitPool; i++){
					if(!myHits[i].gameObject.activeSelf){
						shortid = i;
						break;
					}
				}
				if(shortid >= 0){
					myHits[shortid].gameObject.SetActive(true);
					myHits[shortid].position = hitposition;
					myHits[shortid].rotation = hitrotation;
					shortlife effecttimer = myHits[shortid].GetComponent<shortlife>();
					effecttimer.enableTime = Time.time;
					effecttimer.shieldOrHull(shieldUp);
				}
				audio.PlayOneShot(shieldhit1,AudioListener.volume);
            }
          }
         if(dcheck > 0){
        audio.PlayOneShot(hullhit1,AudioListener.volume);
        health = health - dcheck;
         }
        // The dead flag lets the death sequence run once even if more hits arrive; Destroy takes
        // effect at the end of the frame, so the calls after it still run.
        if (health <= 0){
        health = 0;
			if(!dead){
			dienow= Time.time + 0.3f;
			// Unparented first so the wreck stays in the scene when the ship and its children are
			// destroyed.
			shipdestroyed.parent = null;
			shipdestroyed.gameObject.SetActive(true);
			targeter.target = null;
					Destroy(gameObject);
					if(mcontrol!=null){
					mcontrol.ShipDestroyed(gameObject,1,0,0);}
					control.playerdead = true;
					if(globalvariables.lastmission == "surv00"){
					mcontrol.endlevel(true);}
					else{
					mcontrol.endlevel(false);}
					dead = true;
			}
        }   	
       }
  }
	/// <summary>
	/// Called every four seconds by InvokeRepeating; each sector below its cap gains shieldrate *
	/// shieldboost, clamped to the cap. Example: rate 4, boost 1, sector at 98 of 100 gives
	/// Min(102, 100) = 100.
	/// </summary>
	private void Regen()
	{
		if(!unevenShield){
		if (shield1 < shield){
			shield1 = Mathf.Min(shield1 + (shieldrate*shieldboost), shield);}
		if (shield2 < shield){
			shield2 = Mathf.Min(shield2 + (shieldrate*shieldboost), shield);}
		if(shield3 < shield){
			shield3 = Mathf.Min(shield3 + (shieldrate*shieldboost), shield);}
		if(shield4 < shield){
			shield4 = Mathf.Min(shield4 + (shieldrate*shieldboost), shield);}
		}
		else{
			if (shield1 < shieldArray[0]){
			shield1 = Mathf.Min(shield1 + (shieldrate*shieldboost), shieldArray[0]);}
		if (shield2 < shieldArray[1]){
			shield2 = Mathf.Min(shield2 + (shieldrate*shieldboost), shieldArray[1]);}
		if (shield3 < shieldArray[2]){
			shield3 = Mathf.Min(shield3 + (shieldrate*shieldboost), shieldArray[2]);}
		if(shield4 < shieldArray[3]){
			shield4 = Mathf.Min(shield4 + (shieldrate*shieldboost), shieldArray[3]);}
		}
	} 
}
