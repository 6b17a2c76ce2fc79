// The "start" scene: the NGUI main menu with ship, weapon and equipment choice, missions, help,
// settings and controls, the encounter and fleet setup panels, and the gamepad manager.
using System;
using UnityEngine;
using static StarswarmExample.Build;

namespace StarswarmExample {

	/// <summary>
	/// Builds the start menu in one pass. NGUI_Startcontrol on NGUI_Menu_Start gets the catalog
	/// lists and its labels and sprites. The buttons under menupivot get their scripts and
	/// screen-state changes. At the end, the gamepad manager gets each state's start and back
	/// buttons.
	/// </summary>
	public static class MenuScene {
		/// <summary>
		/// The wave choices that SetupControls gives both setup panels.
		/// </summary>
		static readonly string[] WaveTypes = { "1", "2", "3", "Random" };

		public static void Build() {
			GlobalMaker();
			// the gamepad manager, early in the scene: it reads escape before the help window's close button
			padtest pad = Add<padtest>(Obj("PadTest"), p => p.startmenu = true);
			Add<AudioSource>(Obj("musicSource", null, "musicSource"));
			Brightness();
			Add<shipviewer>(Obj("shipviewer"));
			// The UI Root is placed 10000 units up, apart from the shipviewer and the other
			// objects left at the origin.
			Transform root = Obj("UI Root", null, new Vector3(0, 10000, 0)).transform;
			Camera guiCam = Camera("guiCam", root, null, true);
			GameObject menu = Obj("NGUI_Menu_Start", root);
			NGUI_Startcontrol c = Add<NGUI_Startcontrol>(menu);
			Transform pivot = Obj("menupivot", root).transform;

			// One entry per ship, with index i taken from every Catalog ship list, all six long;
			// the skin descriptions swap underscores for spaces, so "frigate_red" reads "frigate
			// red".
			c.shipList = new shipEntry[Catalog.ShipLabels.Length];
			for (int i = 0; i < c.shipList.Length; i++) {
				c.shipList[i] = new shipEntry {
					name = Catalog.PlayerShips[i], labelString = Catalog.ShipLabels[i], spriteName = "ship_" + i,
					slot1 = Catalog.ShipWeapons[i], slot2 = Catalog.ShipEquipment[i], slot3 = new string[0],
					skinNames = Catalog.Skins[i], skinDescriptions = Array.ConvertAll(Catalog.Skins[i], s => s.Replace('_', ' ')), helpString = ""
				};
			}
			c.weapList = Entries("w", Catalog.WeaponNames);
			c.equipList = Entries("e", Catalog.EquipmentNames);
			c.missionstext = Resources.Load<TextAsset>("textFiles/missions");
			// Every ship index is allowed here; each mission button carries its own list.
			c.allowedShips = new[] { 0, 1, 2, 3, 4, 5 };
			c.guicam = guiCam;
			c.loading = Off(Obj("loading", root));
			c.menupivot = pivot.gameObject;
			// GameObject.Find sees only active objects, so this relies on the shipviewer made
			// above still being active.
			c.shipviewer = GameObject.Find("shipviewer").GetComponent<shipviewer>();
			c.currmissionname = Label(pivot, "currmissionname");
			c.currmissiontext = Label(pivot, "currmissiontext");
			c.weaptext = new[] { Label(pivot, "weaptext") };
			c.equiptext = new[] { Label(pivot, "equiptext") };
			c.shiptype = new[] { Label(pivot, "shiptype") };
			c.skinName = new[] { Label(pivot, "skinName") };
			c.pshipInfoLabel = Label(pivot, "pshipInfoLabel");
			c.pshipInfoSprite = Sprite(pivot, "pshipInfoSprite");
			c.weapsprite = new[] { Sprite(pivot, "weapsprite") };
			c.equipsprite = new[] { Sprite(pivot, "equipsprite") };

			// ship, weapon, equipment and skin choice
			GameObject shipNext = Button<btn_NextShip>(pivot, "btn_NextShip", null, "btn4toggle").gameObject;
			Button<btn_PrevShip>(pivot, "btn_PrevShip", null, "btn4toggle");
			Button<btn_nextweap>(pivot, "btn_nextweap", null, "btn4toggle");
			Button<btn_prevweap>(pivot, "btn_prevweap", null, "btn4toggle");
			Button<btn_nextequipt>(pivot, "btn_nextequipt", null, "btn4toggle");
			Button<btn_prevequipt>(pivot, "btn_prevequipt", null, "btn4toggle");
			Button<btn_skintoggle>(pivot, "btn_skinnext", null, "btn4toggle");
			// The previous-skin button uses the same script as the next-skin button, told apart by
			// back.
			Button<btn_skintoggle>(pivot, "btn_skinprev", b => b.back = true, "btn4toggle");

			// help
			GameObject help = Off(Obj("HelpWindow", root));
			c.HelpWindow = help;
			c.HelpText = Label(help.transform, "HelpText");
			c.HelpScroll = Add<UIScrollBar>(Obj("HelpScroll", help.transform));
			Add<scrollControl>(help);
			Button<btn_helpClose>(help.transform, "btn_helpClose", b => b.thisWindow = help);
			foreach (string topic in new[] { "HelpShip", "HelpWeap", "HelpEquip" }) {
				// Each topic button holds the help window and also calls the menu control's method
				// of the topic's name, so btn_HelpShip calls HelpShip.
				OnClick(Button<btn_help>(pivot, "btn_" + topic, b => b.thisWindow = help, "btn4toggle").gameObject, c, topic);
			}

			// missions: the list, the briefing with its start button (panel 3), and the setup panel beside it
			// whose menu states are no setup, the encounter setup and the fleet setup
			GameObject briefing = Obj("MissionPanel", pivot);
			GameObject setup = Obj("SetupPanel", pivot);
			GameObject encounter = Obj("EncounterPanel", setup.transform);
			GameObject fleet = Obj("FleetPanel", setup.transform);
			// The order of menuStates matches the values in Catalog.MissionPanels: 0 no setup, 1
			// encounter, 2 fleet.
			c.menuStates = new[] { Obj("NoSetup", setup.transform), encounter, fleet };
			// The briefing's start button carries the animation, a change to screen state 2, and
			// btn_panel3 pointing at the setup's start button.
			GameObject panel3 = Button(briefing.transform, "btn_panel3", "btn4toggle");
			c.panel3anim = Add<UIPlayAnimation>(panel3);
			// The label found here is the "Label" child that Button makes.
			c.panel3button = panel3.GetComponentInChildren<UILabel>();
			GameObject setupStart = Button<btn_missionstart>(setup.transform, "btn_setupstart").gameObject;
			// Kept so that each mission button can hold this state change as its statechanger.
			screenstate_change toSetup = Add<screenstate_change>(panel3, s => s.newstate = 2);
			Add<btn_panel3>(panel3, b => b.setupStart = setupStart);
			Button<btn_missionstart>(briefing.transform, "btn_missionstart", null, "btn4toggle");
			GameObject briefingBack = Button(briefing.transform, "btn_briefingback");
			Add<screenstate_change>(briefingBack, s => s.newstate = 0);
			GameObject setupBack = Button(setup.transform, "btn_setupback");
			Add<screenstate_change>(setupBack, s => s.newstate = 1);
			GameObject firstMission = null;
			// Starts at 1 because Missions[0] is null; each pass makes one mission button.
			for (int i = 1; i < Catalog.Missions.Length; i++) {
				int index = i;
				GameObject b = Button<btn_thismission>(pivot, "btn_mission_" + Catalog.Missions[i], m => {
					m.mymission = index;
					m.missionstring = Catalog.Missions[index];
					// Only qe00 (panel 1) and fe00 (panel 2) show a setup: for i = 7,
					// MissionPanels[7] is 1, so showSetup is true and menuState picks the
					// encounter panel. Index 6, surv00, allows only ships 0 to 2.
					m.showSetup = Catalog.MissionPanels[index] != 0;
					m.menuState = Catalog.MissionPanels[index];
					m.allowedships = index == 6 ? new[] { 0, 1, 2 } : new[] { 0, 1, 2, 3, 4, 5 };
					m.statechanger = toSetup;
				}, "btn4toggle").gameObject;
				// Every mission button also changes the screen to state 1.
				Add<screenstate_change>(b, s => s.newstate = 1);
				// The first mission made, tut00, becomes the gamepad's first start button.
				if (firstMission == null) firstMission = b;
			}
			// The panels are filled while they are active and only then switched off.
			EncounterPanel(encounter.transform);
			FleetPanel(fleet.transform);
			Off(encounter);
			Off(fleet);

			// leaving the menu
			OnClick(Button(pivot, "btn_StartViewer", "btn4toggle"), c, "StartViewer");
			OnClick(Button(pivot, "btn_goOffice", "btn4toggle"), c, "goOffice");
			Button<btn_viewer>(pivot, "btn_viewer", null, "btn4toggle");
			c.quitbutton = Button<btn_squit>(pivot, "btn_squit", null, "btn4toggle").gameObject;

			// settings, graphics check and controls
			GameObject settings = Off(Obj("SettingsWindow", root));
			c.SettingsWindow = settings;
			GameObject settingsButton = Button<btn_settings>(pivot, "btn_settings", null, "btn4toggle").gameObject;
			// The settings button moves to state 5, and its done button below returns to state 0.
			Add<screenstate_change>(settingsButton, s => s.newstate = 5);
			GameObject done = Button<btn_done_settings>(settings.transform, "btn_done_settings", b => b.thiswindow = settings).gameObject;
			Add<screenstate_change>(done, s => s.newstate = 0);
			Button<btn_invert>(settings.transform, "btn_invert");
			Button<btn_guides>(settings.transform, "btn_guides");
			Button<btn_gamepad>(settings.transform, "btn_gamepad");
			Button<btn_joystick>(settings.transform, "btn_joystick");
			GameObject graphicsCheck = Off(Obj("GraphicsCheck", root));
			// The graphics button holds the check window and state 4.
			Button<btn_graphics>(settings.transform, "btn_graphics", b => { b.graphicsCheck = graphicsCheck; b.newstate = 4; });
			GameObject cancel = Button<btn_graphics_cancel>(graphicsCheck.transform, "btn_graphics_cancel", b => b.thiswindow = graphicsCheck).gameObject;
			OnClick(Button(graphicsCheck.transform, "btn_graphics_quit"), c, "GraphicsQuit");
			UISlider vol = Slider(settings.transform, "slider_mainvol");
			// Each slider's own script is added to the slider's object and named as the change
			// handler; UISlider runs onChange only when its clamped value differs from the last
			// one.
			vol.onChange.Add(new EventDelegate(Add<slider_mainvol>(vol.gameObject), "ChangeVolume"));
			UISlider music = Slider(settings.transform, "slider_musicvol");
			music.onChange.Add(new EventDelegate(Add<slider_musicvol>(music.gameObject), "ChangeVolume"));
			UISlider bright = Slider(settings.transform, "brightSlide");
			bright.onChange.Add(new EventDelegate(Add<brightSlide>(bright.gameObject), "ChangeBright"));
			GameObject controls = Off(Obj("Controls_Panel", root));
			Add<controls_setup>(controls, s => s.settings_panel = settings);
			Button<btn_controls>(settings.transform, "btn_controls", b => { b.controls_panel = controls; b.settings_panel = settings; });
			// The factory for the path controls/controls_std builds a sprite with a collider, a
			// cycle script over three sprite names, and a close button.
			Host.Prefab("controls/controls_std", () => {
				GameObject std = Obj("controls_std", null, null, UI);
				Add<UISprite>(std);
				Add<BoxCollider>(std);
				Add<btn_controls_cycle>(std, b => b.sprites = new[] { "controls_keys", "controls_pad", "controls_touch" });
				Button<btn_controls_close>(std.transform, "btn_controls_close");
				return std;
			});

			// the start button of each screen state and its back button
			pad.startButtons = new[] { firstMission, panel3, setupStart, shipNext, cancel, done, null };
			// Both arrays have seven entries indexed by the same screen state, and null marks a
			// state without that button.
			pad.backbuttons = new[] { briefingBack, setupBack, shipNext, null, done, null, null };
		}

