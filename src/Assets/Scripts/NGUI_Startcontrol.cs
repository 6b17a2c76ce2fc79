/*
 * Drives the start menu's ship, weapon, equipment, skin and mission choices. The current choices
 * are kept as indices into shipList, weapList and equipList, and chosen names are copied into
 * globalvariables statics for the next scene. Each change goes through a Next/Prev step that wraps
 * around, then a Check step that keeps stepping the same way until the choice is allowed, then a
 * Pop step that refreshes the labels and sprites. Start must run first: it parses the mission
 * text, fills the help strings and collects the toggle buttons that the other methods use.
 */
using UnityEngine;

public class NGUI_Startcontrol : MonoBehaviour {

	/// <summary>
	/// Ship definitions; the indices in allowedShips, currship and globalvariables.shiptype all
	/// point into this array.
	/// </summary>
	public shipEntry[] shipList;
	public equipEntry[] equipList;
	public equipEntry[] weapList;
	public string missionstring;
	public GameObject loading;
	public GameObject menupivot;
	public shipviewer shipviewer;
	/// <summary>
	/// Copied from shipList.Length in Start and used as the wrap bound for ship cycling.
	/// </summary>
	public int numships;
	public int currship = 0;
	public int currweapon = 0;
	public int currequpt = 0;
	
	public int currmissionindex = 0;
	public GameObject SettingsWindow;
	public UILabel currmissionname;
	public UILabel currmissiontext;
	public UILabel[] weaptext;
	public UILabel[] equiptext;
	public UILabel[] shiptype;
	public UILabel[] skinName;
	public UILabel pshipInfoLabel;
	public UISprite pshipInfoSprite;
	public UISprite[] weapsprite;
	public UISprite[] equipsprite;
	public string[] missionNames;
	public string[] missions;
	public UIPlayAnimation panel3anim;
	public UILabel panel3button;
	public TextAsset missionstext;
	public bool showSetup;
	public GameObject HelpWindow;
	public UILabel HelpText;
	public UIScrollBar HelpScroll;
	public GameObject lastbutton;
	public Camera guicam;
	/// <summary>
	/// Indices of the ships the current mission permits. btn_thismission replaces this array before
	/// calling CheckShip.
	/// </summary>
	public int[] allowedShips;
	public bool helpOn=false;
	public GameObject quitbutton;
	/// <summary>
	/// Filled in Start with every object tagged "btn4toggle"; SettingsOn disables these buttons and
	/// SettingsOff enables them again.
	/// </summary>
	public GameObject[] btns4toggle;
	public int menuState = 0;
	public GameObject[] menuStates;
	/// <summary>
	/// Stays null until skinControl.Start hands over its material; PopShip only pushes a skin
	/// update once it is set.
	/// </summary>
	public Material currentMaterial;
	/// <summary>
	/// Instance lookup, used only for the per-ship skin indices in shipSkins; the other shared
	/// values are read through static members.
	/// </summary>
	public globalvariables globals;


	// Use this for initialization
	void Start () {
		globals = GameObject.FindWithTag("globalsettings").GetComponent<globalvariables>();
		// "*"[0] is the char '*'. The first chunk holds the ':'-separated mission names, and
		// mission i's text is chunk i+1.
		missions = missionstext.text.Split("*"[0]);
		missionNames = missions[0].Split(":"[0]);
		// Index 1 shows missionNames[1] as the title and missions[2] as the description.
		currmissionindex = 1;
		currmissionname.text = missionNames[currmissionindex];
		currmissiontext.text = missions[currmissionindex+1];
		btns4toggle = GameObject.FindGameObjectsWithTag("btn4toggle");
		loading.SetActive (false);
		numships = shipList.Length;
		missionstring = "tut00";
		currweapon = 0;
		currequpt = 0;
		Time.timeScale = 1;
		currship = globalvariables.shiptype;
		// The weapon and equipment labels are filled before PopShip, which re-checks both against
		// the restored ship's slots and may move them forward.
		PopWeapon();
		PopEquipment();
		PopShip();
		helpSetup();
		// Also activates only menuStates[menuState] and sets missionstring to "tut00" from the
		// line above.
		SetMission(currmissionindex,showSetup,missionstring,menuState);
		
		
		System.GC.Collect();
	}
	
