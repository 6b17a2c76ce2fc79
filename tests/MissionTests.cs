// The mission jobs J15-J23, through the mission scenes as the example builds them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestGame;

public class MissionTests {
	/// <summary>
	/// Looked up again on every read, so after Start or Restart it returns the mission control of
	/// the scene that is loaded now, not one from a scene already left.
	/// </summary>
	static missionControl_base Mc { get { return Get<missionControl_base>("mission_setup"); } }
	static string Message { get { return Mc.msmall.mylabel.text; } }
	static string Objectives { get { return Mc.objective.text; } }

	// Hull hits that destroy each ship; the game reports the deaths on the next frame.
	static void Kill(params GameObject[] ships) {
		// Each ship takes 1e6 damage at a point one unit ahead of it along its forward axis, an
		// amount the tests rely on to destroy any ship in one call. All the ships are hit before
		// the single Step, so their deaths are reported in the same frame.
		foreach (GameObject s in ships) s.GetComponent<ship_stats>().TakeDamage(1e6f, s.transform.position + s.transform.forward, Quaternion.identity, "hrg");
		Host.Step();
	}
	/// <summary>
	/// ToArray copies the list first, because the deaths reported on the next step remove ships
	/// from Mc.enemies.
	/// </summary>
	static void KillEnemies() { Kill(Mc.enemies.ToArray()); }
	static GameObject Friendly(int type) {
		// Objects without ship_stats are skipped. First throws if no friendly of that type exists,
		// which fails the test.
		return Mc.friendlies.First(f => f.GetComponent<ship_stats>() != null && f.GetComponent<ship_stats>().shiptype == type);
	}
	static string Types(IEnumerable<GameObject> ships) {
		// Sorted so the comparison ignores spawn order: ships of types 5, 0 and 2 give "0,2,5".
		return string.Join(",", ships.Select(s => s.GetComponent<ship_stats>().shiptype).OrderBy(t => t));
	}
	/// <summary>
	/// Entries of 9 and above are dropped, so a wave slot of 20 counts as no ship: Types(2, 0, 20)
	/// gives "0,2", the same string the two spawned ships produce.
	/// </summary>
	static string Types(params int[] wave) { return string.Join(",", wave.Where(t => t < 9).OrderBy(t => t)); }
	/// <summary>
	/// Reloads the level after the test has changed globals, so that the mission setup reads the
	/// new settings. The Step and the half-second run come before the first assertions on the
	/// spawned enemies.
	/// </summary>
	static void Restart(string level) {
		Host.LoadLevel(level);
		Host.Step();
		Host.Run(0.5f);
	}
	/// <summary>
	/// The result flag and a positive mission time are checked at once. The scene must then still
	/// be loaded after wait minus half a second, and be post_mission one second later: with a wait
	/// of 6, still in the level at 5.5 s and in post_mission by 6.5 s.
	/// </summary>
	static void AssertEndsIn(bool success, float wait) {
		Assert.Equal(success, globalvariables.mission_success);
		Assert.True(globalvariables.mission_time > 0f);
		string level = Application.loadedLevelName;
		Host.Run(wait - 0.5f);
		Assert.Equal(level, Application.loadedLevelName);
		Host.Run(1f);
		Assert.Equal("post_mission", Application.loadedLevelName);
	}

	[Fact]
	public void J15_MissionControlFollowsShipsCyclesNearestTargetsAndEndsLevel() {
		Start("tut00");
		Host.Run(0.5f);
		GameObject player = Mc.player;
		// Ordered by distance from the player's position at this moment, which is the order that r
		// and the cycle button are expected to step through.
		GameObject[] near = Mc.enemies.OrderBy(e => Vector3.Distance(e.transform.position, player.transform.position)).ToArray();
		Assert.Equal(3, near.Length);
		Assert.Contains(player, Mc.friendlies);
		Assert.Equal("OBJECTIVE: Destroy All Enemy Targets!", Message);

		Key("r");
		Assert.Same(near[0], targeter.target);
		Key("r");
		Assert.Same(near[1], targeter.target);
		Assert.True(Click("btn_tcycle"));
		Assert.Same(near[2], targeter.target);
		// After three more seconds the opening objective text has been replaced by a single space.
		Host.Run(3f);
		Assert.Equal(" ", Message);

		// Killing the middle target leaves the other two. They are compared in z order so that
		// list order does not matter.
		Kill(near[1]);
		Assert.Equal(new[] { near[0], near[2] }, Mc.enemies.OrderBy(e => e.transform.position.z).ToArray());
		Kill(near[0], near[2]);
		Assert.Empty(Mc.enemies);
		// With every enemy gone, cycling gives no target.
		Key("r");
		Assert.Null(targeter.target);
		Assert.Equal("Mission Successful", Message);
		AssertEndsIn(true, 6f);
	}

