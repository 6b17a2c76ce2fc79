// A mission scene: cameras, the in-game NGUI HUD with its pause and settings panels, mission control
// with the mission script the level names, the player's spawn point, the combat area, the enemy warp
// spawners and each mission's own ships and points.
using System;
using UnityEngine;
using static StarswarmExample.Build;

namespace StarswarmExample {

	/// <summary>
	/// Builds the objects of every mission level. Build lays down what all missions share, Hud
	/// returns the interface that later steps attach to, and the switch adds each level's own
	/// script and ships, with Mission04 taking the largest level.
	/// </summary>
	public static class MissionScene {
		/// <summary>
		/// OtherPrefabs registers backgrounds/&lt;name&gt; and
		/// backgrounds/setups/&lt;name&gt;_setup for each entry here, so a name added here gets
		/// both prefabs that the qe00 background control is handed.
		/// </summary>
		public static readonly string[] Backgrounds = { "nebula", "asteroids", "gasgiant" };

		/// <summary>
		/// Each name in Game.MissionLevels has a case in the switch below; any other level string
		/// would get only the shared objects. The shared part comes first because several cases
		/// read gui, setup, mc and the six spawners.
		/// </summary>
		public static void Build(string level) {
			GlobalMaker();
			Add<AudioSource>(Obj("musicSource", null, "musicSource"));
			Brightness();
			Renderer(Obj("guides", null, "guides"));
			Camera main = Camera("MainCamera", Obj("camrig").transform, "MainCamera");
			main.transform.localPosition = new Vector3(0, 0.25f, -1f);
			// The camera was made under camrig, so its parent is the rig and the control script
			// sits there; the local position above puts the camera a quarter unit up and one unit
			// back from the rig's origin.
			camera_control_alt2 rig = Add<camera_control_alt2>(main.transform.parent.gameObject);
			Camera sky = Camera("skycam", null);
			Add<skycam>(sky.gameObject);
			Add<billboard_sky>(Renderer(Obj("sun", null, new Vector3(0, 200f, 600f))).gameObject, b => b.skycam = sky.transform);
			Add<dustview>(Renderer(Obj("dustcloud", null, new Vector3(0, 0, 80f))).gameObject);
			GameObject dust = Obj("dust");
			// Kept in the order dust_s, dust_m, dust_l, which is the order particlefollow receives
			// them in.
			ParticleSystem[] sizes = { Add<ParticleSystem>(Obj("dust_s", dust.transform)), Add<ParticleSystem>(Obj("dust_m", dust.transform)), Add<ParticleSystem>(Obj("dust_l", dust.transform)) };
			Add<particlefollow>(dust, p => p.particlesizes = sizes);
			// Built before mission control so that gui can take mc, and so that the title label
			// and the test02 and test04 widgets can be parented under gui.MainGUI.
			GUI_Gameplay gui = Hud(main, rig);

			GameObject setup = Obj("mission_setup");
			Add<AudioSource>(setup);
			missionControl_base mc = Add<missionControl_base>(setup, m => m.playercam = main.gameObject);
			gui.mcontrol = mc;
			// The title label is given the level string as its third argument; labelFader gets a
			// fade rate of 5 and an up time of 4.
			Add<labelFader>(Label(gui.MainGUI.transform, "missionTitle", level).gameObject, f => { f.faderate = 5; f.upTime = 4f; });
			Add<player_maker>(Obj("player_spawn"), p => p.selfspawn = true);
			Add<targeter>(Obj("targeter"));
			// Both areas are spheres around the origin, so the 250 radius warning zone lies wholly
			// inside the 400 radius fail zone.
			Area<perimeter_warning>("perimeter_warning", 250f);
			Area<perimeter_fail>("perimeter_fail", 400f);
			// Six hostile group 0 spawners around the origin, 60 degrees apart and each 10 units
			// farther out: i = 0 sits at (0, 0, 120) and i = 3 at 180 degrees and 150 units, about
			// (0, 0, -150). Of the cases below, only test03 and survival use them.
			ship_warpspawn[] spawners = new ship_warpspawn[6];
			for (int i = 0; i < spawners.Length; i++) {
				float a = i * 60f;
				spawners[i] = WarpSpawner("enemy_spawnwarp" + (i + 1), Quaternion.Euler(0, a, 0) * new Vector3(0, 0, 120f + i * 10f), false, 0);
			}

			switch (level) {
			case "tut00":
				Add<mission_tut00>(setup);
				// Three self-spawning hostile spawners of ship type 6 in a loose line: x = -8, 0,
				// 8 at z = 30, 35, 40.
				for (int i = 0; i < 3; i++) Spawn(new Vector3(i * 8f - 8f, 0, 30f + i * 5f), false, 6);
				break;
			case "test01":
				Add<mission_test01>(setup);
				Spawn(new Vector3(-10f, 0, -5f), true, 0);
				break;
			case "test02":
				Add<mission_test02>(setup, m => {
					m.clocklabel = Label(gui.MainGUI.transform, "clocklabel");
					// This extra group 1 spawner stands straight ahead at z = 150 and is set to
					// ship type 0.
					m.spawner = WarpSpawner("frigate_spawnwarp", new Vector3(0, 0, 150f), false, 1);
					m.spawner.shiptype = 0;
				});
				// Place loads enemies/ paths that Prefabs.Register registers, and Game.Start runs
				// that before the first level loads; these two containers join group 2.
				Place("enemies/enemy_container", new Vector3(-20f, 0, 90f), 2);
				Place("enemies/enemy_container", new Vector3(20f, 0, 90f), 2);
				GameObject navB = Obj("NavB", null, new Vector3(0, 0, 220f));
				// Two freighters at x = -5 and 5, z = 140, in group 3, each routed to NavB, 80
				// units beyond them.
				for (int i = 0; i < 2; i++) Navigate(Place("enemies/enemy_freighter", new Vector3(i * 10f - 5f, 0, 140f), 3), navB);
				break;
			case "test03":
				Add<mission_test03>(setup, m => m.spawners = new[] {
					WarpSpawner("reinforce_spawnwarp1", new Vector3(-60f, 0, 140f), false, 0),
					WarpSpawner("reinforce_spawnwarp2", new Vector3(60f, 0, 140f), false, 0)
				});
				// Two self-spawning friendly spawners behind the start, of types 2 and 0; then the
				// first two shared spawners, at 0 and 60 degrees, are switched to spawn type 0 on
				// their own.
				Spawn(new Vector3(-15f, 0, -10f), true, 2);
				Spawn(new Vector3(15f, 0, -10f), true, 0);
				spawners[0].selfspawn = spawners[1].selfspawn = true;
				spawners[0].shiptype = spawners[1].shiptype = 0;
				break;
			case "test04":
				Mission04(setup, mc, gui, main);
				break;
			case "surv00":
				Add<mission_surv00>(setup);
				break;
			case "survival":
				// Wires all six shared spawners into the survival script, each as both its object
				// and its script, in the order they were built.
				Add<level_survival>(Obj("level_survival"), l => {
					l.spawn1 = spawners[0].gameObject; l.script1 = spawners[0];
					l.spawn2 = spawners[1].gameObject; l.script2 = spawners[1];
					l.spawn3 = spawners[2].gameObject; l.script3 = spawners[2];
					l.spawn4 = spawners[3].gameObject; l.script4 = spawners[3];
					l.spawn5 = spawners[4].gameObject; l.script5 = spawners[4];
					l.spawn6 = spawners[5].gameObject; l.script6 = spawners[5];
				});
				break;
			case "qe00":
				Add<mission_qe00>(setup);
				Add<background_control>(Obj("background"), b => {
					b.genlevel = true;
					b.backGroundNames = Backgrounds;
					// Each setup name is derived from the entry at the same index, so nebula pairs
					// with nebula_setup.
					b.setupNames = Array.ConvertAll(Backgrounds, n => n + "_setup");
				});
				break;
			case "fe00":
				Add<mission_fe00>(setup, m => {
					m.aiValues = new[] { 1, 2, 3 };
					m.playerValues = new[] { 1, 2, 3, 2, 2, 3 };
					// Spawner, unlike Spawn, leaves selfspawn and shiptype unset on these two
					// friendly points.
					m.friendlySpawners = new[] { Spawner(new Vector3(-10f, 0, -5f), true), Spawner(new Vector3(10f, 0, -5f), true) };
				});
				break;
			}
		}

