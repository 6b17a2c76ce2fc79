/*
 * Runs a timed mission in which the player must destroy every cargo container before a countdown
 * ends, with a side goal of destroying two freighters. It subscribes to the static ship born,
 * destroyed and escaped events of missionControl_base. Born ships in faction 0, group 2 or 3, go
 * into mtargets, and destroyed or escaped ones come out of it. The mission ends in success when
 * mtargets empties, or in failure when the clock passes maxtime. Update also drives the clock
 * label, a one-off alert five seconds in, and a frigate warp-in every 125 seconds.
 * UpdateObjectives rebuilds the objectives text from the counters after each change.
 */
using UnityEngine;
using System.Collections.Generic;

public class mission_test02 : MonoBehaviour {

	
	/// <summary>
	/// Taken from the same GameObject in Awake, so a missionControl_base component must sit beside
	/// this one.
	/// </summary>
	public missionControl_base mcontrol;
	public float missionStart = 0;
	public float maxtime = 600; //how long to get it done in
	public float timeLeft = 0;
	public UILabel clocklabel;
	/// <summary>
	/// Holds the faction 0 ships of groups 2 and 3 that are still alive; its count is the "Targets
	/// Remaining" figure and reaching zero ends the mission.
	/// </summary>
	public List<GameObject> mtargets;
    public ship_warpspawn spawner;
    public float lastspawn = 0;

    /// <summary>
    /// Set once, five seconds after Start; until then UpdateObjectives adds no bonus line.
    /// </summary>
    public bool event1 = false;
    /// <summary>
    /// Latches the out-of-time branch in Update so the failure message and endlevel(false) run only
    /// once.
    /// </summary>
    public bool oot = false;
    /// <summary>
    /// fescaped and fdestroyed count group 3 ships that escaped or were killed; two kills complete
    /// the bonus and any escape fails it.
    /// </summary>
    public int fescaped = 0;
    public int fdestroyed = 0;
	
	//stuff for doing the objectives thing
	public string ostring;
					
	void Awake()
	{
		mcontrol = GetComponent<missionControl_base>();
		// The events are static, so OnDisable must remove these same handlers, or a disabled
		// mission would keep receiving calls.
		missionControl_base.onShipDestroyed += onShipDestroyed;
		missionControl_base.onShipBorn += onShipBorn;
		missionControl_base.onShipEscaped += onShipEscaped;
	}
	
	void OnDisable()
	{
		missionControl_base.onShipDestroyed -= onShipDestroyed;	
		missionControl_base.onShipBorn -= onShipBorn;
		missionControl_base.onShipEscaped -= onShipEscaped;
	}
	
	
	
	// Use this for initialization
	void Start () {
		
		missionStart = Time.time;
        lastspawn = Time.time;
        ostring = "OBJECTIVE: Destroy all cargo containers before time runs out!";
	    globalvariables.mission_notes = "BONUS - FAILED\nDestroy freighters escaping from Nav B";
       
		mcontrol.UpdateMessageSmall(ostring);
	}

    void onShipBorn(GameObject thisenemy, int faction, int groupnum, int type)
    {
        if (faction == 0)
        {
            if (groupnum == 2 || groupnum == 3)
            {
                mtargets.Add(thisenemy);
            }
        }

        UpdateObjectives();
    }
						
	void onShipDestroyed(GameObject thisenemy,int faction, int groupnum, int type)
	{
        if (faction==0)
        {
            if (groupnum == 2 || groupnum==3)
            {
                // Group 3 are the freighters; group 2 ships only reduce the target count.
                if(groupnum==3)
                {
                    fdestroyed++;
                }
                mtargets.Remove(thisenemy);
                print(mcontrol.enemies.Count);
                globalvariables.mission_killcounts[type]++;
                
                // When the last target dies, mission_notes is set to completed if both freighters
                // were among the kills; otherwise it keeps the "FAILED" text written in Start.
                if (mtargets.Count <= 0)
                {
                  //mission complete!  
                 if(fdestroyed>=2)
                 {
                  globalvariables.mission_notes ="BONUS - COMPLETED\nDestroy freighters escaping from Nav B";
                 }
                 mcontrol.endlevel(true);
                
                }
                else
                {
                  //update stuff
				  	string mstring;
				  	// The alert appears only on the kill that brings fdestroyed to 2 or more;
				  	// other kills show the plain remaining count.
				  	if(groupnum==3 && fdestroyed>=2)
				  	{
				  		mstring="Freighters destroyed! Bonus objective complete!";
				  		mcontrol.UpdateMessageSmallAlert(mstring);
				  		globalvariables.mission_notes ="BONUS - COMPLETED\nDestroy freighters escaping from Nav B";
				  	}
				  	else
				  	{
                 		mstring="Targets Remaining: "+mtargets.Count.ToString();
                 		mcontrol.UpdateMessageSmall(mstring);
				  	}
                }
                UpdateObjectives();
            }
        }
		
	}
	
