using UnityEngine;

/// <summary>
/// Endless survival mission: each cleared wave rolls the next one from survwaves and spawns it, and
/// nothing here ends the level.
/// </summary>
public class mission_surv00 : MonoBehaviour 
{
	public missionControl_base mcontrol;// the mission control
	public int currentwave;			// current # wave
	public int wavenum;				// number of waves total
	public int destroyctr;			// counter for enemy destroyed events
	public int far;					// farthest spawner, most distance from player
	public int second;				// second farthest spawner, second most distance from player
	public int third;				// third farthest spawner, third most distance from player
	public int playership;			// ship type of player set by global variable
	public GameObject theplayer;	// the player
	public GameObject[] spawners; 	// all spawners on the map
	/// <summary>
	/// rollmin and rollmax bound the index rolled into survwaves, with min inclusive and max
	/// exclusive. Each cleared wave moves the window up by one and widens it by two.
	/// </summary>
	public int rollmin;
	public int rollmax;

	public wave[] waves;			// all waves
	public wave[] survwaves;		// the 20 possible waves

	void Awake ()
	{
		// With these starting values the first wave is rolled from indices 0 to 3.
		rollmin = 0;
		rollmax = 4;
		mcontrol = GetComponent<missionControl_base>();
		// The wave-complete check reads this list's Count, so it must start empty before the first
		// spawn.
		mcontrol.enemies = new System.Collections.Generic.List<GameObject>();	// init this to clear npc discrepancy
	}

	void OnDisable()
	{
		// Start subscribes to these static events, so they are removed here to stop a disabled
		// mission from still counting kills.
		missionControl_base.onShipDestroyed -= onShipDestroyed;
		missionControl_base.onShipBorn -= onShipBorn;
	}

	// Use this for initialization
	void Start () 
	{
		currentwave = 1;
		string missionstr;
		missionstr = "OBJECTIVE: Destroy as many enemies as you can" +
		" before being overwhelmed.\n\nCurrent Wave: " + currentwave.ToString();
		mcontrol.UpdateObjectives(missionstr);							// initial objective update
		mcontrol.UpdateMessageSmall(missionstr);
		playership = globalvariables.shiptype;
		theplayer = GameObject.FindWithTag("Player");					// get the player 	
		waves = new wave[3];											// needs for size 3 array for spawn function
		missionControl_base.onShipDestroyed += onShipDestroyed;			// event to count destroyed ships
		missionControl_base.onShipBorn += onShipBorn;					// event to count ship births

		destroyctr = 0;

		// distcheck reads the position of every entry, so all six named spawners must exist in the
		// scene. Find returns null for a missing name.
		spawners = new GameObject[6];									// same as before
		spawners[0] = GameObject.Find("enemy_spawnwarp1");				// populate this array with all enemy group spawners
		spawners[1] = GameObject.Find("enemy_spawnwarp2");
		spawners[2] = GameObject.Find("enemy_spawnwarp3");
		spawners[3] = GameObject.Find("enemy_spawnwarp4");
		spawners[4] = GameObject.Find("enemy_spawnwarp5");
		spawners[5] = GameObject.Find("enemy_spawnwarp6");

		waveSetup();
	}

	// spawn the wave on the 3 farthest spawners
	void spawnwave(wave thiswave)
	{
		// Part a goes to the farthest spawner, b to the second farthest and c to the third.
		distcheck();															// set far, second and third vals
		spawners[far].GetComponent<ship_warpspawn>().Spawn (thiswave.a);	// spawn it
		spawners[second].GetComponent<ship_warpspawn>().Spawn (thiswave.b);
		spawners[third].GetComponent<ship_warpspawn>().Spawn (thiswave.c);
	}

	// event that counts ships on spawn
	void onShipBorn(GameObject thisenemy, int faction, int groupnum, int type)
	{

	}

	// when ships destroyed
	void onShipDestroyed(GameObject thisenemy, int faction, int groupnum, int type)
	{
		if (faction == 0)									// enemy ship destroyed
		{
			destroyctr++;									// counter
			string missionstr;
			missionstr = "OBJECTIVE: Destroy as many enemies as you can" +
				" before being overwhelmed.\n\nCurrent Wave: " + currentwave.ToString();
			mcontrol.UpdateObjectives(missionstr);
			print(mcontrol.enemies.Count);
			// type indexes the global kill table directly, so it must lie within that array's
			// bounds.
			globalvariables.mission_killcounts[type]++;
			// Completion is judged from mcontrol.enemies, not from destroyctr.
			if(mcontrol.enemies.Count == 0)					// wave over
			{
				
				// Advanced before the message below so that the message names the new wave.
				currentwave++;								// advance wave
				// rollmin stops at 10 while rollmax keeps growing, and genwave clamps rollmax to
				// 20. For example, after 3 clears the window is 3 to 9, after 8 clears it is 8 to
				// 19, and from 10 clears on it stays 10 to 19.
				if (rollmin < 10)
				rollmin++;
				rollmax+=2;									
				genwave();									// generate another based on current data
				string missionstr2;
				missionstr2 = "Wave Complete. \n\n Begin Wave " + currentwave.ToString();
				mcontrol.UpdateMessageSmall(missionstr2);
			}		
		}		
	}