	[Fact]
	public void J15_TargetLookPicksThePanelAtTheCentreAndTheTitleFades() {
		Start("tut00");
		UILabel title = Get<UILabel>("missionTitle");
		// The title starts fully transparent and is faded in to alpha 1 (to two decimal places)
		// after 1.5 seconds.
		Assert.Equal(0f, title.color.a);
		Host.Run(1.5f);
		Assert.Equal(1f, title.color.a, 2);

		// The enemy at x 0 is straight ahead of the player, so it is the one at the screen centre
		// that t selects.
		GameObject ahead = Mc.enemies.First(e => e.transform.position.x == 0f);
		Key("t");
		Assert.Same(ahead, targeter.target);
		Kill(ahead);
		Assert.Null(targeter.target);
		// With nothing left at the centre, t leaves the target empty instead of picking another
		// enemy.
		Host.Run(0.1f);
		Key("t");
		Assert.Null(targeter.target);

		// By about 5.5 s the title is inactive, and GameObject.Find only returns active objects,
		// so it gives null.
		Host.Run(4f);
		Assert.Null(GameObject.Find("missionTitle"));
		Assert.False(title.gameObject.activeSelf);
	}

	[Fact]
	public void J16_TutorialCountsTargetsDownAndSucceedsAtZero() {
		Start("tut00");
		Host.Run(0.5f);
		Assert.EndsWith("Targets Remaining: 3", Objectives);
		GameObject[] targets = Mc.enemies.ToArray();
		ship_stats first = targets[0].GetComponent<ship_stats>();
		// The first target is hit twice, once directly and once through Kill. The type-6 kill
		// count and the remaining count still drop by one only, so the repeated hit on the dying
		// ship is not counted a second time.
		first.TakeDamage(1e6f, first.transform.position, Quaternion.identity, "hrg");
		Kill(targets[0]);
		Assert.Equal("Targets Remaining: 2", Message);
		Assert.EndsWith("Targets Remaining: 2", Objectives);
		Assert.Equal(1, globalvariables.mission_killcounts[6]);
		Kill(targets[1]);
		Assert.EndsWith("Targets Remaining: 1", Objectives);
		Assert.False(globalvariables.mission_success);
		Kill(targets[2]);
		Assert.Equal(3, globalvariables.mission_killcounts[6]);
		AssertEndsIn(true, 6f);
	}

	[Fact]
	public void J17_ThreeWavesFromTheFarthestSpawnersThenSuccess() {
		Start("test01");
		Host.Run(0.5f);
		mission_test01 m = Get<mission_test01>("mission_setup");
		for (int wave = 1; wave <= 3; wave++) {
			Vector3 p = Mc.player.transform.position;
			// The three of the six spawners that are farthest from the player's current position.
			// Their names are sorted so the result does not depend on order.
			string[] farthest = Enumerable.Range(1, 6).Select(i => GameObject.Find("enemy_spawnwarp" + i))
				.OrderByDescending(s => Vector3.Distance(s.transform.position, p)).Take(3).Select(s => s.name).OrderBy(n => n).ToArray();
			// waves is indexed from 0, while the wave number runs from 1 to 3.
			wave w = m.waves[wave - 1];
			Assert.Equal(wave, m.currentwave);
			Assert.Equal(Types(w.a, w.b, w.c), Types(Mc.enemies));
			// Assert.Subset checks that the second set lies within the first: every enemy must
			// have warped in at one of the three farthest spawners.
			Assert.Subset(new HashSet<string>(farthest), new HashSet<string>(Mc.enemies.Select(e => e.GetComponent<ship_stats>().warppoint.name)));
			if (wave == 2) {
				// Losing one type-0 friendly during wave 2 is what spoils the bonus checked after
				// the loop.
				Kill(Friendly(0));
				Assert.Equal("Friendly ship destroyed!", Message);
			}
			// the next waves are drawn from where the player is now, halfway out to spawner 6
			if (wave == 1) Mc.player.transform.position = GameObject.Find("enemy_spawnwarp6").transform.position * 0.5f;
			// Clearing a wave brings the next one and its message within 0.2 s. After the third
			// wave, no further wave message is expected.
			KillEnemies();
			Host.Run(0.2f);
			if (wave < 3) Assert.Equal("More enemy ships have entered the area!", Message);
		}
		// The bonus note records the failure together with the number of friendlies lost.
		Assert.Equal("BONUS - FAILED\nFriendly units lost: 1", globalvariables.mission_notes);
		AssertEndsIn(true, 6f);
	}

