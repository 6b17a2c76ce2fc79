using UnityEngine;

/// <summary>
/// Quick encounter mission: waves come either from the custom setup in globalvariables or from
/// random picks in a table chosen by ship type. The level ends once the last wave is cleared.
/// </summary>
public class mission_qe00 : MonoBehaviour 
{
	public bool qe_isCustom; 		// if false, random generation
	public bool qe_isHard;			// if true, hard, else easy
	public bool qe_isCloned;		// if false, differentiate waves, else same. only applies on custom
	public int qe_numwaves;			// number of waves, 1, 2 or 3. assign below. only applies on custom
	public wave[] qe_waves;			// if random, this should contain the randomly chosen waves
	public int playership;			// ship type of player set by global variable
	public GameObject theplayer;	// the player
	public GameObject[] spawners; 	// all spawners on the map
	public int currentwave;			// current # wave
	public int wavenum;				// number of waves total
	public missionControl_base mcontrol;// the mission control
	public int far;					// farthest spawner, most distance from player
	/// <summary>
	/// These are placeholders only, since distcheck overwrites all three before each spawn.
	/// </summary>
	public int second = 1;			// second farthest spawner, second most distance from player
	public int third = 2;			// third farthest spawner, third most distance from player
	public int bornctr;				// counter for enemy birth events
	public int destroyctr;			// counter for enemy destroyed events
	public wave[] randomwaves;		// all possible waves if random

	public bool testrun;

