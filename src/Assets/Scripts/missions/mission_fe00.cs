/*
 * Runs a wave-based encounter. Start reads the setup from globalvariables and sums a fleet value
 * from the player ship, the two squadmates and the hard flag. It then spawns both escorts, records
 * their screen names, builds the wave list and spawns the first wave. Waves come from
 * globalvariables when the encounter is custom; otherwise getWave picks a random composition for a
 * challenge index near the fleet value. Ship events from missionControl_base drive progress: when
 * the last enemy dies, the next wave spawns at the four spawners farthest from the player, and
 * after the final wave the level ends in success.
 */
using UnityEngine;

public class mission_fe00 : MonoBehaviour {

	public bool fe_isCustom = false;
	public bool fe_isHard = false;
	public bool fe_isCloned = false;
	public int fe_numwaves = 0;
	public wave4[] fe_waves;
	public int playership;
	public GameObject theplayer;
	
	public int second = 1;
	public int third = 2;
	public int fourth = 3;
	public GameObject[] spawners;
	public ship_spawn[] friendlySpawners;
	public int squadmate1;
	public int squadmate2;
	public int currentwave;
	public int wavenum;
	public missionControl_base mcontrol;
	public int far;
	public int bornctr;
	public int destroyctr;
	public int aiValue1;
	public int aiValue2;
	public wave4[] randomwaves;
	public int[] playerValues;
	public int[] aiValues;
	public int baseValue;
	
	void Awake(){
		mcontrol = GetComponent<missionControl_base>();
		// Starts with an empty enemy list, so only ships reported through ShipBorn during this
		// mission are counted.
		mcontrol.enemies = new System.Collections.Generic.List<GameObject>();
		currentwave = 1;
	}
	
	/// <summary>
	/// The events are static, so removing the handlers here stops a disabled mission from still
	/// receiving ship events.
	/// </summary>
	void OnDisable(){
		missionControl_base.onShipDestroyed -= onShipDestroyed;
		missionControl_base.onShipBorn -= onShipBorn;
	}
	// Use this for initialization
	void Start () {
		//mission strings
		string mission_intro = "OBJECTIVE: Destroy All Enemy Ships!";
		mcontrol.UpdateObjectives(mission_intro);
		mcontrol.UpdateMessageSmall(mission_intro);

		
		missionControl_base.onShipDestroyed += onShipDestroyed;
		missionControl_base.onShipBorn += onShipBorn;

		bornctr = 0;
		destroyctr = 0;
		
		
		fe_isCustom = globalvariables.fenc_iscustom;
		fe_isHard = globalvariables.fenc_ishard;
		fe_isCloned = globalvariables.fenc_iscloned;
		fe_numwaves = globalvariables.fenc_numwaves;
		
		squadmate1 = globalvariables.squadmate1;
		squadmate2 = globalvariables.squadmate2;
		playership = globalvariables.shiptype;
		

		print("AI LENGTH:" + aiValues.Length);
		// A squadmate index past the end of aiValues adds nothing to the fleet value.
		if(squadmate1 < aiValues.Length){
			aiValue1 = aiValues[squadmate1];
		}else{
			aiValue1 = 0;
		}
		if(squadmate2 < aiValues.Length){
			aiValue2 = aiValues[squadmate2];
				
		}else{
			aiValue2 = 0;
		}	
		// Example: a player ship value of 3, squadmate values of 2 and 1, and hard mode on give 3
		// + 2 + 1 + 2 = 8.
		baseValue = playerValues[playership] + aiValue1 + aiValue2;
		if (fe_isHard){
			baseValue += 2;
		}
		print("Allied Fleet Value is " + baseValue);
		friendlySpawners[0].SpawnEscort(squadmate1,0);
			// Only values 0 to 2 set a screen name; any other value leaves the entry unset.
			switch(squadmate1){
			case (0):
				mcontrol.squadmate_screens[0] = "screen_a2_frigate";
				break;
			case (1):
				mcontrol.squadmate_screens[0] = "screen_a2_cruiser";
				break;
			case (2):
				mcontrol.squadmate_screens[0] = "screen_a2_bship";
				break;
			}
		friendlySpawners[1].SpawnEscort(squadmate2,1);
			switch(squadmate2){
			case (0):
				mcontrol.squadmate_screens[1] = "screen_a3_frigate";
				break;
			case (1):
				mcontrol.squadmate_screens[1] = "screen_a3_cruiser";
				break;
			case (2):
				mcontrol.squadmate_screens[1] = "screen_a3_bship";
				break;
			}
		// Counts outside 1 to 3 are replaced by a random 1, 2 or 3, since Random.Range excludes
		// its upper integer bound. The switch in waveSetup handles only those counts.
		if (fe_numwaves >= 4 || fe_numwaves <= 0){
			fe_numwaves = Random.Range(1,4);
		}
		
		
		theplayer = GameObject.FindWithTag("Player");
		spawners = new GameObject[6];
		spawners[0] = GameObject.Find("enemy_spawnwarp1");
		spawners[1] = GameObject.Find("enemy_spawnwarp2");
		spawners[2] = GameObject.Find("enemy_spawnwarp3");
		spawners[3] = GameObject.Find("enemy_spawnwarp4");
		spawners[4] = GameObject.Find("enemy_spawnwarp5");
		spawners[5] = GameObject.Find("enemy_spawnwarp6");
		
		// Needs theplayer and spawners set above, because spawnwave measures spawner distances to
		// the player.
		waveSetup();
				
	}
	