	// get the 3 farthest spawners from the player
	void distcheck()
	{
		// Because this starts at 0 and uses a strict greater-than, ties keep the lower index and a
		// spawner at zero distance never wins the comparison.
		float distvar = 0f;														// keep track of distance between player and spawners
		print ("spawners"+spawners.Length);										// debug
		for (int i =0; i < spawners.Length; i++)								// for all spawners
		{
			float tempdist = Vector3.Distance(spawners[i].transform.position, theplayer.transform.position); // current spawner distance
			if (tempdist > distvar)												// if it's the biggest # yet
			{
				distvar = tempdist;												// set distvar to new biggest
				far = i;														// store the index
			}
		}	
		
		// Each pass skips the indices already taken, so three distinct picks need at least three
		// spawners.
		distvar = 0f;															// reset distvar
		
		for (int i =0; i < spawners.Length; i++)								// do the same as above for 2nd farthest spawners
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
		
		for (int i =0; i < spawners.Length; i++)								// and again for the 3rd farthets spawner
		{
			if((i != far)&&(i!=second))											// skip if 1st or 2nd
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

	void Update ()
	{

	}

	// init wave sequence for random
	void waveSetup()
	{
		// Index order matters here. The first wave draws only from 0 to 3, and once rollmin
		// reaches 10 only entries 10 to 19 are drawn. Every case must fill all 20 slots because
		// the roll can reach 19.
		survwaves = new wave[20];												// init this var
		switch (playership)														// all possible waves
		{	
		// Case 0 and default hold the same table, and cases 1, 3 and 4 share another.
		case 0:				
			survwaves[0] = new wave(0,20,20);
			survwaves[1] = new wave(5,20,20);
			survwaves[2] = new wave(0,0,20);
			survwaves[3] = new wave(5,5,20);
			survwaves[4] = new wave(0,0,0);
			survwaves[5] = new wave(5,5,5);
			survwaves[6] = new wave(1,20,20);
			survwaves[7] = new wave(2,20,20);
			survwaves[8] = new wave(0,0,0);
			survwaves[9] = new wave(2,0,20);
			survwaves[10] = new wave(2,5,20);
			survwaves[11] = new wave(2,0,0);
			survwaves[12] = new wave(0,1,0);
			survwaves[13] = new wave(3,20,20);
			survwaves[14] = new wave(2,2,20);
			survwaves[15] = new wave(1,0,0);
			survwaves[16] = new wave(0,2,5);
			survwaves[17] = new wave(3,0,20);
			survwaves[18] = new wave(3,5,20);		
			survwaves[19] = new wave(4,20,20);		
			break;	
			
		case 1:
			survwaves[0] = new wave(0,20,20);
			survwaves[1] = new wave(5,5,20);
			survwaves[2] = new wave(0,0,20);
			survwaves[3] = new wave(0,0,0);
			survwaves[4] = new wave(2,20,20);
			survwaves[5] = new wave(2,0,20);
			survwaves[6] = new wave(2,0,0);
			survwaves[7] = new wave(2,5,20);
			survwaves[8] = new wave(2,1,20);
			survwaves[9] = new wave(2,2,20);
			survwaves[10] = new wave(2,2,5);
			survwaves[11] = new wave(2,2,0);
			survwaves[12] = new wave(3,20,20);
			survwaves[13] = new wave(3,0,20);
			survwaves[14] = new wave(3,0,0);
			survwaves[15] = new wave(1,1,20);
			survwaves[16] = new wave(0,5,0);
			survwaves[17] = new wave(3,2,0);
			survwaves[18] = new wave(4,20,20);		
			survwaves[19] = new wave(4,0,0);
			break;
		case 2:
			survwaves[0] = new wave(0,0,0);
			survwaves[1] = new wave(5,5,5);
			survwaves[2] = new wave(2,0,20);
			survwaves[3] = new wave(2,5,5);
			survwaves[4] = new wave(2,1,20);
			survwaves[5] = new wave(2,2,0);
			survwaves[6] = new wave(3,20,20);
			survwaves[7] = new wave(3,0,0);
			survwaves[8] = new wave(3,5,5);
			survwaves[9] = new wave(3,1,20);
			survwaves[10] = new wave(3,2,0);
			survwaves[11] = new wave(3,2,5);
			survwaves[12] = new wave(5,2,5);
			survwaves[13] = new wave(2,2,1);
			survwaves[14] = new wave(2,5,2);
			survwaves[15] = new wave(4,20,20);
			survwaves[16] = new wave(4,0,0);
			survwaves[17] = new wave(3,1,1);
			survwaves[18] = new wave(4,5,5);		
			survwaves[19] = new wave(4,0,2);
			break;
			
		case 3:
			survwaves[0] = new wave(0,20,20);
			survwaves[1] = new wave(5,5,20);
			survwaves[2] = new wave(0,0,20);
			survwaves[3] = new wave(0,0,0);
			survwaves[4] = new wave(2,20,20);
			survwaves[5] = new wave(2,0,20);
			survwaves[6] = new wave(2,0,0);
			survwaves[7] = new wave(2,5,20);
			survwaves[8] = new wave(2,1,20);
			survwaves[9] = new wave(2,2,20);
			survwaves[10] = new wave(2,2,5);
			survwaves[11] = new wave(2,2,0);
			survwaves[12] = new wave(3,20,20);
			survwaves[13] = new wave(3,0,20);
			survwaves[14] = new wave(3,0,0);
			survwaves[15] = new wave(1,1,20);
			survwaves[16] = new wave(0,5,0);
			survwaves[17] = new wave(3,2,0);
			survwaves[18] = new wave(4,20,20);		
			survwaves[19] = new wave(4,0,0);
			break;
			
		case 4:
			survwaves[0] = new wave(0,20,20);
			survwaves[1] = new wave(5,5,20);
			survwaves[2] = new wave(0,0,20);
			survwaves[3] = new wave(0,0,0);
			survwaves[4] = new wave(2,20,20);
			survwaves[5] = new wave(2,0,20);
			survwaves[6] = new wave(2,0,0);
			survwaves[7] = new wave(2,5,20);
			survwaves[8] = new wave(2,1,20);
			survwaves[9] = new wave(2,2,20);
			survwaves[10] = new wave(2,2,5);
			survwaves[11] = new wave(2,2,0);
			survwaves[12] = new wave(3,20,20);
			survwaves[13] = new wave(3,0,20);
			survwaves[14] = new wave(3,0,0);
			survwaves[15] = new wave(1,1,20);
			survwaves[16] = new wave(0,5,0);
			survwaves[17] = new wave(3,2,0);
			survwaves[18] = new wave(4,20,20);		
			survwaves[19] = new wave(4,0,0);
			break;		
			
		default:
			survwaves[0] = new wave(0,20,20);
			survwaves[1] = new wave(5,20,20);
			survwaves[2] = new wave(0,0,20);
			survwaves[3] = new wave(5,5,20);
			survwaves[4] = new wave(0,0,0);
			survwaves[5] = new wave(5,5,5);
			survwaves[6] = new wave(1,20,20);
			survwaves[7] = new wave(2,20,20);
			survwaves[8] = new wave(0,0,0);
			survwaves[9] = new wave(2,0,20);
			survwaves[10] = new wave(2,5,20);
			survwaves[11] = new wave(2,0,0);
			survwaves[12] = new wave(0,1,0);
			survwaves[13] = new wave(3,20,20);
			survwaves[14] = new wave(2,2,20);
			survwaves[15] = new wave(1,0,0);
			survwaves[16] = new wave(0,2,5);
			survwaves[17] = new wave(3,0,20);
			survwaves[18] = new wave(3,5,20);		
			survwaves[19] = new wave(4,20,20);
			break;
		}
		
		// This spawns the first wave, so the table above must already be filled.
		genwave();			// pick some of the possibilities and spawn it
	}
	
	// pick some of the possibilities and spawn it
	void genwave()
	{
		wave selwave = new wave(0,20,20);				// init
		// The clamps keep the roll inside survwaves' 20 entries. The clamped rollmax is written
		// back, so each later +2 step is cut back to 20.
		if (rollmax > 20) rollmax = 20;
		if (rollmin > 19) rollmin = 19;
		int roll = Random.Range(rollmin,rollmax);		// random roll
		print ("roll= " + roll);
		selwave = survwaves[roll];						// select that wave
		spawnwave(selwave);								// spawn it based on the far spawners
	}
	
}