		// The HUD: speed, zoom and shield bars, hull, fire, target cycle, pause and equipment buttons, messages.
		static GUI_Gameplay Hud(Camera main, camera_control_alt2 rig) {
			// The interface root sits 10000 units up, away from the play area around the origin;
			// the gui camera and every panel below hang from it.
			Transform root = Obj("UI Root", null, new Vector3(0, 10000, 0)).transform;
			Camera guiCam = Camera("guiCam", root, null, true);
			GameObject ngui = Obj("NGUI_Main", root);
			GUI_Gameplay g = Add<GUI_Gameplay>(ngui);
			equipManager em = Add<equipManager>(ngui);
			g.eManager = em;
			g.maincam = rig;
			g.playerCam = main;
			// Three interface colours that share an alpha of 181 out of 255, about 71 percent
			// opacity.
			g.green1 = new Color32(120, 255, 204, 181);
			g.yellow1 = new Color32(250, 253, 132, 181);
			g.red1 = new Color32(255, 57, 57, 181);
			// MainGUI is stored on gui, and its transform is the parent for the HUD widgets; Build
			// and Mission04 also parent labels and sliders under it.
			Transform hud = (g.MainGUI = Obj("MainGUI", root)).transform;
			g.centerSprite = Sprite(hud, "centerSprite");
			g.objectives = Label(hud, "objectives");
			g.shipDisplay = Sprite(hud, "shipDisplay");
			g.label_health = Label(hud, "label_health");
			g.warningLabel = Obj("warningLabel", hud);
			Add<UILabel>(g.warningLabel);
			Add<blinker>(g.warningLabel);
			GameObject message = Obj("messageSmall", hud);
			g.mSmall = Add<messageSmall_controller>(message, m => {
				m.mylabel = Label(message.transform, "message");
				m.screenImage = Sprite(message.transform, "screen");
			});
			// Only the fire, cycle and pause buttons are kept on gui; the equipment and weapon
			// buttons are built without a stored reference.
			g.btn_fire = Button<btn_fire>(hud, "btn_fire").GetComponent<UIButton>();
			g.btn_cycle = Button<btn_tcycle>(hud, "btn_tcycle").GetComponent<UIButton>();
			g.btn_pause = Button<btn_pause>(hud, "btn_pause", null, "btn4toggle").GetComponent<UIButton>();
			Button<btn_eqpt>(hud, "btn_eqpt");
			Button<btn_weap>(hud, "btn_weap");
			g.speedslider = Slider(hud, "speedslider", g, "OnSpeedChange");
			Add<SliderControl>(g.speedslider.gameObject);
			g.speedslider.value = 0f;
			g.zoomslider = Slider(hud, "zoomslider", g, "DoZoom");
			Add<SliderControl>(g.zoomslider.gameObject, s => s.zoom = true);
			// Four shield sliders, numbered 1 to 4 like the four shield quarters that
			// Prefabs.Shields gives each ship.
			g.shield1 = Slider(hud, "shield1");
			g.shield2 = Slider(hud, "shield2");
			g.shield3 = Slider(hud, "shield3");
			g.shield4 = Slider(hud, "shield4");
			// This object must keep the name reticle, because the gamepad button further down
			// looks it up with GameObject.Find.
			Add<reticle>(Obj("reticle", hud), r => { r.guiCam = guiCam; Add<UISprite>(r.gameObject); });
			em.equipment = new equippable[3];
			em.buttonslots = new UIButton[3];
			em.barslots = new UISlider[3];
			// Three slots, each with an activate button and a bar at the same index in their
			// arrays. slot copies i so that each lambda keeps its own value, 0 to 2, rather than
			// the shared loop variable, which ends at 3.
			for (int i = 0; i < 3; i++) {
				int slot = i;
				Transform holder = Obj("slot" + (i + 1), hud).transform;
				em.buttonslots[i] = Button<btn_activate>(holder, "btn_activate" + (i + 1), b => b.slot = slot).GetComponent<UIButton>();
				em.barslots[i] = Slider(holder, "bar" + (i + 1));
			}
			// The index order w01 to w04 matches Catalog.WeaponNames, and the cooldowns are 8, 12
			// and 4. Weapon type 5 on w03 is the same value that Prefabs gives the mine
			// emplacement.
			em.weapList = new[] {
				Equipment<equippable_weapon>("w01", e => { e.weaptype = (int)weaptypes.missile; e.coolDown = 8f; }),
				Equipment<equippable_weapon>("w02", e => { e.weaptype = (int)weaptypes.pbeam; e.coolDown = 12f; }),
				Equipment<equippable_weapon>("w03", e => { e.weaptype = 5; e.coolDown = 4f; }),
				Equipment<dummyweapon>("w04", null)
			};
			// The index order e01 to e04 matches Catalog.EquipmentNames; the overcharge and the
			// shield battery get 1 by 1 blank textures for their auras.
			em.equipList = new[] {
				Equipment<equippable_booster>("e01", null),
				Equipment<equippable_overcharge>("e02", e => e.aura_oc = new Texture2D(1, 1)),
				Equipment<equippable_overshield>("e03", null),
				Equipment<equippable_shieldbatt>("e04", e => e.aura_batt = new Texture2D(1, 1))
			};
			g.boostaudio = Obj("boostaudio", root);
			Add<AudioSource>(g.boostaudio);

			// The skip button must stay named btn_cineskip, because Mission04 finds it by that
			// child name to set its last camera.
			g.cineGUI = Obj("cineGUI", root);
			Button<btn_cineskip>(g.cineGUI.transform, "btn_cineskip");
			Off(g.cineGUI);
			GameObject pause = g.pausepanel = Obj("pausepanel", root);
			g.message = Label(pause.transform, "message");
			// The continue button calls gui's PauseToggle. It is reused below as the pause panel's
			// continue button and as the only start button of the gamepad test.
			g.btn_continue = OnClick(Button(pause.transform, "btn_continue"), g, "PauseToggle");
			Add<pauseEnable>(pause, p => p.continueButton = g.btn_continue.gameObject);
			Button<btn_load>(pause.transform, "btn_restart", b => b.reset = true);
			// Restart sets reset, while the menu button names the start level, which
			// Game.BuildScene turns into the menu scene.
			Button<btn_load>(pause.transform, "btn_menu", b => b.thisscene = "start");
			Button<btn_endmission>(pause.transform, "btn_endmission");
			Button<btn_quit>(pause.transform, "btn_quit");
			Button<btn_settings2>(pause.transform, "btn_settings2");
			// Both windows are created before the settings buttons that point at them.
			GameObject graphics = Off(Obj("graphicsWindow", root));
			GameObject settings = g.settingsWindow = Off(Obj("settingsWindow", root));
			// the settings window sees escape first, so that escape closes only the graphics window while it is open
			Button<btn_done_settings2>(settings.transform, "btn_done_settings2", b => { b.thiswindow = settings; b.graphicsWindow = graphics; });
			OnClick(Button(graphics.transform, "btn_graphics_quit"), g, "GraphicsQuit");
			Button<btn_graphics_cancel>(graphics.transform, "btn_graphics_cancel", b => { b.gameplay = true; b.thiswindow = graphics; });
			// These fields hold each button's child label, not the button itself.
			g.btn_invert = Button<btn_invert>(settings.transform, "btn_invert").GetComponentInChildren<UILabel>();
			g.btn_guides = Button<btn_guides>(settings.transform, "btn_guides").GetComponentInChildren<UILabel>();
			Button<btn_gamepad>(settings.transform, "btn_gamepad", b => b.padreticle = GameObject.Find("reticle").GetComponent<reticle>());
			// The joystick and its back texture sit on the UI layer, outside the interface root.
			GameObject stick = Obj("joystick", null, null, UI);
			Add<GUITexture>(stick);
			joystick js = Add<joystick>(stick, j => j.joyback = Add<GUITexture>(Obj("joyback", null, null, UI)));
			Button<btn_joystick>(settings.transform, "btn_joystick", b => b.thisstick = js);
			Button<btn_graphics>(settings.transform, "btn_graphics", b => b.graphicsCheck = graphics);
			g.loadingpanel = Obj("loadingpanel", root);
			Add<padtest>(Obj("PadTest"), p => {
				p.startButtons = new[] { g.btn_continue.gameObject };
				p.backbuttons = new GameObject[0];
			});
			return g;
		}