		/// <summary>
		/// Names each entry from the prefix and a two-digit count: for "e" and i = 2, the name is
		/// "e03", the sprite "e_icon_3" and the equipName names[2].
		/// </summary>
		static equipEntry[] Entries(string prefix, string[] names) {
			equipEntry[] list = new equipEntry[names.Length];
			for (int i = 0; i < names.Length; i++) {
				list[i] = new equipEntry { name = prefix + (i + 1).ToString("00"), equipName = names[i], spriteName = prefix + "_icon_" + (i + 1), helpString = "" };
			}
			return list;
		}

		/// <summary>
		/// Three enemy spots with their selectors, the shared setup controls, and the location
		/// chooser.
		/// </summary>
		static void EncounterPanel(Transform panel) {
			Encounter_Control e = Add<Encounter_Control>(Obj("Encounter_Control", panel));
			e.ShipControls = Spots(panel, "E", 3, (ship, spot) => {
				EnemySelect s = Add<EnemySelect>(ship, x => {
					x.spotnumber = spot;
					x.EShipNames = new[] { "Frigate", "Destroyer", "Cruiser", "Battlecruiser", "Dreadnaught", "None" };
					// Sprite names follow the ship names in lower case, so "Battlecruiser" gives
					// "e_battlecruiser" and "None" gives "e_none".
					x.ESpriteNames = Array.ConvertAll(x.EShipNames, n => "e_" + n.ToLowerInvariant());
					x.disableColor = Disabled;
				});
				// The selector runs after Spots has made the name, sprite and back children, so
				// FindChild finds them. The next and prev buttons sit under the spot, so
				// thisButtons holds exactly those two UIButtons.
				Button<ESelect_next>(ship.transform, "next", b => b.thiscontrol = s);
				Button<ESelect_prev>(ship.transform, "prev", b => b.thiscontrol = s);
				s.thisEnemy = ship.transform.FindChild("name").GetComponent<UILabel>();
				s.thisSprite = ship.transform.FindChild("sprite").GetComponent<UISprite>();
				s.thisback = ship.transform.FindChild("back").GetComponent<UISprite>();
				s.thisButtons = ship.GetComponentsInChildren<UIButton>();
			});
			SetupControls(panel, "E", e, null);
			// Location names and sprites are parallel arrays, three entries each.
			Locations l = Add<Locations>(Obj("Locations", panel), x => {
				x.LocationNames = new[] { "Nebula", "Asteroid Field", "Gas Giant" };
				x.LocationSprites = new[] { "loc_nebula", "loc_asteroids", "loc_gasgiant" };
				x.LocationLabel = Label(x.transform, "LocationLabel");
				x.LocationSprite = Sprite(x.transform, "LocationSprite");
			});
			Button<Loc_Next>(panel, "Loc_Next", b => b.locations = l);
			Button<Loc_Prev>(panel, "Loc_Prev", b => b.locations = l);
		}

