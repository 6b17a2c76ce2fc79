using UnityEngine;

/// <summary>
/// Fixed-length wave mission: three waves are picked at start, each is spawned when the previous
/// one is cleared, and the level ends after the last.
/// </summary>
public class mission_test01 : MonoBehaviour 
{
	public missionControl_base mcontrol;// the mission control
	public int currentwave;			// current # wave
	public int wavenum;				// number of waves total
	public int bornctr;				// counter for enemy birth events
	public int destroyctr;			// counter for enemy destroyed events
	public GameObject theplayer;	// the player
	public GameObject[] spawners; 	// all spawners on the map
	public int friendsLost;			// # of friendlies lost
	public wave[] waves;			// the 3 waves to use
	public wave[] randomwaves;		// all possible waves
	/// <summary>
	/// These are placeholders only, since distcheck overwrites all three before each spawn.
	/// </summary>
	public int far = 0;				// farthest spawner, most distance from player
	public int second = 1;			// second farthest spawner, second most distance from player
	public int third = 2;			// third farthest spawner, third most distance from player
	public int numwaves = 3;

	// init stuff
	void Awake ()
	{
		mcontrol = GetComponent<missionControl_base>();
		currentwave = 1;
	}

	void OnDisable()
	{
		missionControl_base.onShipDestroyed -= onShipDestroyed;
		missionControl_base.onShipBorn -= onShipBorn;
	}

