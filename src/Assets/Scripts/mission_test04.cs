/*
 * Scripts a station-defence mission as a chain of timed stages, keyed by eventctr and advanced one
 * step at a time in Update. Early stages count from missionStart: radio lines, then the freighter
 * is set to navigate, then two attack waves. When the freighter escapes, onShipEscaped stamps
 * freighterTime and sets eventctr to 8. Later waves then count from that time. onShipBorn aims
 * newly spawned faction 0 groups at the freighter or the station. onShipDestroyed fails the level
 * if the freighter or the station dies.
 */
using UnityEngine;

public class mission_test04 : MonoBehaviour
{

    /// <summary>
    /// Stage index. Each Update block fires only at its own value and then increments it, so every
    /// stage runs once and in order. The exception is the jump to 8 from onShipEscaped.
    /// </summary>
    public int eventctr = 0;
    public missionControl_base mcontrol;
    public ship_stats damagedship;
    public ship_stats damagedraider;
    public GameObject freighter;
    public GameObject freighterNav;
    public GameObject station;

    public float missionStart;
	/// <summary>
	/// The large default keeps the freighter-relative stages (freighterTime + 10 and later) from
	/// firing until an escape stamps a real time. endTime plays the same role for the closing
	/// lines.
	/// </summary>
	public float freighterTime = 1000;
	public float endTime = 9000;
    public bool freighterscaped = false;
    //stuff for doing the objectives thing
    public string ostring;
    public ship_warpspawn[] spawnGroup1;
    public ship_warpspawn[] spawnGroup2;
    public ship_warpspawn[] spawnGroup3;
    public ship_warpspawn[] spawnGroup4;
    public ship_warpspawn[] spawnGroup5;
    public ship_warpspawn[] spawnGroup6;
    public ship_warpspawn[] spawnGroup7;

    public UISlider stationHealth;

    void Awake()
    {
        mcontrol = GetComponent<missionControl_base>();
        // Cinematics start in Awake and again in Start.
        mcontrol.CinematicMode = true;
        mcontrol.cinecon.StartCinematics();
    }

    // Use this for initialization
    void Start()
    {
        // Subscribed in Start, not Awake, so ship born events raised before Start do not reach
        // onShipBorn. OnDisable removes all three handlers.
        missionControl_base.onShipDestroyed += onShipDestroyed;
        missionControl_base.onShipBorn += onShipBorn;
        missionControl_base.onShipEscaped += onShipEscaped;

        mcontrol.squadmate_screens[0] = "screen_captain";

        mcontrol.cinecon.StartCinematics();

        // Sets the two friendly ships' health before the mission begins.
        damagedship.setHealth(65);
        damagedraider.setHealth(50);
        missionStart = Time.time;


        ostring = "Defend the station at all costs.";
        mcontrol.UpdateObjectives(ostring);
        globalvariables.mission_notes = "BONUS - SUCCESS\nThe UTS Vigilant survived the battle!";

    }

    /// <summary>
    /// Routes spawned enemies by group: group 3 assaults the freighter, group 4 assaults the
    /// station, and group 5 rams the station in kamikaze mode. Other groups keep their own AI.
    /// </summary>
    void onShipBorn(GameObject thisShip, int faction, int groupnum, int type)
    {
        if (faction == 0)
        {
            if (groupnum == 3)
            {
                thisShip.GetComponent<ship_AI>().missionTarget = freighter;
                thisShip.GetComponent<ship_AI>().currentAI = ship_AI.AIMode.assault;
            }

            if (groupnum == 4)
            {
                thisShip.GetComponent<ship_AI>().missionTarget = station;
                thisShip.GetComponent<ship_AI>().currentAI = ship_AI.AIMode.assault;
            }
            if (groupnum == 5)
            {
                thisShip.GetComponent<ship_AI>().missionTarget = station;
                thisShip.GetComponent<ship_AI>().currentAI = ship_AI.AIMode.kamikaze;
            }

        }

    }

    void onShipDestroyed(GameObject thisShip, int faction, int groupnum, int type)
    {

        // The freighter or station checks are independent, so one event can trigger more than one
        // of these branches.
        if (thisShip == freighter)
        {
            string mString = "The freighter was destroyed. My God, all those people...";
            mcontrol.UpdateMessageSmallAlertLong(mString, "screen_admin", 5);
            mcontrol.endlevel(false, 6);
        }

        // The null check lets this run after the damaged ship's object has been destroyed. Losing
        // it changes only the bonus note, not the mission result.
        if (damagedship != null && thisShip == damagedship.gameObject)
        {
            string mString = "Damn, the Vigilant has been destroyed!";
            mcontrol.UpdateMessageSmallAlertLong(mString, "screen_xo", 5);
			globalvariables.mission_notes = "BONUS - FAILED\nThe UTS Vigilant was destroyed.";
        }

        if (faction == 0)
        {
            globalvariables.mission_killcounts[type]++;
        }

        if (thisShip == station)
        {
            string mString = "They... they took out the station. Sir, command is giving the order to withdraw.";
            mcontrol.UpdateMessageSmallAlertLong(mString, "screen_xo", 5);
            mcontrol.endlevel(false, 6);
        }
    }

    void onShipEscaped(GameObject thisShip, int faction, int groupnum, int type)
    {

        if (thisShip == freighter)
        {
            string mString = "The freighter is away! Thank you, captain.";
            mcontrol.UpdateMessageSmallAlertLong(mString, "screen_admin", 5);
			ostring="Defend the station at all costs.\nEscort the evacuation freighter to Nav A(complete),";
            mcontrol.UpdateObjectives(ostring);

            // Jumps straight to stage 8 from any earlier value. If the freighter escapes before
            // the 70 s or 90 s waves, those waves are skipped. Stage 9 then follows 10 s after the
            // escape.
            freighterTime = Time.time;
            eventctr=8;
        }
    }

