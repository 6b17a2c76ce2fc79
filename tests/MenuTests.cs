// The menu jobs J1-J14, through the "start" scene as the example builds it.
using UnityEngine;
using Xunit;
using static TestGame;

public class MenuTests {
	/// <summary>
	/// Re-fetched on every read so it always names the menu of the scene loaded last.
	/// </summary>
	static NGUI_Startcontrol Menu { get { return Get<NGUI_Startcontrol>("NGUI_Menu_Start"); } }
	/// <summary>
	/// GameObject.Find returns only active objects, so a hidden window counts as not shown.
	/// </summary>
	static bool Shown(string name) { return GameObject.Find(name) != null; }
	/// <summary>
	/// The material of the skinControl under the menu's ship viewer, used to read which skin
	/// texture is applied.
	/// </summary>
	static Material MiniSkin() { return Find("shipviewer").GetComponentInChildren<skinControl>().myMaterial; }

	[Fact]
	public void J1_SettingsBootstrapKeepsOneGlobalObjectAndReadsSavedSettings() {
		Start("start");
		Click("btn_settings");
		Click("btn_invert");
		Click("btn_guides");
		Click("btn_gamepad");
		Click("btn_graphics");
		Click("btn_done_settings");
		Click("btn_NextShip");
		Click("btn_skinnext");
		// The flags are cleared in memory only. After the reload, any that are on again must come
		// from the saved prefs.
		globalvariables.invert = globalvariables.guide = globalvariables.gamepad = globalvariables.lowgraphs = globalvariables.idlestick = false;

		// keepPrefs carries the saved settings into the new run. Loading "start" again must reuse
		// the first globalvariables object and not add a second one.
		Start("start", keepPrefs: true);
		globalvariables first = globalvariables.myself;
		Host.LoadLevel("start");
		Host.Step();

		Assert.Single(GameObject.FindGameObjectsWithTag("globalsettings"));
		Assert.Same(first, globalvariables.myself);
		Assert.True(globalvariables.invert && globalvariables.guide && globalvariables.gamepad && globalvariables.lowgraphs);
		Assert.True(globalvariables.idlestick);
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		// Clicking NextShip then skinnext is reflected as skin 1 stored at index 1.
		Assert.Equal(new[] { 0, 1, 0, 0, 0, 0 }, globalvariables.myself.shipSkins);
		Assert.Equal(3, globalvariables.enc_waves.Length);
		Assert.Equal(20, globalvariables.enc_waves[2].c);
	}

	[Fact]
	public void J2_MissionChoiceShowsItsBriefingSetupStateAndAllowedShips() {
		Start("start");
		Assert.Equal("Training", Text("currmissionname"));
		// With a gamepad connected, the first mission button gets the selection.
		Host.SetJoysticks("Gamepad");
		Host.Step();
		Assert.Same(Find("btn_mission_tut00"), UICamera.selectedObject);

		Assert.True(Click("btn_mission_surv00"));
		Assert.Equal("Survival", Text("currmissionname"));
		Assert.StartsWith("OBJECTIVE: Destroy as many enemies", Text("currmissiontext"));
		Assert.Equal("Mission Start", Text("btn_panel3/Label"));
		// Survival allows ships 0, 1 and 2, and selects the start button.
		Assert.Equal(new[] { 0, 1, 2 }, Menu.allowedShips);
		Assert.Same(Find("btn_panel3"), UICamera.selectedObject);

		// Fleet Encounter turns the button into "Mission Setup" and shows only the fleet setup
		// panel.
		Assert.True(Click("btn_mission_fe00"));
		Assert.Equal("Fleet Encounter", Text("currmissionname"));
		Assert.Equal("Mission Setup", Text("btn_panel3/Label"));
		Assert.True(Shown("FleetPanel"));
		Assert.False(Shown("EncounterPanel"));
		Assert.False(Shown("NoSetup"));
	}