	void Update() {
		// Keeps the local index in step with the shared static every frame, so a ship change made
		// elsewhere is picked up here.
		currship = globalvariables.shiptype;
	}
	
	/// <summary>
	/// Changes only the title, description and setup button. It leaves missionstring and the menu
	/// panels as they are.
	/// </summary>
	public void SetMission(int newmission, bool setupOn) {
		showSetup = setupOn;
		// With setup on, the button plays the panel animation; with setup off, btn_panel3 treats
		// the press as a direct StartGame.
		if (showSetup) {
			panel3button.text = "Mission Setup";
			panel3anim.enabled = true;
		} else {
			panel3button.text = "Mission Start";
			panel3anim.enabled = false;
		}
		
		currmissionindex = newmission;
		currmissionname.text = missionNames[currmissionindex];
		currmissiontext.text = missions[currmissionindex + 1];

	}
	
	public void SetMission(int newmission, bool setupOn, string mstring, int state) {
		showSetup = setupOn;
		if (showSetup) {
			panel3button.text = "Mission Setup";
			panel3anim.enabled = true;
		} else {
			panel3button.text = "Mission Start";
			panel3anim.enabled = false;
		}
		
		currmissionindex = newmission;
		currmissionname.text = missionNames[currmissionindex];
		currmissiontext.text = missions[currmissionindex + 1];
		missionstring=mstring;
		
		// Deactivates every panel and then reactivates one, so exactly one menu state is visible
		// afterwards.
		foreach (GameObject state1 in menuStates) {
			state1.SetActive(false);
		}		
		menuStates[state].SetActive(true);
	}
	public void StartGame() {
		// The loading indicator is shown and the menu hidden before the blocking scene load.
		loading.SetActive (true);
		menupivot.SetActive (false);
		Application.LoadLevel(missionstring);
		
		System.GC.Collect();
	}
	
	public void StartViewer() {
		loading.SetActive (true);
		menupivot.SetActive (false);
		Application.LoadLevel("viewer");	
		
		System.GC.Collect();
	}
	
	public void NextShip() {
		// Wraps around: with 4 ships, index 3 goes to 0.
		if (currship < numships-1) {
			currship++;
		} else {
			currship = 0;
		}
		globalvariables.shiptype = currship;
		// If the new ship is not allowed, CheckShip calls NextShip again and moves on until it
		// finds an allowed index. Each pending call then also runs PopShip, always with the final
		// currship.
		CheckShip(true);
		PopShip();
	}
	
	public void PrevShip() {
		if (currship > 0) {
			currship--;
		} else {
			currship = numships-1;
		}
		globalvariables.shiptype = currship;
		CheckShip(false);
		PopShip();
	}
	
	/// <summary>
	/// Moves forward to the next allowed ship when the current one is not in allowedShips.
	/// </summary>
	public void CheckShip() {
		bool shipok=false;
		foreach (int ships in allowedShips) {
			if (ships == currship) {
				shipok=true;
				break;
			}
		}
		if (!shipok) {
			NextShip();
		}		
	}	

	public void CheckShip(bool next) {
		bool shipok=false;
		foreach (int ships in allowedShips) {
			if (ships == currship) {
				shipok=true;
				break;
			}
		}
		if (!shipok) {
			if (next) {
				NextShip();
			} else {
				PrevShip();
			}

		}		
	}

	public void CheckWeap() {
		bool weapok=false;
		// A weapon fits the ship only if its name, not its display equipName, appears in the
		// ship's slot1 list.
		foreach (string weaps in shipList[currship].slot1) {
			if (weaps == weapList[currweapon].name) {
				weapok=true;
				break;
			}
		}
		if (!weapok) {
			NextWeap();
		}		
	}
	
	public void CheckWeap(bool next) {
		bool weapok=false;
		foreach (string weaps in shipList[currship].slot1) {
			if (weaps == weapList[currweapon].name) {
				weapok=true;
				break;
			}
		}
		if (!weapok) {
			if (next) {
				NextWeap();
			} else {
				PrevWeap();
			}

		}		
	}
	
	public void CheckEquip() {
		bool equipok=false;
		// Equipment is checked the same way against slot2.
		foreach (string equips in shipList[currship].slot2) {
			if (equips == equipList[currequpt].name) {
				equipok=true;
				break;
			}
		}
		if (!equipok) {
			NextEquip();
		}		
	}
	