		/// <summary>
		/// Registers a prefab with no path and returns it. The icon name is set before init runs,
		/// so w01 gets icon_w01 unless init overwrites it.
		/// </summary>
		static GameObject Equipment<T>(string name, Action<T> init) where T : equippable {
			return Host.Prefab(null, () => {
				GameObject go = Obj(name);
				Add<T>(go, e => {
					e.iconSprite = "icon_" + name;
					if (init != null) init(e);
				});
				return go;
			});
		}

		/// <summary>
		/// A sphere of the given radius on the Perimeter layer, carrying the perimeter script T.
		/// </summary>
		static void Area<T>(string name, float radius) where T : MonoBehaviour {
			GameObject go = Obj(name, null, null, Perimeter);
			Collider<SphereCollider>(go, true, radius);
			Add<T>(go);
		}

		// A warp spawner: ships come in at its entry point and warp to its trigger.
		public static ship_warpspawn WarpSpawner(string name, Vector3 position, bool friendly, int group) {
			// The spawner faces the origin, and its entry point sits 60 units behind it: a spawner
			// at (0, 0, 120) looks along -z, so its entry point lands at (0, 0, 180). Every caller
			// here passes a point away from the origin, so the look direction is never zero.
			GameObject go = Obj(name, null, null, WarpPoints);
			go.transform.position = position;
			go.transform.rotation = Quaternion.LookRotation(-position);
			Collider<SphereCollider>(go, true, 5f);
			Renderer(go);
			Add<editor_guide>(go);
			Transform entry = Obj("entrypoint", go.transform, new Vector3(0, 0, -60f)).transform;
			return Add<ship_warpspawn>(go, w => { w.entrypoint = entry; w.friendly = friendly; w.group = group; });
		}
		/// <summary>
		/// Sets only the friendly flag; Spawn adds self-spawning and a ship type on top of this.
		/// </summary>
		static ship_spawn Spawner(Vector3 position, bool friendly) {
			GameObject go = Obj("ship_spawn", null, position);
			return Add<ship_spawn>(go, s => s.friendly = friendly);
		}
		static ship_spawn Spawn(Vector3 position, bool friendly, int type) {
			ship_spawn s = Spawner(position, friendly);
			s.selfspawn = true;
			s.shiptype = type;
			return s;
		}
		// A ship placed in the scene itself, in a mission group.
		static ship_stats Place(string path, Vector3 position, int group) {
			// The path must name a prefab registered with Host; the ship_stats read next is the
			// one Prefabs.AIShip adds.
			GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>(path), position, Quaternion.identity);
			ship_stats s = go.GetComponent<ship_stats>();
			s.mygroup = group;
			return s;
		}
		/// <summary>
		/// Sets the ship's AI to navigate mode with the given points and turns on its navigating
		/// and warp-out flags.
		/// </summary>
		static ship_AI Navigate(ship_stats ship, params GameObject[] navpoints) {
			ship_AI ai = ship.GetComponent<ship_AI>();
			ai.currentAI = ship_AI.AIMode.navigate;
			ai.navigating = true;
			ai.navwarpout = true;
			ai.navpoints = navpoints;
			return ai;
		}