	[Fact]
	public void J3_ShipChoiceOffersOnlyAllowedShipsAndSwapsTheMiniShip() {
		Start("start");
		Click("btn_mission_surv00");
		// With ships 0 to 2 allowed, next wraps 2 → 0 and previous wraps 0 → 2.
		Click("btn_NextShip");
		Click("btn_NextShip");
		Assert.Equal(2, globalvariables.shiptype);
		Click("btn_NextShip");
		Assert.Equal(0, globalvariables.shiptype);
		Click("btn_PrevShip");

		Assert.Equal(2, globalvariables.shiptype);
		Assert.Equal("Battleship", Text("shiptype"));
		Assert.Equal("ship_2", Get<UISprite>("pshipInfoSprite").spriteName);
		Assert.Equal("Battleship\nParticle Beam - Overcharge", Text("pshipInfoLabel"));
		Assert.Equal("mini_2(Clone)", Get<shipviewer>("shipviewer").theship.name);
		Assert.Single(Find("shipviewer").GetComponentsInChildren<skinControl>());

		// Training allows ship 4, reached from 2 by two nexts. Going back to Survival, which does
		// not allow 4, resets the choice to 0 and swaps the mini ship.
		Click("btn_mission_tut00");
		Click("btn_NextShip");
		Click("btn_NextShip");
		Assert.Equal(4, globalvariables.shiptype);
		Click("btn_mission_surv00");
		Assert.Equal(0, globalvariables.shiptype);
		Assert.Equal("mini_0(Clone)", Get<shipviewer>("shipviewer").theship.name);
	}

	[Fact]
	public void J4_WeaponAndEquipmentChoiceFollowTheShipsSlots() {
		Start("start");
		// Ship 2 starts with w02 and e02. Next weapon gives w04 and previous equipment gives e04,
		// and the reverse clicks restore both.
		Click("btn_NextShip");
		Click("btn_NextShip");
		Assert.Equal("w02", globalvariables.weapString);
		Assert.Equal("e02", globalvariables.equipString);

		Click("btn_nextweap");
		Click("btn_prevequipt");
		Assert.Equal("w04", globalvariables.weapString);
		Assert.Equal("Test Weapon", Text("weaptext"));
		Assert.Equal("w_icon_4", Get<UISprite>("weapsprite").spriteName);
		Assert.Equal("e04", globalvariables.equipString);
		Assert.Equal("Shield Battery", Text("equiptext"));
		Assert.Equal("e_icon_4", Get<UISprite>("equipsprite").spriteName);
		Assert.Equal("Battleship\nTest Weapon - Shield Battery", Text("pshipInfoLabel"));

		Click("btn_prevweap");
		Click("btn_nextequipt");
		Assert.Equal("w02", globalvariables.weapString);
		Assert.Equal("e02", globalvariables.equipString);
	}

	[Fact]
	public void J5_SkinsCycleAreSavedAndAppliedNextRun() {
		Start("start");
		Host.Step();
		// Two skins cycle: next goes red → std and previous goes back. The choice is saved as
		// ship1Skin and applied on the next run.
		Click("btn_skinnext");
		Assert.Equal("frigate red", Text("skinName"));
		Assert.Equal("frigate_red", MiniSkin().mainTexture.name);
		Click("btn_skinnext");
		Assert.Equal("frigate std", Text("skinName"));
		Click("btn_skinprev");
		Assert.Equal("frigate_red", MiniSkin().mainTexture.name);
		Assert.Equal(1, PlayerPrefs.GetInt("ship1Skin"));

		Start("start", keepPrefs: true);
		Host.Step();
		Assert.Equal("frigate red", Text("skinName"));
		Assert.Equal("frigate_red", MiniSkin().mainTexture.name);
	}