	[Fact]
	public void J18_CargoRaidClockFreightersFrigatesAndSuccess() {
		Start("test02");
		mission_test02 m = Get<mission_test02>("mission_setup");
		// The clock starts at 10:00 and drops whole seconds: 5.1 s in, it reads 9:55, and the
		// freighter warning has appeared.
		Assert.Equal("Mission Time: 10:00", m.clocklabel.text);
		Assert.Equal("BONUS - FAILED\nDestroy freighters escaping from Nav B", globalvariables.mission_notes);
		Host.Run(5.1f);
		Assert.Equal("Mission Time: 9:55", m.clocklabel.text);
		Assert.Equal("Two freighters are trying to escape at Nav B!", Message);
		Assert.Contains("BONUS: Destroy freighters escaping from nav B", Objectives);

		// Freighters are told apart from the other enemies only by their name prefix.
		GameObject[] freighters = Mc.enemies.Where(e => e.name.StartsWith("enemy_freighter")).ToArray();
		Kill(freighters);
		Assert.Equal("Freighters destroyed! Bonus objective complete!", Message);
		Assert.Equal("BONUS - COMPLETED\nDestroy freighters escaping from Nav B", globalvariables.mission_notes);
		// Once both freighters are dead, two targets remain.
		Assert.Contains("Targets Remaining: 2", Objectives);

		// Two more minutes, about 125 s in all, bring the clock to 7:55 and the frigate in at its
		// own warp point.
		Host.Run(120f, 0.1f);
		Assert.Equal("Mission Time: 7:55", m.clocklabel.text);
		GameObject frigate = Mc.enemies.Single(e => e.name.StartsWith("enemy_frigate"));
		Assert.Equal("frigate_spawnwarp", frigate.GetComponent<ship_stats>().warppoint.name);
		Assert.Equal("Enemy frigate has entered the area!", Message);
		// Only the containers are killed. The mission still succeeds with the frigate alive, so
		// the frigate is not among the required targets.
		Kill(Mc.enemies.Where(e => e.name.StartsWith("enemy_container")).ToArray());
		Assert.Contains(frigate, Mc.enemies);
		AssertEndsIn(true, 6f);
	}

	[Fact]
	public void J18_EscapesSpoilTheBonusAndRunningOutOfTimeFails() {
		Start("test02");
		mission_test02 m = Get<mission_test02>("mission_setup");
		// If the freighters are left alone, both escape within two minutes. The two required
		// targets stay and the bonus stays failed.
		Assert.True(Host.RunUntil(() => m.fescaped == 2, 120f, 0.1f));
		Assert.Equal("Both freighters escaped! Targets Remaining: 2", Message);
		Assert.Contains("BONUS: Destroy freighters - failed", Objectives);
		Assert.Equal(2, Mc.enemies.Count);
		Assert.Equal("BONUS - FAILED\nDestroy freighters escaping from Nav B", globalvariables.mission_notes);

		// (int) truncates the current time, so the new limit lies up to one second ahead: at
		// Time.time 130.7 it is 131, 0.3 s away, well inside the three seconds allowed.
		m.maxtime = (int)Time.time + 1;
		Assert.True(Host.RunUntil(() => m.oot, 3f));
		Assert.Equal("Mission Time: 0:00", m.clocklabel.text);
		Assert.Equal("Enemy main fleet approcahing! We're out of time!", Message);
		AssertEndsIn(false, 6f);
	}