    void OnDisable()
    {
        missionControl_base.onShipEscaped -= onShipEscaped;
        missionControl_base.onShipDestroyed -= onShipDestroyed;
        missionControl_base.onShipBorn -= onShipBorn;
    }

    /// <summary>
    /// Calls Spawn on each entry of the given array, in order.
    /// </summary>
    void spawnGroup(ship_warpspawn[] spwnGrp)
    {
        
            foreach (ship_warpspawn spwn in spwnGrp)
            {
                spwn.Spawn();
            }
        
    }
    void Update()
    {

        if (station != null && stationHealth != null)
        {
            // Shows currhealth divided by 100 on the slider, which runs from 0 to 1.
            stationHealth.value = station.GetComponent<ship_stats>().currhealth / 100;
        }

        string mString;

        // Stages 1 to 4 fire at 2, 8, 18 and 22 s after Start, each showing one line for its given
        // number of seconds.
        if (Time.time > missionStart + 2 && eventctr == 0)
        {
            eventctr++;
            mString = "Glad to see you, Captain. We're finishing up their scouts now.";
            mcontrol.UpdateMessageSmallAlertLong(mString, "screen_captain",4);
        }

        if (Time.time > missionStart + 8 && eventctr == 1)
        {
            eventctr++;
            mString = "Stay sharp, though. That won't be the end of it.";
            mcontrol.UpdateMessageSmallAlertLong(mString, "screen_captain",6);
        }
        if (Time.time > missionStart + 18 && eventctr == 2)
        {
            eventctr++;
            mString = "Captain, this is station administration.";
            mcontrol.UpdateMessageSmallAlertLong(mString, "screen_admin",4);
        }

        if (Time.time > missionStart + 22 && eventctr == 3)
        {
            eventctr++;
            mString = "We're evacuating all non-essential personnel aboard a freighter. Please, escort them to Nav A so they can jump to FTL.";
            mcontrol.UpdateMessageSmallAlertLong(mString, "screen_admin",8);
			ostring="Defend the station at all costs.\nEscort the evacuation freighter to Nav A.";
            mcontrol.UpdateObjectives(ostring);
		}
		

        // At 28 s the nav marker is enabled and the freighter begins navigating toward Nav A.
        if (Time.time > missionStart + 28 && eventctr == 4)
        {
            freighterNav.GetComponent<PlayerNav>().enabled = true;
            freighter.GetComponent<ship_AI>().currentAI = ship_AI.AIMode.navigate;
            freighter.GetComponent<ship_AI>().navigating = true;
            eventctr++;
        }

       

        // Stage 6 waits at 7 after the cruiser wave, until onShipEscaped sets 8.
        if (Time.time > missionStart + 70 && eventctr == 5)
        {
            mString = "Enemy frigates going after the freighter! Hold them off!.";
            mcontrol.UpdateMessageSmallAlertLong(mString, "screen_captain",4);
            spawnGroup(spawnGroup1);
            eventctr++;       
        }

        if (Time.time > missionStart + 90 && eventctr == 6)
        {
            mString = "More of them. A cruiser!";
            mcontrol.UpdateMessageSmallAlertLong(mString, "screen_captain",4);
            spawnGroup(spawnGroup2);
            eventctr++;
        }
		
		// The station assault waves follow the escape at +10 s, +90 s and +140 s, with group 6 at
		// +155 s.
		if(Time.time > freighterTime+10 && eventctr == 8)
		{
            mString = "Captain! Here they come! A Battlecruiser and escorts, attacking the station!";
            mcontrol.UpdateMessageSmallAlertLong(mString, "screen_admin",5);
            spawnGroup(spawnGroup3);
            eventctr++;
		}

        if (Time.time > freighterTime + 90 && eventctr == 9)
        {
            mString = "Sir! Two more enemy cruisers coming in hard!";
            mcontrol.UpdateMessageSmallAlertLong(mString, "screen_xo",3);
            spawnGroup(spawnGroup4);
            eventctr++;
        }

        if (Time.time > freighterTime + 140 && eventctr == 10)
        {
            mString = "Another enemy group bearing down on the station!";
            mcontrol.UpdateMessageSmallAlertLong(mString, "screen_xo",3);
            spawnGroup(spawnGroup5);
            eventctr++;
        }

        // Stage 12 is checked before stage 11, so the group 6 spawn that sets 12 is followed, no
        // sooner than the next frame, by a wait until mcontrol.enemies is empty. The last group is
        // then spawned and the level is ended as a success.
        if (eventctr==12 && mcontrol.enemies.Count <= 0)
        {
            //final enemy group comes in a little bit later
            spawnGroup(spawnGroup7);
			mcontrol.endlevel(true,15);
			endTime = Time.time;
            eventctr++;			
        }

        if (Time.time > freighterTime + 155 && eventctr == 11)
        {
            spawnGroup(spawnGroup6);
            eventctr++;
        }
		
		// The admiral's two lines come 4 s and 9 s after endTime, the moment the final group was
		// spawned.
		if(eventctr==13 && Time.time > endTime+4)
		{
            mString = "This is Admiral Nevez. The rest of the enemy fleet is contained.";
            mcontrol.UpdateMessageSmallAlertLong(mString, "screen_admiral",5);  
			eventctr++;
		}
		
		if(eventctr==14 && Time.time > endTime+9)
		{
            mString = "Well done Captain.  We'll take over here. See to your repairs; you'll be launching again soon.";
            mcontrol.UpdateMessageSmallAlertLong(mString, "screen_admiral",5);  
            eventctr++;
		}
		
    }
	
}