	[Fact]
	public void J6_HelpShowsTheCurrentItemsTextAndClosesBackToItsButton() {
		Start("start");
		Click("btn_NextShip");
		Click("btn_mission_test01");
		// Each help button shows the text for the current ship, weapon or equipment. Closing by
		// button or escape puts the selection back on the button that opened it.
		Assert.True(Click("btn_HelpShip"));
		Assert.True(Shown("HelpWindow"));
		Assert.StartsWith("Cruiser", Text("HelpText").Trim());
		Assert.Same(Find("btn_helpClose"), UICamera.selectedObject);
		Click("btn_helpClose");
		Assert.False(Shown("HelpWindow"));
		Assert.Same(Find("btn_HelpShip"), UICamera.selectedObject);

		Click("btn_HelpWeap");
		Assert.StartsWith("Missiles", Text("HelpText").Trim());
		Key("escape");
		Assert.False(Shown("HelpWindow"));
		Assert.Same(Find("btn_HelpWeap"), UICamera.selectedObject);

		Click("btn_HelpEquip");
		Assert.StartsWith("Booster", Text("HelpText").Trim());
		// JoyButton1 also closes help and clears helpOn.
		Key("JoyButton1");
		Assert.False(Shown("HelpWindow"));
		Assert.False(Menu.helpOn);
	}

	[Fact]
	public void J7_LeavingTheMenuLoadsTheChosenScene() {
		Start("start");
		Click("btn_mission_qe00");
		// Quick encounter opens its setup instead of loading. With a pad, the setup start button
		// is selected, and starting shows the loading screen before qe00 loads.
		Click("btn_panel3");
		Assert.Equal("start", Application.loadedLevelName);
		Host.SetJoysticks("Gamepad");
		Host.Step();
		Click("btn_panel3");
		Assert.Same(Find("btn_setupstart"), UICamera.selectedObject);
		Assert.True(HostInput.Click(Find("btn_setupstart")));
		Assert.True(Shown("loading"));
		Assert.False(Shown("menupivot"));
		Host.Step();
		Assert.Equal("qe00", Application.loadedLevelName);

		Start("start");
		Click("btn_mission_test02");
		Click("btn_panel3");
		Assert.Equal("test02", Application.loadedLevelName);
		foreach (string[] exit in new[] { new[] { "btn_StartViewer", "viewer" }, new[] { "btn_goOffice", "office" }, new[] { "btn_viewer", "viewer" } }) {
			Start("start");
			Click(exit[0]);
			Assert.Equal(exit[1], Application.loadedLevelName);
		}
		Start("start");
		// Once a WP8Test component is present, the menu moves to alt_start.
		new GameObject("WP8").AddComponent<WP8Test>();
		Host.Step();
		Assert.Equal("alt_start", Application.loadedLevelName);
	}

	[Fact]
	public void J8_SettingsWindowLocksTheMenuAndControlsPagesCycleBack() {
		Start("start");
		Assert.True(Click("btn_settings"));
		Assert.True(Shown("SettingsWindow"));
		// While settings is open, the ship and mission buttons do not react.
		Assert.False(Get<UIButton>("btn_NextShip").isEnabled);
		Assert.False(Click("btn_mission_test01"));

		Click("btn_controls");
		Assert.False(Shown("SettingsWindow"));
		string page = "Controls_Panel/controls_std(Clone)";
		// The controls page cycles keys → pad → touch by click or space. One more click closes it
		// back to settings, and reopening starts again at keys.
		Assert.Equal("controls_keys", Get<UISprite>(page).spriteName);
		Click(page);
		Assert.Equal("controls_pad", Get<UISprite>(page).spriteName);
		Key("space");
		Assert.Equal("controls_touch", Get<UISprite>(page).spriteName);
		Click(page);
		Assert.False(Shown("Controls_Panel"));
		Assert.True(Shown("SettingsWindow"));
		Click("btn_controls");
		Assert.Equal("controls_keys", Get<UISprite>(page).spriteName);
		Click("btn_controls_close");
		Assert.False(Shown("Controls_Panel"));

		Click("btn_done_settings");
		Assert.False(Shown("SettingsWindow"));
		Assert.True(Get<UIButton>("btn_NextShip").isEnabled);
		Assert.True(Click("btn_mission_test01"));
	}