	void onShipBorn(GameObject thisenemy, int faction, int groupnum, int type){
		if (faction == 0){
			bornctr += 1;
			print(mcontrol.enemies.Count);
		}
	}

	/// <summary>
	/// missionControl_base removes the ship before raising this event, so a count of zero means the
	/// last enemy of the wave is gone. The type value indexes the kill-count array.
	/// </summary>
	void onShipDestroyed(GameObject thisenemy, int faction, int groupnum, int type){
		if (faction == 0){
			destroyctr += 1;
			print(mcontrol.enemies.Count);
			globalvariables.mission_killcounts[type] += 1;
			if(mcontrol.enemies.Count == 0){
				finishwave();
			}
		}
	}
	
	void finishwave(){
		// Example with 3 waves: the kills that clear waves 1 and 2 spawn waves 2 and 3, and
		// clearing wave 3 meets this test and ends the level.
		if (currentwave >= fe_numwaves){
			mcontrol.endlevel(true);
		}else{
			currentwave += 1;
			string currwave = "Wave Complete. \n\n Begin Wave " + currentwave.ToString();
			mcontrol.UpdateMessageSmall(currwave);
			spawnwave();
		}
	}
	
	void spawnwave() {
		
		//then pick the four farthest ones to spawn.
		
		distcheck();
		// The wave number is 1-based and the array is 0-based, hence the minus one. Each of the
		// wave's four fields goes to one of the four farthest spawners.
		spawners[far].GetComponent<ship_warpspawn>().Spawn(fe_waves[currentwave-1].a);
		spawners[second].GetComponent<ship_warpspawn>().Spawn(fe_waves[currentwave-1].b);
		spawners[third].GetComponent<ship_warpspawn>().Spawn(fe_waves[currentwave-1].c);
		spawners[fourth].GetComponent<ship_warpspawn>().Spawn(fe_waves[currentwave-1].d);
		
	}
	