	void onShipEscaped(GameObject thisenemy,int faction, int groupnum, int type)
	{
        // Only group 3 ships can escape here, and each escape also removes a required target, so
        // escaped freighters no longer block the mission from ending.
        if (faction==0 && groupnum==3)
        {
            mtargets.Remove(thisenemy);
            string mstring = string.Empty;
            fescaped++;
            	
            if (mtargets.Count <= 0)
            {
            	//mission complete!  
                mcontrol.endlevel(true);
            }
          
            
            // With one escape this reads "A freighter escaped"; at two or more it reads "Both
            // freighters escaped". The alert goes out even on the call that ended the level.
            if(fescaped<2)
            {
            
                mstring="A freighter escaped! Targets Remaining: "+mtargets.Count.ToString();
            }
            else
            {
       
                mstring="Both freighters escaped! Targets Remaining: "+mtargets.Count.ToString();
            }
            mcontrol.UpdateMessageSmallAlert(mstring,"screen_xo");
            UpdateObjectives();
        }
		
	}
	
	void UpdateObjectives()
	{
		ostring="OBJECTIVE: Destroy all cargo containers before time runs out!\n\nTargets Remaining: "+mtargets.Count.ToString();
		// Branches are tried in order. For example, fescaped 1 and fdestroyed 1 give a sum of 2,
		// so the first test fails, and fescaped > 0 then marks the bonus failed. Fescaped 0 and
		// fdestroyed 2 reach the completed branch.
		if(event1 && fescaped+fdestroyed<2)
		{
		ostring+="\nBONUS: Destroy freighters escaping from nav B";
		}
		else if(event1 && fescaped>0)
		{
		ostring+="\n\nBONUS: Destroy freighters - failed";
		}
		else if(event1 && fdestroyed>=2)
		{
		ostring+="\n\nBONUS: Destroy freighters - completed";
		}
		mcontrol.UpdateObjectives(ostring);
	}
	
	void Update()
	{
        
		
		// Elapsed time is cut to whole seconds before it is subtracted. With maxtime 600 and 125.7
		// s gone: 600 - 125 = 475, which gives 7 minutes and 55 seconds, shown as "7:55". The
		// label still reads "0:00" until elapsed reaches 601.
		if(maxtime-(int)(Time.time-missionStart)>=0)
		{
		int mins = (int)(maxtime-(int)(Time.time-missionStart))/60;
		int secs = (int)(maxtime-(int)(Time.time-missionStart))%60;
		  clocklabel.text = "Mission Time: "+mins.ToString()+":"+secs.ToString("00");
		  
		}
		else if(!oot)
		{
		  oot = true;
		  clocklabel.text = "Mission Time: 0:00";
                // set the NGUI stuff
            string mstring="Enemy main fleet approcahing! We're out of time!";
            mcontrol.UpdateMessageSmallAlert(mstring,"screen_xo");

		 mcontrol.endlevel(false);
		  
		}
		
		//time event
		  if(Time.time>=missionStart+5 && !event1)
	      {
	          event1 =true;
                // set the NGUI stuff
            string mstring="Two freighters are trying to escape at Nav B!";
            mcontrol.UpdateMessageSmallAlert(mstring,"screen_xo");
            UpdateObjectives();
		  }
		  
		  // lastspawn is reset in Start, so the first frigate arrives 125 s in and one more
		  // arrives every 125 s after that, with no upper count.
		  if(Time.time>=lastspawn+125)
		  {
            spawner.Spawn();
            lastspawn = Time.time;
                // set the NGUI stuff
            string mstring="Enemy frigate has entered the area!";
            mcontrol.UpdateMessageSmallAlert(mstring,"screen_xo");


		  }
          
    
		
	}
	
	
	
}