	[Fact]
	public void J9_SettingTogglesFlipFlagsLabelsPrefsAndTheirEffects() {
		Start("start");
		Click("btn_settings");
		// Every toggle is flipped once. Idle joystick starts on, so it ends off while the other
		// four end on, and each is saved as a 1 or 0 pref.
		foreach (string b in new[] { "btn_invert", "btn_guides", "btn_gamepad", "btn_joystick", "btn_graphics" }) Click(b);

		Assert.Equal("Invert: ON", Text("btn_invert/Label"));
		Assert.Equal("Grid: ON", Text("btn_guides/Label"));
		Assert.Equal("Gamepad Reticle: ON", Text("btn_gamepad/Label"));
		Assert.Equal("Show Idle Joystick: OFF", Text("btn_joystick/Label"));
		Assert.Equal("Graphics: Low", Text("btn_graphics/Label"));
		Assert.True(globalvariables.invert && globalvariables.guide && globalvariables.gamepad && globalvariables.lowgraphs);
		Assert.False(globalvariables.idlestick);
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		foreach (string key in new[] { "invert", "guide", "gamepad", "lowgraphs" }) Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.Equal(0, PlayerPrefs.GetInt("idlestick"));

		Click("btn_done_settings");
		Click("btn_missionstart");
		Host.Run(0.5f);
		Assert.Equal("tut00", Application.loadedLevelName);
		// In the mission, the grid renders, the reticle uses its on colour, and the hidden idle
		// stick has zero width.
		Assert.True(Find("guides").GetComponent<Renderer>().enabled);
		Assert.Equal(Get<reticle>("reticle").reticleOn, Get<UISprite>("reticle").color);
		Assert.Equal(0f, Get<joystick>("joystick").joyback.pixelInset.width);
	}