		/// <summary>
		/// Six fleet spots, of which only the first four go into ShipControls.
		/// </summary>
		static void FleetPanel(Transform panel) {
			Fleet_Control f = Add<Fleet_Control>(Obj("Fleet_Control", panel));
			// spots 1-4 are the custom waves' ships, 5 and 6 the squadmates, which every type offers
			f.ShipControls = Spots(panel, "F", 6, (ship, spot) => {
				FleetsSelect s = Add<FleetsSelect>(ship, x => {
					x.spotnumber = spot;
					// Spots 1 to 4 offer the enemy types, while spots 5 and 6 offer the friendly
					// ones: Frigate, Cruiser, Battleship or None.
					x.FShipNames = spot <= 4 ? new[] { "Frigate", "Destroyer", "Cruiser", "Battlecruiser", "Dreadnaught", "None" } : new[] { "Frigate", "Cruiser", "Battleship", "None" };
					x.FSpriteNames = Array.ConvertAll(x.FShipNames, n => "f_" + n.ToLowerInvariant());
					x.disableColor = Disabled;
				});
				Button<FSelect_next>(ship.transform, "next", b => b.thiscontrol = s);
				Button<FSelect_prev>(ship.transform, "prev", b => b.thiscontrol = s);
				s.thisShip = ship.transform.FindChild("name").GetComponent<UILabel>();
				s.thisSprite = ship.transform.FindChild("sprite").GetComponent<UISprite>();
				s.thisback = ship.transform.FindChild("back").GetComponent<UISprite>();
				s.thisButtons = ship.GetComponentsInChildren<UIButton>();
			})[..4];
			SetupControls(panel, "F", null, f);
		}