		// Station defence: the intro cameras, the station, the Vigilant, the evacuation freighter and Nav A.
		static void Mission04(GameObject setup, missionControl_base mc, GUI_Gameplay gui, Camera main) {
			// Three disabled cinematic cameras at x = -20, 0 and 20, each with a 3 second shot
			// time.
			GameObject cine = Obj("CineCams");
			CinematicControls cc = Add<CinematicControls>(cine, c => { c.maincam = main; c.mcontrol = mc; c.cineGUI = gui.cineGUI; });
			cc.cineCams = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				Camera cam = Camera("cinecam" + (i + 1), cine.transform, "MainCamera");
				cam.enabled = false;
				cam.transform.position = new Vector3(i * 20f - 20f, 10f, -30f);
				Add<cineCamControls>(cam.gameObject, c => c.shotTime = 3f);
				cc.cineCams[i] = Off(cam.gameObject);
			}
			mc.cinecon = cc;
			// 2 is the highest index in cineCams, which holds three cameras.
			gui.cineGUI.transform.FindChild("btn_cineskip").GetComponent<btn_cineskip>().lastcam = 2;
			GameObject navA = Obj("NavA", null, new Vector3(20f, 0, 100f));
			Renderer(navA);
			// PlayerNav starts disabled and uses the NavPanel prefab for its marker.
			Add<PlayerNav>(navA, p => { p.targetpanel = Prefabs.NavPanel; p.myName = "A"; p.enabled = false; });
			ship_stats freighter = Place("enemies/enemy_freighter", new Vector3(20f, 0, 20f), 0);
			Friendly(freighter, "Evacuation Freighter");
			Navigate(freighter, navA);
			// Navigate gave the freighter Nav A as its route. These two lines then clear
			// navigating and set standby, overriding what Navigate set, so the route stays stored
			// while the ship stands by.
			freighter.GetComponent<ship_AI>().navigating = false;
			freighter.GetComponent<ship_AI>().currentAI = ship_AI.AIMode.standby;
			ship_stats station = Place("enemies/enemy_gunplatform", new Vector3(0, 0, 40f), 0);
			Friendly(station, "Station");
			station.objective = true;
			// The dolly sits 10 units up and 40 back from a pivot at the station, and the pivot
			// rotates at speed 10; the third cinematic camera moves with the dolly and looks at
			// the station.
			GameObject dolly = Obj("dolly", Add<rotate_new>(Obj("dollypivot", null, station.transform.position), r => r.rotspeed = 10f).transform, new Vector3(0, 10f, -40f));
			Add<camlook>(cc.cineCams[2], l => { l.camlookat = station.transform; l.cammove = dolly.transform; });
			mission_test04 m = Add<mission_test04>(setup, x => {
				x.freighter = freighter.gameObject;
				x.freighterNav = navA;
				x.station = station.gameObject;
				// The damaged cruiser is placed here and renamed further down, which overwrites
				// the name AIShip gave it from FriendlyNames.
				x.damagedship = Place("friendlies/ucte_cruiser", new Vector3(-20f, 0, 30f), 0);
				x.damagedraider = Place("enemies/enemy_frigate", new Vector3(-30f, 0, 60f), 0);
				x.stationHealth = Slider(gui.MainGUI.transform, "stationHealth");
				x.damagedship.myName = "UTS Vigilant";
			});
			// groups and types run parallel to the seven spawner sets. Set i holds two spawners,
			// at i * 50 and i * 50 + 20 degrees and at 130 and 140 units, so set 3 sits at 150 and
			// 170 degrees. Only the last set, i = 6, is friendly; it is in group 0 with ship types
			// 2 and 1.
			int[] groups = { 3, 3, 4, 4, 5, 4, 0 };
			int[,] types = { { 0, 0 }, { 2, 0 }, { 3, 0 }, { 2, 2 }, { 0, 0 }, { 1, 1 }, { 2, 1 } };
			ship_warpspawn[][] sets = new ship_warpspawn[7][];
			for (int i = 0; i < sets.Length; i++) {
				bool friendly = i == 6;
				sets[i] = new[] {
					WarpSpawner("group" + (i + 1) + "_a", Quaternion.Euler(0, i * 50f, 0) * new Vector3(0, 0, 130f), friendly, groups[i]),
					WarpSpawner("group" + (i + 1) + "_b", Quaternion.Euler(0, i * 50f + 20f, 0) * new Vector3(0, 0, 140f), friendly, groups[i])
				};
				sets[i][0].shiptype = types[i, 0];
				sets[i][1].shiptype = types[i, 1];
			}
			m.spawnGroup1 = sets[0]; m.spawnGroup2 = sets[1]; m.spawnGroup3 = sets[2]; m.spawnGroup4 = sets[3];
			m.spawnGroup5 = sets[4]; m.spawnGroup6 = sets[5]; m.spawnGroup7 = sets[6];
		}
		/// <summary>
		/// Switches a placed ship to faction 1, gives it the friendly tag and moves its hitbox
		/// child to FriendlyHitbox. The gun check matters: the freighter is enemy type 5, which
		/// AIShip builds unarmed, so it has no AI_weaponshoot.
		/// </summary>
		static void Friendly(ship_stats ship, string name) {
			ship.faction = 1;
			ship.myName = name;
			ship.tag = "friendly";
			ship.transform.FindChild("hitbox").gameObject.layer = FriendlyHitbox;
			AI_weaponshoot guns = ship.GetComponentInChildren<AI_weaponshoot>();
			if (guns != null) guns.prefabBlast = Prefabs.FriendlyShot.transform;
		}
	}
}