	[Fact]
	public void J19_ReinforcementsTenSecondsAfterFirstEnemiesThenSuccess() {
		Start("test03");
		Host.Run(0.5f);
		Assert.Equal("The fleets are engaging! We'd better get in there!", Message);
		Assert.Equal("OBJECTIVE: Destroy all enemy ships!", Objectives);
		Assert.Equal(2, Mc.enemies.Count);
		// Clearing the opening pair leaves the area empty 9.5 s later. The reinforcements arrive
		// within the next 0.6 s, both from reinforce spawners.
		KillEnemies();
		Host.Run(9.5f);
		Assert.Empty(Mc.enemies);
		Host.Run(0.6f);
		Assert.Equal(new[] { "reinforce_spawnwarp1", "reinforce_spawnwarp2" }, Mc.enemies.Select(e => e.GetComponent<ship_stats>().warppoint.name).OrderBy(n => n));
		Assert.Equal("Enemy Reinforcements have entered the area and are targeting our ships!", Message);

		// Losing a type-0 friendly keeps the bonus, while losing the type-2 flagship fails it and
		// changes the notes.
		Kill(Friendly(0));
		Assert.StartsWith("BONUS - SUCCESS", globalvariables.mission_notes);
		Kill(Friendly(2));
		Assert.Equal("Our flagship's been destroyed!", Message);
		Assert.Equal("BONUS - Failed\nThe Battleship \"Heart of Tarventar\" was lost.", globalvariables.mission_notes);
		KillEnemies();
		// The extra Step is needed because the success message appears one frame after the deaths
		// are reported.
		Host.Step();
		Assert.Equal("All enemy ships destroyed, sir.", Message);
		AssertEndsIn(true, 6f);
	}

	[Fact]
	public void J20_StationDefenceIntroEventsFreighterEscapeAndSuccess() {
		// skipped stays null until the static cinematic-end event fires. The finally block removes
		// the handler so a failed assertion cannot leave it attached for later tests.
		bool? skipped = null;
		missionControl_base.EvCineEnd ended = s => skipped = s;
		missionControl_base.onCineEnd += ended;
		try {
			Start("test04");
			CinematicControls cine = Get<CinematicControls>("CineCams");
			GUI_Gameplay gui = Get<GUI_Gameplay>("NGUI_Main");
			mission_test04 m = Get<mission_test04>("mission_setup");
			Transform ship = Mc.player.transform;
			Quaternion heading = ship.rotation;
			// Steering right is held during the cinematic to show that the ship's heading does not
			// change until the cinematic ends.
			Host.SetAxis("Horizontal", 1f);
			Host.Run(1.5f);
			for (int cam = 0; cam < 3; cam++) {
				// In each three-second interval exactly one of the three cinematic cameras is
				// active and enabled, in order. The main GUI is hidden and the cinematic GUI is
				// shown throughout.
				Assert.Equal(new[] { cam == 0, cam == 1, cam == 2 }, cine.cineCams.Select(c => c.activeSelf && c.camera.enabled));
				Assert.False(gui.MainGUI.activeSelf);
				Assert.True(gui.cineGUI.activeSelf);
				Assert.Equal(heading, ship.rotation);
				Assert.Null(skipped);
				Host.Run(3f);
			}
			Assert.Equal("Stay sharp, though. That won't be the end of it.", Message);
			// false, not null: the event fired when the cinematic ran to its end.
			Assert.False(skipped);
			Assert.True(cine.maincam.enabled);
			Assert.True(gui.MainGUI.activeSelf);
			Assert.False(gui.cineGUI.activeSelf);
			Assert.NotEqual(heading, ship.rotation);
			Host.SetAxis("Horizontal", 0f);

			// About 20 s after the intro, the freighter's nav is enabled and the freighter AI is
			// navigating towards it.
			Host.Run(14f, 0.1f);
			Assert.EndsWith("Escort the evacuation freighter to Nav A.", Objectives);
			Host.Run(6f, 0.1f);
			Assert.True(m.freighterNav.GetComponent<PlayerNav>().enabled);
			Assert.Equal(ship_AI.AIMode.navigate, m.freighter.GetComponent<ship_AI>().currentAI);
			KillEnemies();

			Host.Run(42f, 0.1f);
			Assert.Equal("Enemy frigates going after the freighter! Hold them off!.", Message);
			// Every frigate in this wave has the freighter as its mission target.
			Assert.All(Mc.enemies, e => Assert.Same(m.freighter, e.GetComponent<ship_AI>().missionTarget));
			KillEnemies();
			ship_AI freighter = m.freighter.GetComponent<ship_AI>();
			// Enemies are killed at each check so that the freighter survives. It must start
			// warping out within 10 units of its nav point.
			Assert.True(Host.RunUntil(() => { KillEnemies(); return freighter.warpingout; }, 60f, 0.1f));
			Assert.InRange(Vector3.Distance(freighter.transform.position, m.freighterNav.transform.position), 0f, 10f);
			// freighter == null uses Unity's equality for destroyed objects, so the check becomes
			// true once the freighter has been removed.
			Assert.True(Host.RunUntil(() => { KillEnemies(); return freighter == null; }, 10f, 0.1f));
			Assert.Equal("The freighter is away! Thank you, captain.", Message);
			Assert.EndsWith("Nav A(complete),", Objectives);

			// Reaching event 12 does not end the mission on its own. Success comes only after the
			// remaining events are played out, with the station bar still full.
			Assert.True(Host.RunUntil(() => { KillEnemies(); return m.eventctr >= 12; }, 200f, 0.2f));
			Host.Run(1f, 0.1f);
			Assert.False(globalvariables.mission_success);
			Assert.True(Host.RunUntil(() => { KillEnemies(); return globalvariables.mission_success; }, 200f, 0.2f));
			Assert.Equal(1f, m.stationHealth.value);
			Host.Run(10f);
			// In the final ten seconds, two friendlies arrive from warp points whose names start
			// with group7.
			Assert.Equal(2, Mc.friendlies.Count(f => f.GetComponent<ship_stats>() != null && f.GetComponent<ship_stats>().warppoint != null && f.GetComponent<ship_stats>().warppoint.name.StartsWith("group7")));
			Assert.StartsWith("Well done Captain.", Message);
			AssertEndsIn(true, 5f);
		} finally {
			missionControl_base.onCineEnd -= ended;
		}
	}