	[Fact]
	public void J9_OnAndroidGraphicsAsksFirstThenCancelOrQuitSwitches() {
		Start("start");
		Host.SetPlatform(RuntimePlatform.Android);
		Host.SetJoysticks("Gamepad");
		Click("btn_settings");
		Click("btn_graphics");
		Assert.True(Shown("GraphicsCheck"));
		Assert.Same(Find("btn_graphics_cancel"), UICamera.selectedObject);
		Click("btn_graphics_cancel");
		Assert.False(Shown("GraphicsCheck"));
		Assert.False(globalvariables.lowgraphs);

		// The first quit in the graphics check switches to low and requests a quit. Clicking quit
		// again switches back to the highest quality level.
		Click("btn_graphics");
		Click("btn_graphics_quit");
		Assert.True(globalvariables.lowgraphs);
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.Equal(1, PlayerPrefs.GetInt("lowgraphs"));
		Assert.True(Host.QuitRequested);
		Click("btn_graphics_quit");
		Assert.False(globalvariables.lowgraphs);
		Assert.Equal(QualitySettings.names.Length - 1, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void J10_SlidersSetVolumesAndBrightnessAndBrightnessReturnsNextRun() {
		Start("start");
		Click("btn_settings");
		// A brightness of 0.8 is saved as colormod 0.3 and gives an ambient green of 0.5.
		Get<UISlider>("slider_mainvol").value = 0.25f;
		Get<UISlider>("slider_musicvol").value = 0.5f;
		Get<UISlider>("brightSlide").value = 0.8f;

		Assert.Equal(0.25f, AudioListener.volume);
		Assert.Equal(0.25f, NGUITools.soundVolume);
		Assert.Equal(0.5f, Get<AudioSource>("musicSource").volume);
		Assert.Equal(0.5f, RenderSettings.ambientLight.g, 4);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("vol"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("musicvol"));
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("colormod"), 4);

		// colorSet is zeroed so that the ambient light after the reload can only come from the
		// saved value.
		brightness.colorSet = 0f;
		Start("start", keepPrefs: true);
		Host.LoadLevel("start");
		Host.Step();
		Assert.Equal(0.5f, RenderSettings.ambientLight.g, 4);
		Click("btn_settings");
		Assert.Equal(0.8f, Get<UISlider>("brightSlide").value, 4);
	}

	[Fact]
	public void J11_QuitButtonsAskTheApplicationToQuit() {
		Start("start");
		Click("btn_settings");
		// Settings blocks the quit button. Once it is closed, quit requests the application to
		// quit, as the pause menu's quit does in a mission.
		Assert.False(Click("btn_squit"));
		Assert.False(Host.QuitRequested);
		Click("btn_done_settings");
		Assert.True(Click("btn_squit"));
		Assert.True(Host.QuitRequested);

		Start("tut00");
		Click("btn_pause");
		Assert.True(Click("btn_quit"));
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void J12_EncounterSetupSetsTypeWavesShipsCloneAndBackground() {
		Start("start");
		Click("btn_mission_qe00");
		Assert.Equal("Standard", Text("ETypeLabel"));
		// Standard type locks wave editing. TypeUp goes Standard → Hard → Custom, and Custom
		// clears the hard flag.
		Assert.False(Click("Ebtn_NextWave"));
		Click("EBtn_TypeUp");
		Assert.Equal("Hard", Text("ETypeLabel"));
		Assert.True(globalvariables.enc_ishard);
		Click("EBtn_TypeUp");
		Assert.Equal("Custom", Text("ETypeLabel"));
		Assert.True(globalvariables.enc_iscustom);
		Assert.False(globalvariables.enc_ishard);

		Click("Ebtn_NextNumWaves");
		Assert.Equal("2", Text("ENumWavesLabel"));
		Assert.Equal(2, globalvariables.enc_numwaves);
		Click("Ebtn_NextWave");
		Assert.Equal("2", Text("EWaveLabel"));
		Click("EShip1/next");
		Click("EShip3/prev");
		Assert.Equal("Destroyer", Text("EShip1/name"));
		Assert.Equal("Dreadnaught", Text("EShip3/name"));
		// With two waves, wave 2 is edited: EShip1 next gives 1 (Destroyer), EShip3 previous gives
		// 4 (Dreadnaught), and EShip2 stays 20.
		Assert.Equal(1, globalvariables.enc_waves[1].a);
		Assert.Equal(20, globalvariables.enc_waves[1].b);
		Assert.Equal(4, globalvariables.enc_waves[1].c);

		// Cloning turns wave editing back to wave 1 and swaps which clone button can be pressed.
		Click("Ebtn_cloneyes");
		Assert.True(globalvariables.enc_iscloned);
		Assert.Equal("1", Text("EWaveLabel"));
		Assert.False(Get<UIButton>("Ebtn_cloneyes").isEnabled);
		Assert.True(Get<UIButton>("Ebtn_cloneno").isEnabled);

		Click("Loc_Next");
		Assert.Equal("Asteroid Field", Text("LocationLabel"));
		Assert.Equal(1, globalvariables.enc_background);
	}

	[Fact]
	public void J12_CustomWavesSkipRandomAndTheLeadShipIsNeverNone() {
		Start("start");
		Click("btn_mission_qe00");
		// Random is offered only outside Custom. Switching to Custom sets 1 wave, and custom
		// counts wrap 1 → 3 and 3 → 1.
		Click("Ebtn_PrevNumWaves");
		Assert.Equal("Random", Text("ENumWavesLabel"));
		Click("EBtn_TypeDown");
		Assert.Equal("Custom", Text("ETypeLabel"));
		Assert.Equal("1", Text("ENumWavesLabel"));
		Click("Ebtn_PrevNumWaves");
		Assert.Equal("3", Text("ENumWavesLabel"));
		Click("Ebtn_NextNumWaves");
		Assert.Equal("1", Text("ENumWavesLabel"));

		// Previous from Frigate on the lead ship wraps to Dreadnaught. The second ship can reach
		// Frigate, stored as 0.
		Click("EShip1/prev");
		Assert.Equal("Dreadnaught", Text("EShip1/name"));
		Click("EShip1/next");
		Click("EShip2/next");
		Assert.Equal("Frigate", Text("EShip1/name"));
		Assert.Equal("Frigate", Text("EShip2/name"));
		Assert.Equal(0, globalvariables.enc_waves[0].b);
		// Previous from the first background wraps to 2.
		Click("Loc_Prev");
		Assert.Equal(2, globalvariables.enc_background);
	}

	[Fact]
	public void J13_FleetSetupSetsFleetWavesAndSquadmates() {
		Start("start");
		Click("btn_mission_fe00");
		Assert.Equal("3", Text("FNumWavesLabel"));
		Click("FBtn_TypeDown");
		Assert.Equal("Custom", Text("FTypeLabel"));
		Assert.True(globalvariables.fenc_iscustom);
		Click("Fbtn_NextWave");
		Click("FShip1/next");
		// On fleet wave 2, FShip4 next gives 0 and previous gives 20.
		Click("FShip4/next");
		Assert.Equal("2", Text("FWaveLabel"));
		Assert.Equal(1, globalvariables.fenc_waves[1].a);
		Assert.Equal(0, globalvariables.fenc_waves[1].d);
		Click("FShip4/prev");
		Assert.Equal(20, globalvariables.fenc_waves[1].d);
		Click("FShip5/next");
		Click("FShip6/prev");
		Assert.Equal("Cruiser", Text("FShip5/name"));
		Assert.Equal("None", Text("FShip6/name"));
		// Squadmate choices are stored apart from the waves: FShip5 next gives 1 (Cruiser) and
		// FShip6 previous gives 3.
		Assert.Equal(1, globalvariables.squadmate1);
		Assert.Equal(3, globalvariables.squadmate2);

		// Cloning and dropping a wave keep the squadmates. Back on Standard, the wave ship buttons
		// lock while the squadmate buttons still work.
		Click("Fbtn_cloneyes");
		Click("Fbtn_PrevNumWaves");
		Assert.True(globalvariables.fenc_iscloned);
		Assert.Equal("1", Text("FWaveLabel"));
		Assert.Equal(2, globalvariables.fenc_numwaves);
		Assert.Equal(1, globalvariables.squadmate1);
		Click("FBtn_TypeUp");
		Assert.Equal("Standard", Text("FTypeLabel"));
		Assert.False(globalvariables.fenc_iscustom);
		Assert.False(Click("FShip1/next"));
		Assert.True(Click("FShip5/next"));
	}

	[Fact]
	public void J14_APadSelectsEachScreensStartButtonAndEscapeGoesBack() {
		Start("start");
		Assert.Null(UICamera.selectedObject);
		Host.SetJoysticks("Gamepad");
		Host.Step();
		Assert.True(padtest.padConnected);
		Assert.Same(Find("btn_mission_tut00"), UICamera.selectedObject);
		// Escape on the top screen keeps the selection. In settings or encounter setup, escape
		// steps back and reselects the button that led there.
		Key("escape");
		Assert.Same(Find("btn_mission_tut00"), UICamera.selectedObject);

		Click("btn_settings");
		Assert.Same(Find("btn_done_settings"), UICamera.selectedObject);
		Key("escape");
		Assert.False(Shown("SettingsWindow"));
		Assert.True(Get<UIButton>("btn_NextShip").isEnabled);
		Assert.Same(Find("btn_mission_tut00"), UICamera.selectedObject);

		Click("btn_mission_qe00");
		Click("btn_panel3");
		Assert.Same(Find("btn_setupstart"), UICamera.selectedObject);
		Key("escape");
		Assert.Same(Find("btn_panel3"), UICamera.selectedObject);
		// Unplugging the pad clears the selection.
		Host.SetJoysticks();
		Host.Step();
		Assert.Null(UICamera.selectedObject);
	}

	[Fact]
	public void J14_PauseSelectsContinueOnlyWithAPad() {
		Start("tut00");
		Click("btn_pause");
		Assert.Null(UICamera.selectedObject);
		Click("btn_continue");
		Host.SetJoysticks("Gamepad");
		Host.Step();
		// The selection is cleared by hand, so only pausing itself can select Continue now that a
		// pad is present.
		UICamera.selectedObject = null;
		Click("btn_pause");
		Assert.Same(Find("btn_continue"), UICamera.selectedObject);
	}
}
