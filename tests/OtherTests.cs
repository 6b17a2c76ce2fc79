// The older parts (J34-J37) and the post-mission, viewer and office scenes (J38-J40). The older parts
// are in no scene of this game: their objects are built here as their old scenes held them.
using UnityEngine;
using Xunit;
using static TestGame;
using static StarswarmExample.Build;

public class OtherTests {
	/// <summary>
	/// Enumerating a Transform yields only its direct children, so grandchildren are not listed.
	/// </summary>
	static Transform[] Kids(Transform t) {
		var list = new System.Collections.Generic.List<Transform>();
		foreach (Transform c in t) list.Add(c);
		return list.ToArray();
	}

	// J34: the older enemy (enemy_health, a turret, its shot and target panel) and a warp point with an
	// entry point inside its trigger (the old AI that flew ships in is not in the code), in the tutorial.
	static enemy_warpspawn OldEnemies() {
		GameObject shot = Host.Prefab(null, () => {
			GameObject go = Obj("enemy_shot", null, "isrg", EnemyShots);
			Collider<SphereCollider>(go, true, 0.2f);
			Add<enemy_shootmove>(go);
			return go;
		});
		// The target panel keeps its hull bar; its Targetable is off, it reads ship_stats, which this set has not.
		GameObject panel = Host.Prefab(null, () => {
			GameObject go = Obj("targetpanel", null, null, UI);
			Add<Targetable>(go, t => { t.hullbar = Slider(go.transform, "hullbar"); t.enabled = false; });
			return go;
		});
		GameObject enemy = Host.Prefab(null, () => {
			GameObject go = Obj("old_enemy", null, "enemy", Ships);
			Renderer(go);
			Add<AudioSource>(go);
			Collider<BoxCollider>(go, false, 2f);
			GameObject guns = Obj("guns", go.transform);
			Add<AudioSource>(guns);
			// With 20 hull and 5 for each shield, the missile test expects the front shield
			// emptied and the hull at 17.5.
			enemy_health h = Add<enemy_health>(go, e => {
				e.health = 20f;
				e.shield = 5f;
				e.kaboom = e.boom = StarswarmExample.Prefabs.Explosion.transform;
				e.prefabBlast = StarswarmExample.Prefabs.Hit.transform;
				e.particles1 = Add<ParticleSystem>(Obj("smoke1", go.transform)).gameObject;
				e.particles2 = Add<ParticleSystem>(Obj("smoke2", go.transform)).gameObject;
				e.particles3 = Add<ParticleSystem>(Obj("smoke3", go.transform)).gameObject;
				e.aura = Off(Obj("aura", go.transform));
				e.targetpanel = panel;
			});
			// The guns fire only within -60 to 60 degrees, and they report through the same
			// enemy_health that counts the ship's death.
			Add<enemy_weaponshoot>(guns, w => { w.prefabBlast = shot.transform; w.guns = guns.transform; w.shipscript = h; w.angmin = -60; w.angmax = 60; });
			return go;
		});
		GameObject warp = Obj("old_spawnwarp", null, null, WarpPoints);
		// The warp point sits at (15, 0, 30), facing the origin where the tutorial player starts.
		warp.transform.position = new Vector3(15f, 0, 30f);
		warp.transform.rotation = Quaternion.LookRotation(-warp.transform.position);
		Collider<SphereCollider>(warp, true, 5f);
		// The entry point is 3 units behind the warp point's centre, inside its 5-unit trigger
		// sphere.
		Transform entry = Obj("entrypoint", warp.transform, new Vector3(0, 0, -3f)).transform;
		// A second, self-spawning spawner is placed on the opposite side, at (-15, 0, 30).
		Add<enemy_spawn>(Obj("old_spawn", null, new Vector3(-15f, 0, 30f)), s => { s.enemies = new[] { enemy }; s.enemytype = 0; s.selfspawn = true; });
		return Add<enemy_warpspawn>(warp, w => { w.enemies = new[] { enemy }; w.entrypoint = entry; });
	}
	static void Hit(GameObject ship, string tag, Vector3 side) {
		// Builds a trigger named and tagged after the weapon, placed at the ship plus side turned
		// by the ship's rotation. Vector3.forward strikes the front quadrant and Vector3.right the
		// right one. The Step lets the trigger contact take effect.
		GameObject shot = Obj(tag, null, tag);
		shot.transform.position = ship.transform.position + ship.transform.rotation * side;
		Collider<SphereCollider>(shot, true, 0.3f);
		Host.Step();
	}