	public void CheckEquip(bool next) {
		bool equipok=false;
		foreach (string equips in shipList[currship].slot2) {
			if (equips == equipList[currequpt].name) {
				equipok=true;
				break;
			}
		}
		if (!equipok) {
			if (next) {
				NextEquip();
			} else {
				PrevEquip();
			}

		}		
	}
	
	public void NextWeap() {
		// With 5 weapons, index 4 wraps to 0. CheckWeap(true) then keeps advancing until the
		// ship's slot1 accepts the weapon.
		if (currweapon>=weapList.Length-1) {
			currweapon=0;
		} else {
			currweapon++;
		}
		CheckWeap(true);
		PopWeapon();
	}
	
	public void PrevWeap() {
		if (currweapon<=0) {
			currweapon=weapList.Length-1;
		} else {
			currweapon--;
		}
		CheckWeap(false);
		PopWeapon();
	}
	
	void PopWeapon () {
		// Stores the internal name for later scenes, while the labels get the display name.
		globalvariables.weapString=weapList[currweapon].name;
		foreach (UILabel weap in weaptext) {
			weap.text = weapList [currweapon].equipName;
		}
		foreach (UISprite wspr in weapsprite) {
			wspr.spriteName = weapList [currweapon].spriteName;
		}
		PopInfo ();
	}
	
	public void NextEquip() {
		if (currequpt>=equipList.Length-1) {
			currequpt=0;
		} else {
			currequpt++;
		}
		CheckEquip(true);
		PopEquipment();
	}
	
	public void PrevEquip() {
		if (currequpt<=0) {
			currequpt=equipList.Length-1;
		} else {
			currequpt--;
		}
		CheckEquip(false);
		PopEquipment();
	}
	
	void PopEquipment () {
		globalvariables.equipString=equipList[currequpt].name;
		foreach (UISprite espr in equipsprite) {
			espr.spriteName = equipList [currequpt].spriteName;
		}
		foreach (UILabel equ in equiptext) {
			equ.text = equipList [currequpt].equipName;
		}
		PopInfo ();
	}
	
	void PopShip () {
		foreach (UILabel shp in shiptype) {
			shp.text = shipList [currship].labelString;
		}
		// Switching ships re-validates the weapon and equipment, always stepping forward to the
		// first fit.
		CheckWeap(true);
		CheckEquip(true);
		pshipInfoSprite.spriteName= shipList[currship].spriteName;
		PopInfo ();
		
		// currentMaterial is set only by skinControl, so without one no skin update is sent.
		if (currentMaterial != null) {
			globalvariables.updateSkin(currship);
		}
		updateSkinName();
	}
	
	void PopInfo () {
		// Produces text such as "Ship" on one line and "Weapon - Equipment" on the next.
		pshipInfoLabel.text=	shipList [currship].labelString+"\n"+
								weapList[currweapon].equipName+
								" - "+
								equipList[currequpt].equipName;
	}
	
	public void DoQuit() {
		Application.runInBackground = false;
		Application.Quit();
	}
	
	public void SettingsOn() {
		SettingsWindow.gameObject.SetActive(true);
		// Every collected toggle button is disabled while the window is open. SettingsOff
		// re-enables them but leaves the window itself to its caller, btn_done_settings.
		foreach( GameObject toggleBtn in btns4toggle ) {
			toggleBtn.GetComponent<UIButton>().isEnabled = false;
		}
	}
	
	public void SettingsOff() {
		foreach( GameObject toggleBtn in btns4toggle ) {
			toggleBtn.GetComponent<UIButton>().isEnabled = true;
		}
	}
	
	public void HelpShip() {
		HelpText.text = shipList[currship].helpString;
		OpenHelp();
	}
	
	public void HelpEquip() {
		HelpText.text = equipList[currequpt].helpString;
		OpenHelp();
	}
	
	public void HelpWeap() {
		HelpText.text = weapList[currweapon].helpString;
		OpenHelp();
	}
	
	void OpenHelp() {
		// Raising the GUI camera's depth draws the help window above the other camera; the scroll
		// is reset so each text starts at the top.
		guicam.depth = 5;
		HelpWindow.SetActive(true);
		helpOn=true;
		HelpScroll.scrollValue = 0f;

	}
	
