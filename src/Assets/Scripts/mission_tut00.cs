/*
 * Runs a tutorial mission whose only goal is to kill every enemy. The mission does not keep its
 * own target list; it reads the count of mcontrol.enemies when a faction 0 ship is born or
 * destroyed, to refresh the objective text and to end the level once the list is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class mission_tut00 : MonoBehaviour {

	
	public missionControl_base mcontrol;
	
	void Awake()
	{
		mcontrol = GetComponent<missionControl_base>();
		// Replaces the enemy list with a new empty list before any ship events arrive, so the
		// counts shown start from zero.
		mcontrol.enemies = new List<GameObject>();
		
		missionControl_base.onShipDestroyed += onShipDestroyed;
		missionControl_base.onShipBorn += onShipBorn;
	}
	
	void OnDisable()
	{
		missionControl_base.onShipDestroyed -= onShipDestroyed;	
		missionControl_base.onShipBorn -= onShipBorn;
	}
	
	
	
	// Use this for initialization
	void Start () {
		
		string mstring = "OBJECTIVE: Destroy All Enemy Targets!";

        mcontrol.UpdateObjectives(mstring);
        mcontrol.UpdateMessageSmall(mstring);
	}
	
	void onShipBorn(GameObject thisenemy, int faction, int groupnum, int type)
    {
        if (faction == 0)
        {
          // The count is read when the born event arrives, so it shows whatever mcontrol.enemies
          // holds at that moment.
          string ostring="OBJECTIVE: Destroy All Enemy Targets\n\nTargets Remaining: "+mcontrol.enemies.Count.ToString();
          mcontrol.UpdateObjectives(ostring);


        }
    }
						
	void onShipDestroyed(GameObject thisenemy,int faction, int groupnum, int type)
	{
        if (faction==0)
        {
          
           print (mcontrol.enemies.Count);
            	globalvariables.mission_killcounts[type]++;
            
            // Any faction 0 kill that leaves the list empty ends the level as a success; otherwise
            // both the small message and the objectives show the new count.
            if (mcontrol.enemies.Count <= 0)
            {
            	//mission complete!  
                mcontrol.endlevel(true);

                
            }
            else
            {
              //update stuff
              string mstring="Targets Remaining: "+mcontrol.enemies.Count.ToString();
              string ostring="OBJECTIVE: Destroy All Enemy Targets\n\nTargets Remaining: "+mcontrol.enemies.Count.ToString();
              mcontrol.UpdateMessageSmall(mstring);
              mcontrol.UpdateObjectives(ostring);
				
            }
        }

		
	}

}
