/*
 * Acts as the shared mission hub. Callers report ship births, deaths and escapes; these update the
 * enemy and friendly lists and are rebroadcast through static events that mission scripts
 * subscribe to. It also relays HUD messages and objectives to the gameplay GUI, tracks cinematic
 * mode and handles manual and cycled target selection. A mission ends by recording the result and
 * loading the post-mission scene after a delay. Awake gathers the GUI references before any Start
 * uses them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class missionControl_base : MonoBehaviour {
	public messageSmall_controller msmall;
	public GUI_Gameplay control;
	public UILabel objective;
	public int endWait;
	public List<GameObject> enemies;
	public List<GameObject> friendlies;
	public List<GameObject> targetPanels;
	public int targetindex;
	public GameObject player;
	public float lastcycle;
	public UISprite centerSprite;
	public bool CinematicMode;
	public CinematicControls cinecon;
	public GameObject[] wingmen;
	public GameObject target1;
	public GameObject target2;
	public GameObject garbage;
	public AudioClip bleep;
	public skycam skycamera;
	public GameObject playercam;

	/// <summary>
	/// These are static events, so a subscriber stays attached until it unsubscribes itself, as
	/// mission_fe00 does in OnDisable.
	/// </summary>
	public static event EvCineStart onCineStart;
	public static event EvCineEnd onCineEnd;
	public delegate void EvCineStart();
	public delegate void EvCineEnd(bool skipped);
	public static event EvShipDestroyed onShipDestroyed;
	public static event EvShipBorn onShipBorn;
	public static event EvShipEscaped onShipEscaped;
	public delegate void EvShipDestroyed(GameObject thisship,int faction, int groupnum, int type);
	public delegate void EvShipBorn(GameObject thisship, int faction, int groupnum, int type);
	public delegate void EvShipEscaped(GameObject thisship, int faction, int groupnum, int type);
	
	void Awake(){
		squadmate_screens = new string[2];
		skycamera = GameObject.Find("skycam").GetComponent<skycam>();
		control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
		msmall = control.mSmall;
		objective = control.objectives;
		centerSprite = control.centerSprite;
		if(timelabel_internal != null){
			timelabel_internal.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Faction 0 is kept in enemies and faction 1 in friendlies; any other faction value only
	/// raises the event. The list is updated before the event fires, so handlers see a count that
	/// already excludes this ship.
	/// </summary>
	public void ShipDestroyed(GameObject thisShip, int faction,int groupnum, int type){
		if (faction == 0){
			enemies.Remove(thisShip);
		}
		if (faction == 1){
			friendlies.Remove(thisShip);
		}
		
		if(onShipDestroyed != null){
			onShipDestroyed(thisShip,faction,groupnum,type);
		}
	}
	
	
	public void ShipBorn(GameObject thisShip, int faction, int groupnum,int type){
		if (faction == 0){
			enemies.Add(thisShip);
		}
		if (faction == 1){
			friendlies.Add(thisShip);
		}
		
		if(onShipBorn != null){
			onShipBorn(thisShip,faction,groupnum,type);
		}
	}
	
	public void ShipEscaped(GameObject thisShip, int faction, int groupnum,int type){
		if (faction == 0){
			enemies.Remove(thisShip);
		}
		if (faction == 1){
			friendlies.Remove(thisShip);
		}
		
		if(onShipEscaped != null){
			onShipEscaped(thisShip,faction,groupnum,type);
		}
	}
	
	public void endlevel(bool success, int timer){
		// Restores normal time scale so the scaled-time WaitForSeconds in WaitAndEnd elapses; at a
		// time scale of zero it would never finish.
		Time.timeScale = 1;
		endWait = timer;
		globalvariables.mission_success = success;
		globalvariables.mission_time = Time.timeSinceLevelLoad;
		if(success){
			UpdateMessageSmall("Mission Successful");
		}
		StartCoroutine(WaitAndEnd(endWait));
		
	}
	public void endlevel(bool success){
		Time.timeScale = 1;
		globalvariables.mission_success = success;
		globalvariables.mission_time = Time.timeSinceLevelLoad;
		// This overload waits a fixed 6 seconds. For the mission named surv00 it always shows the
		// destroyed message, whatever success is.
		if(globalvariables.lastmission == "surv00"){
			UpdateMessageSmall("Ship Destroyed");
		}else{
			if(success){
				UpdateMessageSmall("Mission Successful");
			}
		}
		StartCoroutine(WaitAndEnd(6));
		
	}
	
	
	IEnumerator WaitAndEnd(int seconds) {
		yield return new WaitForSeconds(seconds);
		Application.LoadLevel("post_mission");
	}
	
	public void UpdateMessageSmall(string mstring){
		msmall.updateMessage(mstring);
	}
	public void UpdateMessageSmall(string mstring, string screen){
		msmall.updateMessage(mstring,screen,CinematicMode);
	}
	public void UpdateMessageSmallAlert(string mstring){
		msmall.updateMessage(mstring);
		// The alert variants also play the bleep sound at the current global volume.
		audio.PlayOneShot(bleep,AudioListener.volume);
	}
	public void UpdateMessageSmallAlert(string mstring, string screen){
		msmall.updateMessage(mstring,screen,CinematicMode);
		audio.PlayOneShot(bleep,AudioListener.volume);
	}
	public void UpdateMessageSmallAlertLong(string mstring, string screen, float duration){
		msmall.updateMessageLong(mstring,screen, CinematicMode, duration);
		audio.PlayOneShot(bleep,AudioListener.volume);
	}
	public void UpdateObjectives(string ostring){
		objective.text = ostring;
	}
	
	public string[] squadmate_screens;
	
	// Use this for initialization
	void Start () {
		wingmen = new GameObject[2];
		endWait = 6;
		globalvariables.lastmission = Application.loadedLevelName;
		print(globalvariables.lastmission);
		player = GameObject.FindWithTag("Player");
		
		
		// Destroys the garbage object every 5 seconds after a 5-second delay; Update recreates it
		// on the next frame it is missing.
		InvokeRepeating("cleanGarbage",5,5);
		
	}
	
	// Update is called once per frame
	public UILabel timelabel_internal;
	void Update () {
		if (garbage == null){
			garbage = new GameObject("garbage");
		}
		
		if ((Input.GetButtonDown("JoyButton5")) || (Input.GetButtonDown("JoyButton9"))){
			targetLook();
		}
		
		if (Input.GetKeyDown("t")){
			targetLook();
		}
		// Keeps the cycling index inside the enemy list as ships are removed. The index drops back
		// to nearest-first once 2 seconds pass without a cycle.
		if (targetindex >= enemies.Count){
			targetindex = 0;
		}
		if (targetindex != 0) {
			if (Time.time >= (lastcycle + 2)){
				targetindex = 0;
			}
				
		}
		
	}
	
	
	/// <summary>
	/// Sorts enemies nearest-first by squared distance, which gives the same order as true
	/// distance, then targets the next one. Example: with the list sorted as A, B, C, index 0 and A
	/// already targeted, the index steps to 1, B is targeted and the index becomes 2. A call within
	/// 2 seconds targets C, and then Update wraps the index to 0.
	/// </summary>
	public void enemyCycleUp(){
		if(enemies.Count != 0){
			lastcycle = Time.time;
			if (enemies.Count >= 2){
				//sort enemy ships by distance to the player
				enemies.Sort(delegate(GameObject c1, GameObject c2) {
					return (player.transform.position - c1.transform.position).sqrMagnitude.CompareTo((player.transform.position - c2.transform.position).sqrMagnitude);
				});
			}
			if (enemies[targetindex] == targeter.target){
				targetindex += 1;
			}
			if (targetindex >= enemies.Count){
				targetindex = 0;
			}
			
			if (enemies[targetindex] != null){
				targeter.target = enemies[targetindex];
			}
			
			targetindex += 1;
		}
	}
	
	public void CineStart(){
		CinematicMode = true;
		if(onCineStart != null){
			onCineStart();
		}
	}
	public void CineEnd(bool skipped){
		CinematicMode = false;
		if(onCineEnd != null){
			onCineEnd(skipped);
		}
	}
	/// <summary>
	/// Picks the target panel closest to the center sprite and targets its Targetable only if that
	/// panel is under 0.3 units away; otherwise the current target stays.
	/// </summary>
	public void targetLook(){
		//find nearest target panel to center
		if (targetPanels.Count > 0){
			targetPanels.Sort(delegate(GameObject c1, GameObject c2) {
				
					return (centerSprite.transform.position - c1.transform.position).sqrMagnitude.CompareTo((centerSprite.transform.position - c2.transform.position).sqrMagnitude);
					
			});
		if (Vector3.Distance(centerSprite.transform.position, targetPanels[0].transform.position) < .3f){
			targeter.target = targetPanels[0].GetComponent<Targetable>().myTarget;
			}
		}
		
	}
	void cleanGarbage(){
		Destroy(garbage);
	}
	
	
}