	[Fact]
	public void J20_StationBarFollowsAndLosingStationOrFreighterFails() {
		Start("test04");
		mission_test04 m = Get<mission_test04>("mission_setup");
		ship_stats station = m.station.GetComponent<ship_stats>();
		// The damage is shield1 plus 40% of the hull, and it lands on the front. The front shield
		// absorbs its part and the station bar then reads 0.6.
		station.TakeDamage(station.shield1 + station.health * 0.4f, station.transform.position + station.transform.forward, Quaternion.identity, "hrg");
		Host.Run(0.1f);
		Assert.Equal(0.6f, m.stationHealth.value, 3);
		// Losing the damaged ship fails only the bonus. Losing the station afterwards fails the
		// mission.
		Kill(m.damagedship.gameObject);
		Assert.Equal("BONUS - FAILED\nThe UTS Vigilant was destroyed.", globalvariables.mission_notes);
		Kill(m.station);
		Assert.Equal("They... they took out the station. Sir, command is giving the order to withdraw.", Message);
		AssertEndsIn(false, 6f);

		// Start loads the level again, so the freighter-loss case runs in a fresh scene within the
		// same test.
		Start("test04");
		m = Get<mission_test04>("mission_setup");
		Kill(m.freighter);
		Assert.Equal("The freighter was destroyed. My God, all those people...", Message);
		AssertEndsIn(false, 6f);
	}

	[Fact]
	public void J21_SurvivalWavesByShipTypeGrowHarderAndKillsCount() {
		Start("surv00");
		// The ship type is set after Start and before Restart, so the reloaded survival mission
		// uses ship type 2 for its opening waves.
		globalvariables.shiptype = 2;
		Restart("surv00");
		mission_surv00 m = Get<mission_surv00>("mission_setup");
		Assert.EndsWith("Current Wave: 1", Objectives);
		// The four openers allowed for this ship type. A slot of 20 is dropped by Types.
		string[] battleshipOpeners = { Types(0, 0, 0), Types(5, 5, 5), Types(2, 0, 20), Types(2, 5, 5) };
		Assert.Contains(Types(Mc.enemies), battleshipOpeners);
		for (int wave = 2; wave <= 4; wave++) {
			int kills = globalvariables.mission_killcount;
			// The counts are cloned before the kills, and each dead ship's type is added, so the
			// global per-type counts must grow by exactly these ships.
			int[] counts = (int[])globalvariables.mission_killcounts.Clone();
			GameObject[] ships = Mc.enemies.ToArray();
			foreach (GameObject s in ships) counts[s.GetComponent<ship_stats>().shiptype]++;
			Kill(ships);
			Assert.Equal(kills + ships.Length, globalvariables.mission_killcount);
			Assert.Equal(counts, globalvariables.mission_killcounts);
			Assert.Equal("Wave Complete. \n\n Begin Wave " + wave, Message);
			Host.Run(0.2f);
			// rollmin rises by one with each wave: wave 2 gives 1, and wave 4 gives 3.
			Assert.Equal(wave - 1, m.rollmin);
			// The new wave must be one of survwaves from index rollmin up to rollmax minus one,
			// the window that Skip and Take cut out.
			wave[] window = m.survwaves.Skip(m.rollmin).Take(m.rollmax - m.rollmin).ToArray();
			Assert.Contains(Types(Mc.enemies), window.Select(w => Types(w.a, w.b, w.c)));
		}
		Assert.Equal(Types(3, 20, 20), Types(m.survwaves[6].a, m.survwaves[6].b, m.survwaves[6].c));
	}