	[Fact]
	public void J34_WarpedInOldEnemyFiresTakesQuadrantDamageDiesAndIsCounted() {
		Start("tut00");
		missionControl_base mc = Get<missionControl_base>("mission_setup");
		playerstats player = GameObject.FindWithTag("Player").GetComponent<playerstats>();
		enemy_warpspawn spawner = OldEnemies();
		Host.Step();
		// After Spawn(5) the mission lists four enemies. The warp-in from Spawn(0) then brings the
		// objective to five targets.
		spawner.Spawn(5);
		Host.Step();
		Assert.Equal(4, mc.enemies.Count);
		spawner.Spawn(0);
		Host.Run(0.5f);
		enemy_health ship = spawner.shipscript;
		Assert.Contains(ship.gameObject, mc.enemies);
		Assert.Equal(Ships, ship.gameObject.layer);
		Assert.EndsWith("Targets Remaining: 5", Text("objectives"));

		Hit(ship.gameObject, "missl", Vector3.forward);
		// One missile empties only the front shield and takes the hull from 20 to 17.5. The other
		// three shields stay at 5.
		Assert.Equal(new[] { 0f, 5f, 5f, 5f, 17.5f }, new[] { ship.shield1, ship.shield2, ship.shield3, ship.shield4, ship.health });
		// a trigger that is no weapon neither hurts the ship nor is destroyed
		Hit(ship.gameObject, "Untagged", Vector3.forward);
		Assert.Equal(17.5f, ship.health);
		Assert.NotNull(GameObject.Find("Untagged"));
		// Two more missiles destroy the ship. ship == null then holds through Unity's equality for
		// destroyed objects, the enemy list drops back to four, and the type-0 kill is counted.
		Hit(ship.gameObject, "missl", Vector3.forward);
		Hit(ship.gameObject, "missl", Vector3.forward);
		Host.Step();
		Assert.True(ship == null);
		Assert.Equal(4, mc.enemies.Count);
		Assert.Equal(1, globalvariables.mission_killcounts[0]);
		Assert.EndsWith("Targets Remaining: 4", Text("objectives"));
		Host.Run(3f);
		// After three seconds the player's four shields together are below full, so the old guns
		// have hit the player.
		Assert.True(player.shield1 + player.shield2 + player.shield3 + player.shield4 < 4 * player.shield);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J34_EmpOnAnOldEnemysSideEmptiesThatShieldAndSilencesItsGunsForEightSeconds() {
		Start("tut00");
		enemy_warpspawn spawner = OldEnemies();
		Host.Step();
		spawner.Spawn(0);
		Host.Run(0.5f);
		enemy_health ship = spawner.shipscript;
		enemy_weaponshoot guns = ship.GetComponentInChildren<enemy_weaponshoot>();
		Hit(ship.gameObject, "emp", Vector3.right);
		// An EMP from the right empties only shield4 and leaves the hull at 20. It disables the
		// ship and shows the aura.
		Assert.Equal(new[] { 5f, 5f, 5f, 0f, 20f }, new[] { ship.shield1, ship.shield2, ship.shield3, ship.shield4, ship.health });
		Assert.True(ship.disabled);
		Assert.True(ship.aura.activeSelf);
		// The guns are not ready within 7.5 s but are ready within the following second, so they
		// are silenced for about eight seconds.
		Assert.False(Host.RunUntil(() => guns.weapready, 7.5f, 0.1f));
		Assert.True(Host.RunUntil(() => guns.weapready, 1f, 0.1f));
		Assert.False(ship.aura.activeSelf);
		// a shot on a standing shield leaves its spark for the spark's lifespan
		Hit(ship.gameObject, "srg", Vector3.forward);
		Host.Step();
		// The spark object is found one step after the shot on the standing front shield.
		Assert.NotNull(GameObject.Find("hit(Clone)"));
	}

	// J35/J36: the old touch-screen objects, as their scenes held them.
	static GameObject Gui<T>(string name) where T : MonoBehaviour {
		// The texture and the audio source are added before T, so both already exist on the object
		// when T is added.
		GameObject go = Obj(name);
		Add<GUITexture>(go);
		Add<AudioSource>(go);
		Add<T>(go);
		return go;
	}
	static Rect Inset(string name) { return Get<GUITexture>(name).pixelInset; }
	static void Finger(Vector2 at, TouchPhase phase = TouchPhase.Began, float dx = 0f) {
		// A single touch with the given phase and horizontal delta is set for the following Step.
		Host.SetTouches(new Touch { position = at, phase = phase, deltaPosition = new Vector2(dx, 0), deltaTime = 0.02f });
		Host.Step();
	}
	static void Drag(Vector2 from, Vector2 to) {
		// Nine samples from start to end inclusive, Began first and Moved after. Dragging from y
		// 290 to 500 moves 26.25 px per sample. The touches are cleared at the end so the drag
		// finishes.
		for (int i = 0; i <= 8; i++) Finger(from + (to - from) * (i / 8f), i == 0 ? TouchPhase.Began : TouchPhase.Moved);
		Host.SetTouches();
	}

	[Fact]
	public void J35_OldTouchControlsSetSpeedFireAndDistanceAndPlaceTexturesFromScreen() {
		Start("splash");
		// A 1024×600 screen at 160 dpi, against which the texture insets below are placed.
		Host.SetScreen(1024, 600, 160f);
		Camera("MainCamera", null, "MainCamera");
		Add<playerstats>(Obj("player", null, "Player", Player), p => p.enabled = false);
		Gui<speedslider>("speedslider");
		Gui<distslider>("distslider");
		Gui<shoot>("shoot");
		Gui<sliderback>("sliderback");
		Gui<sliderback2>("sliderback2");
		Gui<splash_background>("splash_background");
		Host.Step();
		// sliderback's right edge meets the screen edge (934 + 90 = 1024), and sliderback2's top
		// meets it (510 + 90 = 600).
		Assert.Equal(new Rect(934, 270, 90, 180), Inset("sliderback"));
		Assert.Equal(new Rect(664, 510, 240, 90), Inset("sliderback2"));
		Assert.Equal(new Rect(0, 0, 1024, 600), Inset("splash_background"));
		Assert.Equal(0f, speedslider.speed);
		Assert.Equal(1f, distslider.distance, 3);

		// Dragging up the speed slider raises the speed to 3. Dragging left along the distance
		// slider gives 1.5. A drag away from both sliders leaves the speed unchanged.
		Drag(new Vector2(979, 290), new Vector2(979, 500));
		Assert.Equal(3f, speedslider.speed, 3);
		Drag(new Vector2(789, 555), new Vector2(600, 555));
		Assert.Equal(1.5f, distslider.distance, 3);
		Drag(new Vector2(100, 300), new Vector2(100, 100));
		Assert.Equal(3f, speedslider.speed, 3);

		// Holding the fire button fires only while a target is set, and the end of the touch stops
		// it.
		Finger(new Vector2(964, 60));
		Assert.False(shoot.fire);
		targeter.target = Obj("enemy");
		Host.Step();
		Assert.True(shoot.fire);
		Finger(new Vector2(964, 60), TouchPhase.Ended);
		Assert.False(shoot.fire);
		Assert.Empty(Host.Errors);
	}

	static void Tap(string name, TouchPhase phase = TouchPhase.Began) {
		// With no name, the tap lands at viewport (0, 0), the bottom-left pixel. Otherwise the
		// object's viewport position is scaled to screen pixels.
		Vector3 v = name == null ? Vector3.zero : UnityEngine.Camera.main.WorldToViewportPoint(Find(name).transform.position);
		Finger(new Vector2(v.x * Screen.width, v.y * Screen.height), phase);
		// Clearing the touches and stepping again makes each tap last only one frame.
		Host.SetTouches();
		Host.Step();
	}

	[Fact]
	public void J36_SplashMenuRotatesCyclesShipQuitsAndLoadsByTouch() {
		Start("splash");
		GameObject menu = Obj("splash_menu");
		Camera("MainCamera", menu.transform, "MainCamera").transform.localPosition = Vector3.zero;
		string[] buttons = { "btn_start", "btn_quit", "btn_level1", "btn_level2", "btn_survival", "btn_prevship", "btn_nextship", "btn_back" };
		for (int i = 0; i < buttons.Length; i++) {
			// btn_index counts from 1 in array order.
			int index = i + 1;
			// The first two buttons sit at x -2 and 2, ten units ahead. The others sit at x -10,
			// with y from (i % 3) * 2 - 2 (so -2, 0 or 2) and z of -3 or 3, for the view after the
			// menu turns.
			Vector3 at = i < 2 ? new Vector3(i * 4f - 2f, 0, 10f) : new Vector3(-10f, (i % 3) * 2f - 2f, i < 5 ? -3f : 3f);
			Collider<BoxCollider>(Obj(buttons[i], null, at), false, 1f);
			Add<btn_script>(Find(buttons[i]), s => s.btn_index = index);
		}
		Add<splash_menu>(menu);
		Host.Step();
		// A tap on empty space does not start the menu turning.
		Tap(null);
		Assert.False(menu.GetComponent<splash_menu>().rotating);
		Tap("btn_start");
		Host.Run(1.3f);
		// 1.3 s after start is tapped, the menu has turned to about 270 degrees of yaw.
		Assert.InRange(menu.transform.eulerAngles.y, 269f, 271f);
		Tap("btn_nextship");
		// Next goes to 1 and then back to 0, and prev from 0 gives 1, so the selection wraps.
		Assert.Equal(1, globalvariables.shiptype);
		Tap("btn_nextship");
		Assert.Equal(0, globalvariables.shiptype);
		Tap("btn_prevship");
		Assert.Equal(1, globalvariables.shiptype);
		Tap("btn_back");
		Host.Run(1.3f);
		Assert.InRange(Quaternion.Angle(menu.transform.rotation, Quaternion.identity), 0f, 1f);
		// A Moved touch on quit does nothing. Only a touch that begins on the button quits.
		Tap("btn_quit", TouchPhase.Moved);
		Assert.False(Host.QuitRequested);
		Tap("btn_quit");
		Assert.True(Host.QuitRequested);
		Tap("btn_start");
		Host.Run(1.3f);
		Tap("btn_survival");
		Assert.Equal("survival", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// 1 if the background clone exists, 2 if its setup clone exists, and 3 if both do.
	/// </summary>
	static int Shown(string name) { return (GameObject.Find(name + "(Clone)") != null ? 1 : 0) + (GameObject.Find(name + "_setup(Clone)") != null ? 2 : 0); }

	[Fact]
	public void J37_BackgroundAndSetupOfTheChosenLocationAreInstantiated() {
		Start("qe00");
		globalvariables.enc_background = 2;
		Host.LoadLevel("qe00");
		Host.Step();
		// Background 2 instantiates both objects for the third location and nothing for the
		// others.
		Assert.Equal(new[] { 0, 0, 3 }, System.Array.ConvertAll(StarswarmExample.MissionScene.Backgrounds, Shown));
		globalvariables.enc_background = 7;
		Host.LoadLevel("qe00");
		Host.Step();
		int[] shown = System.Array.ConvertAll(StarswarmExample.MissionScene.Backgrounds, Shown);
		// With the value 7, exactly one location has both its objects, since the sum is 3 and one
		// entry equals 3.
		Assert.Equal(3, System.Linq.Enumerable.Sum(shown));
		Assert.Contains(3, shown);
		Assert.Empty(Host.Errors);
	}

	static void EndMission(string mission, bool success, float time, params int[] kills) {
		globalvariables.lastmission = mission;
		globalvariables.mission_success = success;
		globalvariables.mission_time = time;
		// Kill counts are written by ship-type index, and indices not passed keep their earlier
		// values.
		for (int i = 0; i < kills.Length; i++) globalvariables.mission_killcounts[i] = kills[i];
		Host.LoadLevel("post_mission");
		Host.Step();
	}
	static string Score(string label) { return Text("UI Root/scorepanel/" + label); }

	[Fact]
	public void J38_PostMissionScoresSurvivalKeepsHighScorePerShipAndRestarts() {
		Start("post_mission");
		// Two type-0 kills at 100 points and one type-1 kill at 175 give 375. 125 s shows as 2:05.
		EndMission("surv00", true, 125f, 2, 1);
		Assert.Equal("SURVIVAL", Score("label_success"));
		Assert.Equal("375pts", Score("label_score"));
		Assert.Equal("2:05", Score("label_time"));
		Assert.Equal("Frigate\nDestroyer\n", Score("label_SubScoreA"));
		Assert.Equal("200 pts\n175 pts\n", Score("label_SubScoreC"));
		Assert.Equal("NEW HIGH SCORE FOR THIS SHIP!", Score("label_missionNotes"));
		// A later score of 100 does not replace the stored 375, so the notes show the current high
		// for the Frigate.
		EndMission("surv00", true, 60f, 1);
		Assert.Equal("Current High Score for Frigate: 375", Score("label_missionNotes"));
		// Each ship type has its own key: type 0 writes scoreSurv01 and type 1 writes scoreSurv02.
		// The two scores stay apart.
		globalvariables.shiptype = 1;
		EndMission("surv00", true, 60f, 1);
		Assert.Equal("NEW HIGH SCORE FOR THIS SHIP!", Score("label_missionNotes"));
		Assert.Equal(375, PlayerPrefs.GetInt("scoreSurv01"));
		Assert.Equal(100, PlayerPrefs.GetInt("scoreSurv02"));
		Assert.True(Click("UI Root/scorepanel/btn_restart"));
		Assert.Equal("surv00", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J38_FailureShowsNotesMedalHoldsPanelMenuReturnsAndScoreClearClears() {
		Start("post_mission");
		PlayerPrefs.SetInt("scoreSurv03", 900);
		PlayerPrefs.Save();
		// The notes and the medal are set before the scene loads. The medal is cleared again
		// afterwards.
		globalvariables.mission_notes = "BONUS: lost";
		globalvariables.mission_medal = true;
		EndMission("test01", false, 30f);
		globalvariables.mission_medal = false;
		Assert.Equal("FAILED", Score("label_success"));
		Assert.Equal("BONUS: lost", Score("label_missionNotes"));
		// The notes are emptied once they have been shown.
		Assert.Equal(string.Empty, globalvariables.mission_notes);
		// The score panel stays hidden until about four seconds after the scene loads.
		Assert.False(Find("UI Root/scorepanel").activeSelf);
		Host.Run(4.1f);
		Assert.True(Find("UI Root/scorepanel").activeSelf);
		// A scoreClear with clearOn set deletes the saved survival scores when it runs.
		Add<scoreClear>(Obj("scoreClear_on"), s => s.clearOn = true);
		Host.Step();
		Assert.False(PlayerPrefs.HasKey("scoreSurv03"));
		Assert.True(Click("UI Root/scorepanel/btn_menu"));
		Assert.Equal("start", Application.loadedLevelName);
		Host.Step();
		Assert.True(Click("btn_squit"));
		Assert.True(Host.QuitRequested);
		// keepPrefs reloads the start scene without resetting preferences, which shows that the
		// deletion was saved.
		Start("start", keepPrefs: true);
		Assert.False(PlayerPrefs.HasKey("scoreSurv03"));
	}

	[Fact]
	public void J39_ViewerCyclesShipsWithTextDiagramAndTabsAndClosesToStart() {
		Start("viewer");
		Transform target = Find("ShipTarget").transform;
		Assert.Equal("Frigate", Text("UI Root/shipName"));
		Click("UI Root/btn_next");
		Assert.Equal("Cruiser", Text("UI Root/shipName"));
		Assert.StartsWith("Cruiser\nWeapons: Missiles, Mine Layer.", Text("UI Root/infoPanel/infoScroll/shipInfo"));
		// Only the newly chosen model is a child of the target, so the previous model has been
		// removed.
		Assert.Equal("ship_1_cruiser(Clone)", Assert.Single(Kids(target)).name);
		Assert.True(Find("UI Root/diagrams/diagram_1").activeSelf);
		Assert.False(Find("UI Root/diagrams/diagram_0").activeSelf);
		// Two prev presses from the Cruiser wrap around to the Intrepid.
		Click("UI Root/btn_prev");
		Click("UI Root/btn_prev");
		Assert.Equal("Intrepid", Text("UI Root/shipName"));
		Assert.Equal("ship_5_intrepid(Clone)", Assert.Single(Kids(target)).name);
		Assert.Equal(400f, Get<TweenPosition>("UI Root/infoPanel").to.x);

		Assert.True(Click("UI Root/tab_diagram"));
		// A second click on the open tab returns false.
		Assert.False(Click("UI Root/tab_diagram"));
		Assert.True(Find("UI Root/diagrams").activeSelf);
		Assert.False(Find("UI Root/infoPanel").activeSelf);
		Assert.True(Find("UI Root/tab_diagram/backing").activeSelf);
		Assert.False(Find("UI Root/tab_info/backing").activeSelf);
		// With its content set to null, switching to the info tab must still succeed without
		// errors.
		Get<shipswap>("UI Root/SwapControl").tabItems[1] = null; // a tab with no content
		Assert.True(Click("UI Root/tab_info"));
		Assert.True(Find("UI Root/infoPanel").activeSelf);

		// Escape shows the loading panel first and loads start within 0.6 s.
		Key("escape");
		Assert.True(Find("UI Root/loading").activeSelf);
		Host.Run(0.6f);
		Assert.Equal("start", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J39_ViewerZoomStopsAtTheShipsClosestAndPinchAndDragTurnOrZoom() {
		Start("viewer");
		Transform rig = Find("CamRig").transform;
		Host.Run(0.5f);
		Click("UI Root/btn_next");
		Host.SetAxis("Mouse ScrollWheel", 1f);
		Host.Step();
		// Scrolling in is clamped at a rig scale of 0.5, and scrolling out for 0.1 s reaches 2.5.
		Assert.Equal(0.5f, rig.localScale.x);
		Host.SetAxis("Mouse ScrollWheel", -1f);
		Host.Run(0.1f);
		Assert.Equal(2.5f, rig.localScale.x);
		Host.SetAxis("Mouse ScrollWheel", 0f);
		// Two touches spreading from 100 to 300 pixels apart zoom in and take the scale below 2.4.
		Host.SetTouches(new Touch { position = new Vector2(400, 300) }, new Touch { position = new Vector2(500, 300) });
		Host.Step();
		Host.SetTouches(new Touch { position = new Vector2(300, 300) }, new Touch { position = new Vector2(600, 300) });
		Host.Step();
		Assert.InRange(rig.localScale.x, 0.5f, 2.4f);
		// A one-finger drag of 50 pixels turns the rig instead of zooming it.
		Finger(new Vector2(400, 300));
		Finger(new Vector2(450, 300), TouchPhase.Moved, 50f);
		Assert.NotEqual(0f, rig.eulerAngles.y);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J40_OfficeTurnsWithinLimitsOutlinesUnderReticleAndFlyersRespawn() {
		Start("office");
		OfficeCam cam = Get<OfficeCam>("OfficeView_Controls");
		Material terminal = Get<office_interactable>("terminal").myMat, model = Get<office_interactable>("ship_model").myMat;
		// At the start the terminal is under the reticle, so it carries the outline shader in
		// yellow.
		Assert.Same(cam.outLineShader, terminal.shader);
		Assert.Equal(Color.yellow, terminal.colors["_OutlineColor"]);
		Host.SetAxis("Horizontal", 1f);
		Host.Run(0.3f);
		// After 0.3 s of turning, neither object is under the reticle, and both are back on
		// Diffuse.
		Assert.Equal("Diffuse", terminal.shader.name);
		Assert.Equal("Diffuse", model.shader.name);
		Host.Run(1.5f);
		// Turning stops within one degree past yMax, and the camera's yaw matches totalYRot.
		Assert.InRange(cam.totalYRot, cam.yMax, cam.yMax + 1f);
		Assert.Equal(cam.totalYRot, cam.transform.eulerAngles.y, 2);
		Assert.Same(cam.outLineShader, model.shader);
		// the reticle going straight from one object onto another
		Vector3 modelAt = Find("ship_model").transform.position;
		Find("ship_model").transform.position = new Vector3(0, 50f, 0);
		Find("terminal").transform.position = modelAt;
		Host.Step();
		Assert.Same(cam.outLineShader, terminal.shader);
		Assert.Equal("Diffuse", model.shader.name);

		spawner flyby = Get<spawner>("spawner_flyby_frigate");
		// The flyer leaves within 15 s and is respawned 20 to 45 s after the countdown starts.
		Assert.True(Host.RunUntil(() => GameObject.Find("flyby_frigate(Clone)") == null, 15f, 0.1f));
		Assert.True(flyby.spawnReady);
		Assert.True(Host.RunUntil(() => GameObject.Find("flyby_frigate(Clone)") != null, 46f, 0.1f));
		Assert.InRange(Time.time - flyby.countDownStart, 20f, 45f);
		Key("escape");
		Assert.Equal("start", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J40_TouchStickTurnsTheViewAndAxisInsideDeadZoneDoesNot() {
		Start("office");
		OfficeCam cam = Get<OfficeCam>("OfficeView_Controls");
		// An axis of 0.05 lies inside the dead zone and does not turn the view.
		Host.SetAxis("Horizontal", 0.05f);
		Host.Run(0.5f);
		Assert.Equal(0f, cam.totalYRot);
		Host.SetAxis("Horizontal", 0f);
		Finger(new Vector2(200, 200));
		// The stick base is placed at the touch point.
		Assert.Equal(new Vector3(200, 200, 0), Find("joyback").transform.position);
		// Dragging left and down turns the view to its yaw limit and to between -10 and -12
		// degrees of pitch.
		Finger(new Vector2(100, 150), TouchPhase.Moved);
		Host.Run(0.5f);
		Assert.InRange(cam.totalYRot, cam.yMin - 1f, cam.yMin);
		Assert.InRange(cam.totalXRot, -12f, -10f);
		Host.SetTouches();
		Host.Step();
		// Releasing the touch parks the stick base off screen at minus the screen size.
		Assert.Equal(new Vector3(-Screen.width, -Screen.height, 0), Find("joyback").transform.position);
	}
}