	/// <summary>
	/// Finds the four spawners farthest from the player with four maximum scans, each skipping the
	/// spawners already chosen. Example: distances 10, 40, 25, 5, 30 and 15 give far 1, second 4,
	/// third 2 and fourth 5. A spawner only wins with a distance above zero, so one at the player's
	/// exact position is never chosen and the matching field keeps its previous value.
	/// </summary>
	void distcheck(){
		    
			float highest = 0.0f;
			print("spawners" + spawners.Length);
			for(int i=0;i<spawners.Length;i++){
				var thisdist = Vector3.Distance(spawners[i].transform.position,theplayer.transform.position);
				if(thisdist > highest){
					highest = thisdist;
					far = i;
				}
			}
			
			highest = 0.0f;
			for(int i=0;i<spawners.Length;i++){
				if (i != far){
					var thisdist = Vector3.Distance(spawners[i].transform.position,theplayer.transform.position);
					if(thisdist > highest){
						highest = thisdist;
						second = i;
					}
				}
			}
			highest = 0.0f;
			for(int i=0;i<spawners.Length;i++){
				if (i != far && i != second){
					var thisdist = Vector3.Distance(spawners[i].transform.position,theplayer.transform.position);
					if(thisdist > highest){
						highest = thisdist;
						third = i;
					}
				}
			}
			highest = 0.0f;
			for(int i=0;i<spawners.Length;i++){
				if (i != far && i != second && i != third){
					var thisdist = Vector3.Distance(spawners[i].transform.position,theplayer.transform.position);
					if(thisdist > highest){
						highest = thisdist;
						fourth = i;
					}
				}
			}
	}
	
	void waveSetup() {
		wavenum = fe_numwaves;
        if(fe_isCustom){
			// Custom waves are used as given. The wave count checked by finishwave still comes
			// from fe_numwaves, not from this array's length.
			fe_waves = globalvariables.fenc_waves;
			// Cloned mode copies the first custom wave into every slot, so all waves match it.
			if (globalvariables.fenc_iscloned){
				for(int i = 0; i<fe_waves.Length; i++){
					fe_waves[i] = fe_waves[0];
				}
			}
		}else{
			fe_waves = new wave4[fe_numwaves];
            
            // Random.Range(-1, 2) adds -1, 0 or 1, and earlier waves take a lower index. With a
            // fleet value of 6 and three waves, wave 1 gets 2 to 4, wave 2 gets 4 to 6 and wave 3
            // gets 5 to 7.
            switch (fe_numwaves){
				case 1:
					//pick 1 wave
					
                    fe_waves[0] = getWave(baseValue + Random.Range(-1, 2));
					break;
				case 2:
					//pick 2 waves
                    
                    fe_waves[0] = getWave(baseValue + Random.Range(-1, 2) - 2);
                    fe_waves[1] = getWave(baseValue + Random.Range(-1, 2));
					
					break;
				case 3:
					//pick 3 waves
                    
                    fe_waves[0] = getWave(baseValue + Random.Range(-1, 2) - 3);
                    fe_waves[1] = getWave(baseValue + Random.Range(-1, 2) - 1);
                    fe_waves[2] = getWave(baseValue + Random.Range(-1, 2));
					break;
			}
		}
		spawnwave();
	}

