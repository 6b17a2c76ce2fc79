/*
 * Runs a two-wave battle mission that counts the times the enemy list empties. Clearing the first
 * wave leads, ten seconds later, to reinforcements from every spawner. Clearing them ends the
 * level in success. Losing the type 2 ship of faction 1 rewrites the bonus note to failed.
 */
using UnityEngine;

public class mission_test03 : MonoBehaviour
{

    /// <summary>
    /// Rises by one each time a faction 0 kill leaves mcontrol.enemies empty. Value 1 starts the
    /// reinforcement delay and value 2 ends the level.
    /// </summary>
    public int eventCtr = 0;
    public missionControl_base mcontrol;
    public ship_warpspawn[] spawners;
    public float waitingTime = 0;

    public bool event0 = false;
    public bool event1 = false;
    public bool event1a = false;
    public bool event2 = false;

    //stuff for doing the objectives thing
    public string ostring;
    void Awake()
    {
        mcontrol = GetComponent<missionControl_base>();
        missionControl_base.onShipDestroyed += onShipDestroyed;
    }

    void OnDisable()
    {
        missionControl_base.onShipDestroyed -= onShipDestroyed;
    }

    // Use this for initialization
    void Start()
    {
        ostring = "OBJECTIVE: Destroy all enemy ships!";
        mcontrol.UpdateObjectives(ostring);
		mcontrol.squadmate_screens[0]="screen_alpha2";
		globalvariables.mission_notes="BONUS - SUCCESS\nThe Battleship \"Heart of Tarventar\" survived the battle!";
    }

    void onShipDestroyed(GameObject thisenemy, int faction, int groupnum, int type)
    {
        if (faction == 0)
        {
            globalvariables.mission_killcounts[type]++;
            // The enemies count is read after the kill, so this depends on missionControl_base
            // having removed the destroyed ship from the list before it raises the event.
            if (mcontrol.enemies.Count == 0)
            {
                //ok - do next stage
                eventCtr++;
            }
        }

        if (faction == 1)
        {
            // Faction 1, type 2 is the friendly flagship. Its loss changes the bonus line in
            // mission_notes, but the mission continues.
            if (type == 2)
            {
                mcontrol.UpdateMessageSmallAlert("Our flagship's been destroyed!", "screen_xo");
				globalvariables.mission_notes="BONUS - Failed\nThe Battleship \"Heart of Tarventar\" was lost.";
			}
        }
    }

    void Update()
    {
        // Runs on the first Update only, and shows the opening alert.
        if (!event0)
        {
            mcontrol.UpdateMessageSmallAlert("The fleets are engaging! We'd better get in there!", "screen_xo");
            event0 = true;
        }

        if (!event1&& eventCtr==1)
        {
            event1 = true;
            waitingTime = Time.time;

        }

        if (event1 && Time.time >= waitingTime + 10 && !event1a)
        {
            event1a = true;
            mcontrol.UpdateMessageSmallAlert("Enemy Reinforcements have entered the area and are targeting our ships!", "screen_xo");
            foreach (ship_warpspawn sp in spawners)
            {
                sp.Spawn();
            }
			
        }


        // endlevel is called before the final alert is posted. event2 stops both from repeating on
        // later frames.
        if (!event2 && eventCtr == 2)
        {
            event2 = true;
            mcontrol.endlevel(true);
            mcontrol.UpdateMessageSmallAlert("All enemy ships destroyed, sir.", "screen_xo");

        }

    }
	
}