	[Fact]
	public void J21_LevelSurvivalAddsShipsAsKillsAreCounted() {
		Start("survival");
		Host.Run(0.5f);
		Assert.Single(Mc.enemies);
		// The player is moved to z 100 so that the distances to the spawners, and with them the
		// choice of spawners, change.
		GameObject.FindWithTag("Player").transform.position = new Vector3(0, 0, 100f);
		Kill(Mc.enemies[0]);
		Host.Run(0.5f);
		Assert.Equal(2, Mc.enemies.Count);
		// from the two spawners farthest from the player, though the nearer of them comes later in the list
		Assert.Contains(Get<ship_warpspawn>("enemy_spawnwarp4").shipscript.gameObject, Mc.enemies);
		Assert.Contains(Get<ship_warpspawn>("enemy_spawnwarp5").shipscript.gameObject, Mc.enemies);
		// After the first kill the global kill count is still 0. After four kills it reads 1.
		Assert.Equal(0, globalvariables.mission_killcount);
		Kill(Mc.enemies[0]);
		Host.Run(0.5f);
		Assert.Single(Mc.enemies);
		Kill(Mc.enemies[0]);
		Host.Run(0.5f);
		// Killing the single remaining enemy raises the number on the field to three.
		Assert.Equal(3, Mc.enemies.Count);
		Kill(Mc.enemies[0]);
		Host.Run(0.5f);
		Assert.Equal(3, Mc.enemies.Count);
		Assert.Equal(1, globalvariables.mission_killcount);
	}

	[Fact]
	public void J22_QuickEncounterPlaysTheCustomWavesThenSucceeds() {
		Start("qe00");
		// Globals are set between Start and Restart, because the mission reads them when the level
		// loads.
		globalvariables.enc_iscustom = true;
		globalvariables.enc_numwaves = 2;
		globalvariables.enc_waves[0] = new wave(2, 0, 20);
		globalvariables.enc_waves[1] = new wave(1, 5, 0);
		Restart("qe00");
		Assert.Equal(Types(2, 0, 20), Types(Mc.enemies));
		KillEnemies();
		Assert.Equal("Wave Complete. \n\n Begin Wave 2", Message);
		Host.Run(0.2f);
		Assert.Equal(Types(1, 5, 0), Types(Mc.enemies));
		KillEnemies();
		Assert.Equal("Mission Successful", Message);
		AssertEndsIn(true, 6f);
	}

	[Fact]
	public void J22_ClonedHardAndRandomWavesFollowTheSettings() {
		Start("qe00");
		// When waves are cloned, the second wave repeats the first, three type-3 ships, instead of
		// enc_waves[1].
		globalvariables.enc_iscustom = globalvariables.enc_iscloned = true;
		globalvariables.enc_numwaves = 2;
		globalvariables.enc_waves[0] = new wave(3, 0, 0);
		globalvariables.enc_waves[1] = new wave(1, 20, 20);
		Restart("qe00");
		KillEnemies();
		Host.Run(0.2f);
		Assert.Equal(Types(3, 0, 0), Types(Mc.enemies));

		globalvariables.enc_iscustom = false;
		globalvariables.enc_ishard = true;
		globalvariables.enc_numwaves = 1;
		Restart("qe00");
		mission_qe00 m = Get<mission_qe00>("mission_setup");
		// In hard random mode, the opening wave comes from randomwaves indices 4 to 13.
		Assert.Contains(Types(Mc.enemies), m.randomwaves.Skip(4).Take(10).Select(w => Types(w.a, w.b, w.c)));
		Assert.Equal(1, m.wavenum);

		globalvariables.enc_numwaves = 7;
		Restart("qe00");
		// Asking for seven non-custom waves still leaves wavenum between 1 and 3 after loading.
		Assert.InRange(Get<mission_qe00>("mission_setup").wavenum, 1, 3);
	}