    /// <summary>
    /// Returns a random entry from the list for the given challenge index. Indexes below 1 are
    /// raised to 1, and indexes above 17 use the default list, which holds the same entries as
    /// index 1. Each entry in a list has an equal chance, since Random.Range with integer bounds
    /// yields every index from 0 to Length minus 1.
    /// </summary>
    wave4 getWave(int challengeIndex)
    {
        // This initial value is always replaced, since every case, including default, assigns
        // output.
        wave4 output = new wave4(20, 20, 20, 20);

        if(challengeIndex < 1)
        {
            challengeIndex = 1;
        }

        switch(challengeIndex)
        {
            case 1:
                wave4[] case1array = new wave4[] 
				{
					new wave4(0,20,20,20),
					new wave4(5,20,20,20),
					new wave4(1,20,20,20)
				};
                output = case1array[Random.Range(0, case1array.Length)];
                break;
            case 2:
				wave4[] case2array = new wave4[] 
				{
					new wave4(0,0,20,20),
					new wave4(1,20,20,20),
					new wave4(2,20,20,20),
					new wave4(5,5,20,20),
				};
                output = case2array[Random.Range(0, case2array.Length)];
                break;
            case 3:
                wave4[] case3array = new wave4[] { new wave4(1, 0, 20, 20), new wave4(1, 5, 20, 20), new wave4(0, 0, 0, 20), new wave4(5, 5, 5, 20) };
                output = case3array[Random.Range(0, case3array.Length)];
                break;
            case 4:
                wave4[] case4array = new wave4[] { new wave4(0, 0, 0, 0), new wave4(5, 5, 5, 5), new wave4(2, 1, 20, 20), new wave4(3, 20, 20, 20) };
                output = case4array[Random.Range(0, case4array.Length)];
                break;
            case 5:
                wave4[] case5array = new wave4[] { new wave4(1, 0, 0, 0), new wave4(1, 5, 5, 5), new wave4(2, 2, 20, 20), new wave4(2, 0, 0, 20) };
                output = case5array[Random.Range(0, case5array.Length)];
                break;
            case 6:
				wave4[] case6array = new wave4[] 
				{
					new wave4(3,0,0,20),
					new wave4(2,2,0,20),
					new wave4(1,1,1,1),
				};
                output = case6array[Random.Range(0, case6array.Length)];
                break;
            case 7:
				wave4[] case7array = new wave4[] 
				{
					new wave4(3,1,20,20),
					new wave4(3,0,0,20),
					new wave4(2,2,2,20),
				};
                output = case7array[Random.Range(0, case7array.Length)];
                break;
            case 8:
				wave4[] case8array = new wave4[] 
				{
					new wave4(3,1,0,20),
					new wave4(3,5,5,5),
					new wave4(2,2,1,1),
					new wave4(3,0,0,0),
					new wave4(3,3,20,20),
				};
                output = case8array[Random.Range(0, case8array.Length)];
                break;
            case 9:
                wave4[] case9array = new wave4[] { new wave4(4, 0, 0, 0), new wave4(3, 3, 1, 20), new wave4(3, 2, 2, 20) };
                output = case9array[Random.Range(0, case9array.Length)];
                break;
            case 10:
                wave4[] case10array = new wave4[] { new wave4(4, 1, 0, 20), new wave4(3, 2, 1, 1), new wave4(4, 3, 20, 20), new wave4(4, 1, 1, 0) };
                output = case10array[Random.Range(0, case10array.Length)];
                break;
            case 11:
                wave4[] case11array = new wave4[] { new wave4(4, 2, 2, 20), new wave4(3, 3, 1, 1), new wave4(3, 3, 2, 20) };
                output = case11array[Random.Range(0, case11array.Length)];
                break;
            case 12:
                wave4[] case12array = new wave4[] { new wave4(3, 3, 3, 20), new wave4(4, 4, 20, 20), new wave4(3, 2, 2, 2) };
                output = case12array[Random.Range(0, case12array.Length)];
                break;
            case 13:
                wave4[] case13array = new wave4[] { new wave4(3, 3, 2, 2), new wave4(4, 3, 1, 1), new wave4(3, 2, 2, 2) };
                output = case13array[Random.Range(0, case13array.Length)];
                break;
            case 14:
                wave4[] case14array = new wave4[] { new wave4(4, 3, 2, 1), new wave4(4, 3, 1, 1), new wave4(3, 3, 3, 2) };
                output = case14array[Random.Range(0, case14array.Length)];
                break;
            case 15:
                wave4[] case15array = new wave4[] { new wave4(4, 4, 0, 0), new wave4(4, 3, 2, 2) };
                output = case15array[Random.Range(0, case15array.Length)];
                break;
            case 16:
				wave4[] case16array = new wave4[] 
				{
					new wave4(4,4,4,20),
					new wave4(4,4,3,3),
					new wave4(4,3,3,3),
				};
                output = case16array[Random.Range(0, case16array.Length)];
                break;
            case 17:
				wave4[] case17array = new wave4[] 
				{
					new wave4(4,4,4,20),
					new wave4(4,4,3,3),
					new wave4(4,4,4,4),
				};
                output = case17array[Random.Range(0, case17array.Length)];
                break;
            default:
				wave4[] defaultarray = new wave4[] 
				{
					new wave4(0,20,20,20),
					new wave4(5,20,20,20),
					new wave4(1,20,20,20)
				};
                output = defaultarray[Random.Range(0, defaultarray.Length)];
                break;
        }

        return output;

    }

	
}