	// Use this for initialization
	void Awake () 
	{
		mcontrol = GetComponent<missionControl_base>();
		// The wave-complete check reads this list's Count, so it must start empty before the first
		// spawn.
		mcontrol.enemies = new System.Collections.Generic.List<GameObject>(); // init this to clear npc discrepancy
		currentwave = 1; // set to 1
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
		mcontrol.UpdateObjectives(missionstr);						// initial objective update
		mcontrol.UpdateMessageSmall(missionstr);					// small message
		missionControl_base.onShipDestroyed += onShipDestroyed;		// event to count destroyed ships
		missionControl_base.onShipBorn += onShipBorn;				// event to count ship births
		bornctr = 0;												// reset counter
		destroyctr = 0;												// reset counter
		qe_isCustom = globalvariables.enc_iscustom;
		qe_isHard = globalvariables.enc_ishard;	
		qe_isCloned = globalvariables.enc_iscloned;
		qe_numwaves = globalvariables.enc_numwaves;
		// Any count outside 1 to 3 is replaced because the random pick switch handles only those
		// three counts. The replacement also applies to custom encounters.
		if ((qe_numwaves >= 4)||(qe_numwaves <= 0))						// validate here
		{
			qe_numwaves = Random.Range(1,4);							// default 1-3
		}
		playership = globalvariables.shiptype;
		theplayer = GameObject.FindWithTag("Player");						// get the player 
		spawners = new GameObject[6];							
		spawners[0] = GameObject.Find("enemy_spawnwarp1");					// populate this array with all enemy group spawners
		spawners[1] = GameObject.Find("enemy_spawnwarp2");
		spawners[2] = GameObject.Find("enemy_spawnwarp3");
		spawners[3] = GameObject.Find("enemy_spawnwarp4");
		spawners[4] = GameObject.Find("enemy_spawnwarp5");
		spawners[5] = GameObject.Find("enemy_spawnwarp6");

		// waveSetup also spawns the first wave, so the player and the spawners must be found
		// before this call.
		waveSetup();												// fill "randomwaves" with possibilities based on player ship type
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
			if(mcontrol.enemies.Count == 0)
			{
				finishwave();
			}
		}
	}

	// do this if wave is complete
	void finishwave()
	{
		// wavenum equals the validated qe_numwaves for both custom and random encounters.
		if(currentwave >= wavenum)				// if current wave is the last wave
		{
			mcontrol.endlevel(true);			// end level
		}
		else									
		{
			currentwave++;						// advance to next wave and spawn it
			string missionstr;
			missionstr = "Wave Complete. \n\n Begin Wave " + currentwave.ToString();
			mcontrol.UpdateMessageSmall(missionstr);
			spawnwave();			
		}
	}

	// spawn the wave on the 3 farthest spawners
	void spawnwave()
	{
		distcheck();															// set far, second and third vals
		// qe_waves is zero-based while currentwave starts at 1, so it needs at least wavenum
		// entries.
		spawners[far].GetComponent<ship_warpspawn>().Spawn (qe_waves[currentwave-1].a);	// spawn it
		spawners[second].GetComponent<ship_warpspawn>().Spawn (qe_waves[currentwave-1].b);
		spawners[third].GetComponent<ship_warpspawn>().Spawn (qe_waves[currentwave-1].c);
	}

	// get the 3 farthest spawners from the player
	void distcheck()
	{
		float distvar = 0f;														// keep track of distance between player and spawners
		print ("spawners"+spawners.Length);										// print # of spawners to console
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

	// random pick 3 waves from predef array
	void waveSetup()
	{
		wavenum = qe_numwaves;										// set this val for the # of waves in this mission

		// check if its custom action or random
		if (qe_isCustom) 											// if it is custom
		{			
			// Arrays are assigned by reference, so the cloning loop below rewrites
			// globalvariables.enc_waves itself. The array's length is not checked against wavenum,
			// so it must hold at least wavenum entries.
			qe_waves = globalvariables.enc_waves;
			// This reads the global flag, which Start also copied into qe_isCloned.
			if (globalvariables.enc_iscloned) 						// make all waves the same if cloned
			{
				// Every entry becomes entry 0, so only entry 0 needs to be set when cloning.
				for (int i = 0; i < qe_waves.Length; i++)
					qe_waves[i] = qe_waves[0];
			}
			// otherwise its ready
		} 
		else 														// do the randomize stuff
		{ 
			// Sized to the validated count so that qe_waves[currentwave-1] stays in bounds for
			// every wave.
			qe_waves = new wave[qe_numwaves];						// set 'waves' to x number = wavenum

			randomwaves = new wave[20];								// init array of wave types
			
			// Cases 1, 3 and 4 share one table, and default repeats case 0. Every case must fill
			// all 20 slots because the picks below can reach index 18.
			switch (playership)										// switch by ship type 
			{	
			case 0:													// assemble possible waves per strengths & weaknesses of the ship
				randomwaves[0] = new wave(0,20,20);
				randomwaves[1] = new wave(5,20,20);
				randomwaves[2] = new wave(0,0,20);
				randomwaves[3] = new wave(5,5,20);
				randomwaves[4] = new wave(0,0,0);
				randomwaves[5] = new wave(5,5,5);
				randomwaves[6] = new wave(1,20,20);
				randomwaves[7] = new wave(2,20,20);
				randomwaves[8] = new wave(0,0,0);
				randomwaves[9] = new wave(2,0,20);
				randomwaves[10] = new wave(2,5,20);
				randomwaves[11] = new wave(2,0,0);
				randomwaves[12] = new wave(0,1,20);
				randomwaves[13] = new wave(3,20,20);
				randomwaves[14] = new wave(2,0,5);
				randomwaves[15] = new wave(1,0,0);
				randomwaves[16] = new wave(0,2,5);
				randomwaves[17] = new wave(3,0,20);
				randomwaves[18] = new wave(3,5,20);		
				randomwaves[19] = new wave(4,20,20);		
				break;	
				
			case 1:
				randomwaves[0] = new wave(0,20,20);
				randomwaves[1] = new wave(0,0,20);
				randomwaves[2] = new wave(5,5,20);
				randomwaves[3] = new wave(0,0,0);
				randomwaves[4] = new wave(2,20,20);
				randomwaves[5] = new wave(2,0,20);
				randomwaves[6] = new wave(2,5,20);
				randomwaves[7] = new wave(2,0,0);
				randomwaves[8] = new wave(2,1,20);
				randomwaves[9] = new wave(2,2,20);
				randomwaves[10] = new wave(2,2,5);
				randomwaves[11] = new wave(2,2,0);
				randomwaves[12] = new wave(3,20,20);
				randomwaves[13] = new wave(3,0,20);
				randomwaves[14] = new wave(3,0,0);
				randomwaves[15] = new wave(1,1,20);
				randomwaves[16] = new wave(0,5,0);
				randomwaves[17] = new wave(3,2,0);
				randomwaves[18] = new wave(4,20,20);		
				randomwaves[19] = new wave(4,0,20);
				break;
			case 2:
				randomwaves[0] = new wave(0,0,0);
				randomwaves[1] = new wave(5,5,5);
				randomwaves[2] = new wave(2,0,20);
				randomwaves[3] = new wave(2,5,5);
				randomwaves[4] = new wave(2,1,20);
				randomwaves[5] = new wave(2,2,0);
				randomwaves[6] = new wave(3,20,20);
				randomwaves[7] = new wave(3,0,0);
				randomwaves[8] = new wave(3,5,5);
				randomwaves[9] = new wave(3,1,20);
				randomwaves[10] = new wave(3,2,0);
				randomwaves[11] = new wave(3,2,5);
				randomwaves[12] = new wave(5,2,5);
				randomwaves[13] = new wave(2,2,1);
				randomwaves[14] = new wave(2,5,2);
				randomwaves[15] = new wave(4,20,20);
				randomwaves[16] = new wave(4,0,0);
				randomwaves[17] = new wave(3,1,1);
				randomwaves[18] = new wave(4,5,5);		
				randomwaves[19] = new wave(4,0,2);
				break;
				
			case 3:
				randomwaves[0] = new wave(0,20,20);
				randomwaves[1] = new wave(0,0,20);
				randomwaves[2] = new wave(5,5,20);
				randomwaves[3] = new wave(0,0,0);
				randomwaves[4] = new wave(2,20,20);
				randomwaves[5] = new wave(2,0,20);
				randomwaves[6] = new wave(2,5,20);
				randomwaves[7] = new wave(2,0,0);
				randomwaves[8] = new wave(2,1,20);
				randomwaves[9] = new wave(2,2,20);
				randomwaves[10] = new wave(2,2,5);
				randomwaves[11] = new wave(2,2,0);
				randomwaves[12] = new wave(3,20,20);
				randomwaves[13] = new wave(3,0,20);
				randomwaves[14] = new wave(3,0,0);
				randomwaves[15] = new wave(1,1,20);
				randomwaves[16] = new wave(0,5,0);
				randomwaves[17] = new wave(3,2,0);
				randomwaves[18] = new wave(4,20,20);		
				randomwaves[19] = new wave(4,0,20);
				break;
				
			case 4:
				randomwaves[0] = new wave(0,20,20);
				randomwaves[1] = new wave(0,0,20);
				randomwaves[2] = new wave(5,5,20);
				randomwaves[3] = new wave(0,0,0);
				randomwaves[4] = new wave(2,20,20);
				randomwaves[5] = new wave(2,0,20);
				randomwaves[6] = new wave(2,5,20);
				randomwaves[7] = new wave(2,0,0);
				randomwaves[8] = new wave(2,1,20);
				randomwaves[9] = new wave(2,2,20);
				randomwaves[10] = new wave(2,2,5);
				randomwaves[11] = new wave(2,2,0);
				randomwaves[12] = new wave(3,20,20);
				randomwaves[13] = new wave(3,0,20);
				randomwaves[14] = new wave(3,0,0);
				randomwaves[15] = new wave(1,1,20);
				randomwaves[16] = new wave(0,5,0);
				randomwaves[17] = new wave(3,2,0);
				randomwaves[18] = new wave(4,20,20);		
				randomwaves[19] = new wave(4,0,20);
				break;		
				
			default:
				randomwaves[0] = new wave(0,20,20);
				randomwaves[1] = new wave(5,20,20);
				randomwaves[2] = new wave(0,0,20);
				randomwaves[3] = new wave(5,5,20);
				randomwaves[4] = new wave(0,0,0);
				randomwaves[5] = new wave(5,5,5);
				randomwaves[6] = new wave(1,20,20);
				randomwaves[7] = new wave(2,20,20);
				randomwaves[8] = new wave(0,0,0);
				randomwaves[9] = new wave(2,0,20);
				randomwaves[10] = new wave(2,5,20);
				randomwaves[11] = new wave(2,0,0);
				randomwaves[12] = new wave(0,1,20);
				randomwaves[13] = new wave(3,20,20);
				randomwaves[14] = new wave(2,0,5);
				randomwaves[15] = new wave(1,0,0);
				randomwaves[16] = new wave(0,2,5);
				randomwaves[17] = new wave(3,0,20);
				randomwaves[18] = new wave(3,5,20);		
				randomwaves[19] = new wave(4,20,20);
				break;
			}
		
			
			// Upper bounds are exclusive, so index 19 is never drawn. With one wave, hard draws
			// from 4 to 13 and easy from 1 to 7. With three waves, hard draws from 0 to 6, 3 to 11
			// and 7 to 18, and easy from 0 to 3, 0 to 12 and 6 to 13. Because the ranges overlap,
			// the same entry can appear twice.
			switch (qe_numwaves) 									// pick the waves
			{
			case 1:
				if (qe_isHard)
					qe_waves[0] = randomwaves[Random.Range(4,14)];
				else
					qe_waves[0] = randomwaves[Random.Range(1,8)];
				break;
				
			case 2:
				if (qe_isHard)
				{
					qe_waves[0] = randomwaves[Random.Range(2,12)];
					qe_waves[1] = randomwaves[Random.Range(4,19)];
				}
				else
				{
					qe_waves[0] = randomwaves[Random.Range(1,6)];
					qe_waves[1] = randomwaves[Random.Range(4,13)];					
				}
				break;
				
			case 3:
				if (qe_isHard)
				{
					qe_waves[0] = randomwaves[Random.Range(0,7)];
					qe_waves[1] = randomwaves[Random.Range(3,12)];
					qe_waves[2] = randomwaves[Random.Range(7,19)];
				}
				else
				{
					qe_waves[0] = randomwaves[Random.Range(0,4)];
					qe_waves[1] = randomwaves[Random.Range(0,13)];
					qe_waves[2] = randomwaves[Random.Range(6,14)];
				}
				break;
			}
		}
		// This spawns wave 1 for both branches, since Awake set currentwave to 1.
		spawnwave();											// and spawn this wave
		}
}