	public void CloseHelp() {
		guicam.depth = 1;
		helpOn=false;
		HelpWindow.SetActive(false);
		// Returns pad or keyboard focus to the help button recorded by btn_help.
		UICamera.selectedObject = lastbutton;
	}
	
	public void GraphicsQuit() {
		// Flips the low-graphics flag and stores 0 or 1 under "lowgraphs". It selects either the
		// last quality level or level 0, without applying expensive changes, and then quits.
		if (globalvariables.lowgraphs) {
			globalvariables.lowgraphs = false;
			PlayerPrefs.SetInt("lowgraphs",0);
			QualitySettings.SetQualityLevel(globalvariables.qualities.Length-1,false);
			PlayerPrefs.Save();
		} else {
			globalvariables.lowgraphs = true;
			PlayerPrefs.SetInt("lowgraphs",1);
			QualitySettings.SetQualityLevel(0,false);
			PlayerPrefs.Save();
		}
		Application.Quit();
	}
	
	public void updateSkinName() {
		foreach ( UILabel name in skinName)

		{
			// The skin description for each ship is picked by that ship's own index in
			// globals.shipSkins.
			name.text = shipList[currship].skinDescriptions[globals.shipSkins[currship]];
		}
	}
	
	public void updateNextSkin() {

			// Cycles this ship's skin index: with 3 skins, 2 wraps to 0. The texture then loads
			// from Resources at "playerskins/" plus the skin name.
			if (globals.shipSkins[currship] < shipList[currship].skinNames.Length-1) {
				globals.shipSkins[currship]++;	
			} else {

				globals.shipSkins[currship] = 0;
			}
		
		
		string newSkin = "playerskins/"+shipList[currship].skinNames[globals.shipSkins[currship]];
		Texture2D change = Resources.Load<Texture2D>(newSkin);
		// Needs currentMaterial to have been set by skinControl.
		currentMaterial.SetTexture("_MainTex", change);
		updateSkinName();
		globalvariables.updateSkin(currship);
	}

	public void updatePrevSkin() {
		// Steps backward: with 3 skins, 0 wraps to 2.
		if (globals.shipSkins[currship] > 0) {
			globals.shipSkins[currship]--;
		} else {
			globals.shipSkins[currship] = shipList[currship].skinNames.Length-1;
		}

		string newSkin = "playerskins/"+shipList[currship].skinNames[globals.shipSkins[currship]];
		Texture2D change = Resources.Load<Texture2D>(newSkin);
		currentMaterial.SetTexture("_MainTex", change);
		updateSkinName();
		globalvariables.updateSkin(currship);
		
	}
	
	public void goOffice() {
		loading.SetActive (true);
		menupivot.SetActive (false);
		Application.LoadLevel("office");
		
		System.GC.Collect();
	}

	void helpSetup() {
		TextAsset textAssetShips = Resources.Load("textFiles/help_ships") as TextAsset;
		// Each help file is split on '*' and chunk i goes to entry i, so a file may not hold more
		// chunks than its list has entries.
		string[] helpStrS = textAssetShips.text.Split("*"[0]);
		
		TextAsset textAssetEquip = Resources.Load("textFiles/help_equipment") as TextAsset;
		string[] helpStrE = textAssetEquip.text.Split("*"[0]);		
		// Logs each chunk count beside its list length for comparison.
		Debug.Log("equipnum" + helpStrE.Length);
		Debug.Log ("List"+equipList.Length);
		
		TextAsset textAssetWeaps = Resources.Load("textFiles/help_weaps") as TextAsset;
		string[] helpStrW = textAssetWeaps.text.Split("*"[0]);		
		Debug.Log("weappnum" + helpStrW.Length);
		Debug.Log ("List"+weapList.Length);
		
		for (int i=0; i<helpStrS.Length; i++) {
			shipList[i].helpString = helpStrS[i];
		}
		
		for (int i=0; i<helpStrE.Length; i++) {
			equipList[i].helpString = helpStrE[i];
		}
		
		for (int i=0; i<helpStrW.Length; i++) {
			weapList[i].helpString = helpStrW[i];
		}
	}

}