		static readonly Color Disabled = new Color(0.4f, 0.4f, 0.4f, 1f);

		// The type, wave count, wave and clone controls both setup panels hold, on whichever control it has.
		static void SetupControls(Transform panel, string prefix, Encounter_Control e, Fleet_Control f) {
			// The cast lets ?? pick whichever control was passed. dynamic then binds each member
			// below by name at run time, so both control types need these names. If both controls
			// are null, the first assignment throws.
			dynamic c = (object)e ?? f;
			c.EncTypes = new[] { "Standard", "Hard", "Custom" };
			c.WaveTypes = WaveTypes;
			c.disableColor = Disabled;
			c.yesnoColor = new Color(0.8f, 0.8f, 0.2f, 1f);
			// One label serves as both WaveLabel and the only custom label.
			UILabel wave = Label(panel, prefix + "WaveLabel");
			c.TypeLabel = Label(panel, prefix + "TypeLabel");
			c.NumWavesLabel = Label(panel, prefix + "NumWavesLabel");
			c.WaveLabel = wave;
			c.CustomLabels = new[] { wave };
			// Every button here gets both controls, one of which is null.
			c.CustomButtons = new[] {
				Button<btn_NextWave>(panel, prefix + "btn_NextWave", b => { b.control = e; b.control2 = f; }).GetComponent<UIButton>(),
				Button<btn_PrevWave>(panel, prefix + "btn_PrevWave", b => { b.control = e; b.control2 = f; }).GetComponent<UIButton>()
			};
			// The up and down buttons share Btn_Type, told apart by up; the clone yes and no
			// buttons are told apart the same way by yesno.
			Button<Btn_Type>(panel, prefix + "Btn_TypeUp", b => { b.control = e; b.control2 = f; b.up = true; });
			Button<Btn_Type>(panel, prefix + "Btn_TypeDown", b => { b.control = e; b.control2 = f; });
			Button<btn_NextNumWaves>(panel, prefix + "btn_NextNumWaves", b => { b.control = e; b.control2 = f; });
			Button<btn_PrevNumWaves>(panel, prefix + "btn_PrevNumWaves", b => { b.control = e; b.control2 = f; });
			c.yes_btn = Button<btn_Clonetoggle>(panel, prefix + "btn_cloneyes", b => { b.control = e; b.control2 = f; b.yesno = true; }).GetComponent<UIButton>();
			c.no_btn = Button<btn_Clonetoggle>(panel, prefix + "btn_cloneno", b => { b.control = e; b.control2 = f; }).GetComponent<UIButton>();
			c.yesback = Obj(prefix + "yesback", panel);
			c.noback = Obj(prefix + "noback", panel);
		}

		// The ship spots of a setup panel: a name, a sprite and a backing each, and their selector.
		static GameObject[] Spots(Transform panel, string prefix, int count, Action<GameObject, int> selector) {
			// Spot objects are named from the prefix, "Ship" and a 1-based number, like "EShip1",
			// and the selector gets that same number.
			GameObject[] spots = new GameObject[count];
			for (int i = 0; i < count; i++) {
				GameObject ship = Obj(prefix + "Ship" + (i + 1), panel);
				Label(ship.transform, "name");
				Sprite(ship.transform, "sprite");
				Sprite(ship.transform, "back");
				selector(ship, i + 1);
				spots[i] = ship;
			}
			return spots;
		}
	}
}