	[Fact]
	public void J23_FleetEncounterSpawnsSquadmatesAsWingmenAndPlaysCustomWaves() {
		Start("fe00");
		// Squadmate values 1 and 0 give a cruiser wingman and then a frigate wingman, with
		// matching screens in the same order.
		globalvariables.squadmate1 = 1;
		globalvariables.squadmate2 = 0;
		globalvariables.fenc_iscustom = true;
		globalvariables.fenc_numwaves = 2;
		globalvariables.fenc_waves[0] = new wave4(0, 0, 20, 20);
		globalvariables.fenc_waves[1] = new wave4(2, 1, 5, 20);
		Restart("fe00");
		Assert.Equal(new[] { "ucte_cruiser(Clone)", "ucte_frigate(Clone)" }, Mc.wingmen.Select(w => w.name));
		Assert.All(Mc.wingmen, w => Assert.True(w.GetComponent<ship_AI>().isWingman));
		Assert.Equal(new[] { "screen_a2_cruiser", "screen_a3_frigate" }, Mc.squadmate_screens);
		// wave4(0, 0, 20, 20) yields two type-0 ships once the 20s are dropped.
		Assert.Equal(Types(0, 0), Types(Mc.enemies));
		KillEnemies();
		Host.Run(0.2f);
		Assert.Equal(Types(2, 1, 5), Types(Mc.enemies));
		KillEnemies();
		AssertEndsIn(true, 6f);
	}

	// A one-wave fleet encounter started from the menu: the player's ship, the type and both squadmates chosen by their buttons.
	static string FleetWave(int nextShips, bool hard, params string[] squadmateClicks) {
		// Each squadmate click is sent to both FShip5 and FShip6, so both squadmates move
		// together.
		Start("start");
		Click("btn_mission_fe00");
		// Each NextShip press moves the player's ship one step: none gives the frigate, and two
		// gives the battleship used below.
		for (int i = 0; i < nextShips; i++) Click("btn_NextShip");
		if (hard) Click("FBtn_TypeUp");
		// Two presses lower the wave count to the single wave this helper plays.
		Click("Fbtn_PrevNumWaves");
		Click("Fbtn_PrevNumWaves");
		foreach (string c in squadmateClicks) {
			Click("FShip5/" + c);
			Click("FShip6/" + c);
		}
		Click("btn_panel3");
		Click("btn_setupstart");
		Host.Run(0.5f);
		// Returns the sorted types of the opening wave so the caller can compare them with the
		// allowed tables.
		return Types(Mc.enemies);
	}

	[Fact]
	public void J23_FleetValueSetsTheWaveAndAnUnknownSquadmateIsLeftOut() {
		// a frigate alone, squadmates "None": fleet value 1, getWave's tables 1-2
		Assert.Contains(FleetWave(0, false, "prev"), new[] { "0", "5", "1", "0,0", "2", "5,5" });
		// Host.Log holds the logged fleet value that decides which tables are used.
		Assert.Contains("Allied Fleet Value is 1", Host.Log);
		// Choosing "None" leaves that wingman slot null instead of spawning a ship.
		Assert.Null(Mc.wingmen[1]);
		// a battleship and two battleship squadmates, hard: fleet value 3 + 3 + 3 + 2, tables 10-12
		Assert.Contains(FleetWave(2, true, "next", "next"), new[] { "0,1,4", "1,1,2,3", "3,4", "0,1,1,4", "2,2,4", "1,1,3,3", "2,3,3", "3,3,3", "4,4", "2,2,2,3" });
		Assert.Contains("Allied Fleet Value is 11", Host.Log);
		// The first wingman is the battleship squadmate chosen with "next".
		Assert.Equal("ucte_battleship(Clone)", Mc.wingmen[0].name);
		KillEnemies();
		AssertEndsIn(true, 6f);
	}
}