	// Use this for initialization
	void Start () 
	{
		string missionstr;
		missionstr = "OBJECTIVE: Destroy All Enemy Ships!";

		// This assumes squadmate_screens has at least two slots.
		mcontrol.squadmate_screens[0] = "screen_alpha2";
		mcontrol.squadmate_screens[1] = "screen_alpha3";

		mcontrol.UpdateObjectives(missionstr);				// initial objective update
		mcontrol.UpdateMessageSmall(missionstr);			// small message
		missionControl_base.onShipDestroyed += onShipDestroyed;		// event to count destroyed ships
		missionControl_base.onShipBorn += onShipBorn;		// event to count ship births
		bornctr = 0;										// reset counter
		destroyctr = 0;										// reset counter
		theplayer = GameObject.FindWithTag("Player");		// get the player 
		spawners = new GameObject[6];							
		spawners[0] = GameObject.Find("enemy_spawnwarp1");	// populate this array with all enemy group spawners
		spawners[1] = GameObject.Find("enemy_spawnwarp2");
		spawners[2] = GameObject.Find("enemy_spawnwarp3");
		spawners[3] = GameObject.Find("enemy_spawnwarp4");
		spawners[4] = GameObject.Find("enemy_spawnwarp5");
		spawners[5] = GameObject.Find("enemy_spawnwarp6");

		// Written as a success up front. The first friendly loss overwrites it, so it stays a
		// success only if no faction 1 ship is destroyed.
		globalvariables.mission_notes = "BONUS - SUCCESS\nNo friendly Units Lost!";

		waveSetup();										// set this up
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	// event that counts ships on spawn
	void onShipBorn(GameObject thisenemy, int faction, int groupnum, int type)
	{
		if (faction == 0)
		{
			bornctr++;
			print(mcontrol.enemies.Count);
		}
	}

	// event handler to count kills
	void onShipDestroyed(GameObject thisenemy, int faction, int groupnum, int type)
	{
		if (faction == 0)
		{
			destroyctr++;
			print(mcontrol.enemies.Count);
			globalvariables.mission_killcounts[type]++;
			if((mcontrol.enemies.Count == 0))	// if the wave is complete
			{
				finishwave();
			}
		}
		else if (faction == 1)							// add to lost count, bad
		{
			friendsLost++;
			mcontrol.UpdateMessageSmallAlert("Friendly ship destroyed!","screen_xo");
			globalvariables.mission_notes = "BONUS - FAILED\nFriendly units lost: " + friendsLost;
		}
	}

	// do this if wave is complete
	void finishwave()
	{
		// currentwave starts at 1 in Awake, so with numwaves at 3 the level ends when the third
		// wave is cleared.
		if(currentwave >= numwaves)					// if current wave is the last wave
		{
			mcontrol.endlevel(true);				// end level
		}
		else
		{
			currentwave++;							// advance wave #
			string missionstr;
			missionstr = "More enemy ships have entered the area!";
			mcontrol.UpdateMessageSmallAlert(missionstr,"screen_xo");
			spawnwave();							// and spawn it
		}
	}

	// spawn this wave in the 3 farthest spawners
	void spawnwave()
	{
		distcheck();															// set far, second and third vals
		// waves is zero-based while currentwave starts at 1.
		spawners[far].GetComponent<ship_warpspawn>().Spawn (waves[currentwave-1].a);	// spawn it
		spawners[second].GetComponent<ship_warpspawn>().Spawn (waves[currentwave-1].b);
		spawners[third].GetComponent<ship_warpspawn>().Spawn (waves[currentwave-1].c);
	}
	
	// get the 3 farthest spawners from the player
	void distcheck()
	{
		float distvar = 0f;														// keep track of distance between player and spawners
		print ("spawners"+spawners.Length);
		for (int i =0; i < spawners.Length; i++)								// for all spawners
		{
			float tempdist = Vector3.Distance(spawners[i].transform.position, theplayer.transform.position); // current spawner distance
			if (tempdist > distvar)												// if it's the biggest # yet
			{
				distvar = tempdist;												// set distvar to new biggest
				far = i;														// store the index
			}
		}	
		
		distvar = 0f;															// reset distvar
		
		for (int i =0; i < spawners.Length; i++)								// do the same as above for 2nd farthest spawner
		{
			if(i != far)														// skip if farthest
			{
				float tempdist = Vector3.Distance(spawners[i].transform.position, theplayer.transform.position);
				if (tempdist > distvar)
				{
					distvar = tempdist;
					second = i;
				}
			}
		}	
		
		distvar = 0f;															// reset distvar
		
		for (int i =0; i < spawners.Length; i++)								// and again for 3rd farthest spawner
		{
			if((i != far)&&(i!=second))											// skip if 1st or 2nd farthest
			{
				float tempdist = Vector3.Distance(spawners[i].transform.position, theplayer.transform.position);
				if (tempdist > distvar)
				{
					distvar = tempdist;
					third = i;
				}
			}
		}	
		
		
	}
	
	// pick 3 random wave out of list
	void waveSetup()
	{
		randomwaves = new wave[20];											// init array
		// Only entries 0 to 2 of waves are assigned, so numwaves must not exceed 3. randomwaves
		// fills only 0 to 14, so every pick range must stay below 15.
		waves = new wave[14];												// init the final waves array
		
		randomwaves[0] = new wave(0,5,5);									// set up all possible waves
		randomwaves[1] = new wave(0,0,20);
		randomwaves[2] = new wave(5,5,20);
		randomwaves[3] = new wave(0,1,0);
		randomwaves[4] = new wave(1,20,20);
		randomwaves[5] = new wave(1,20,1);
		randomwaves[6] = new wave(2,5,20);
		randomwaves[7] = new wave(5,0,0);
		randomwaves[8] = new wave(2,1,20);
		randomwaves[9] = new wave(2,2,20);
		randomwaves[10] = new wave(2,0,5);
		randomwaves[11] = new wave(2,2,0);
		randomwaves[12] = new wave(3,20,20);
		randomwaves[13] = new wave(3,0,20);
		randomwaves[14] = new wave(3,1,20);
		
		// The maximum is exclusive, so the picks come from 0 to 3, 4 to 10 and 6 to 13. The last
		// two ranges overlap, so waves two and three can be the same entry.
		waves[0] = randomwaves[Random.Range(0,4)];							// pick 3 waves
		waves[1] = randomwaves[Random.Range(4,11)];
		waves[2] = randomwaves[Random.Range(6,14)];		
		// This spawns wave 1, because Awake has already set currentwave.
		spawnwave();														// and spawn it
	}
}
