/*
 * Drives the in-mission HUD and menus. Start reads the player's stats, builds equipment in slots 0
 * and 1 from the global weapon and equipment names, and captures the shield maxima. Update then
 * repaints the hull and shield bars each frame from playerinfo and trims the mine list. Pausing,
 * mission end and scene loads work through Time.timeScale and the pause and loading panels. Static
 * cinematic events from missionControl_base swap MainGUI for cineGUI.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUI_Gameplay : MonoBehaviour
{
	/* GUI_Gameplay
	 */

	public equipManager eManager;
	
	public string equipName1;
	public string equipName2;	
	public string equipName3;

	public bool fire = false;
	public bool pause = false;
	public bool cineMode;
	
	public messageSmall_controller mSmall;
	public UISprite centerSprite;
	public UILabel objectives;

	public camera_control_alt2 maincam;
	public Camera playerCam;


	public GameObject warningLabel;
	public UISprite shipDisplay;

	public UIButton btn_fire;
	public UIButton btn_continue;
	public UIButton btn_cycle;
	public UIButton btn_pause;
	public UILabel btn_invert;
	public UILabel btn_guides;
	

	public UISlider speedslider;
	public UISlider zoomslider;
	
	public UISlider shield1;
	public UISlider shield2;
	public UISlider shield3;
	public UISlider shield4;
	public UILabel label_health;

	public UILabel message;

	public UIWidget c_shield1;
	public UIWidget c_shield2;
	public UIWidget c_shield3;
	public UIWidget c_shield4;

	
	public GameObject pausepanel;
	public GameObject loadingpanel;

	public Color green1;
	public Color yellow1;
	public Color red1;

	public Color C_Wcolor;
	public Color C_Ecolor;
	
	
	int weapnum;
	public int equipnum;

	public float healthratio;
	
	public bool overcharge = false;
	public bool missiondone;
	
	public float speed;

	public playerstats playerinfo;
	public GameObject boostaudio;

	public GameObject guideObj;
	public bool frontarc=false;
	public bool missltargetable=false;

	public float[] maxshield;

	public GameObject settingsWindow;
	public GameObject[] btns4toggle;

    public bool playerdead = false;

    //minecleanup
    public List<GameObject> minelist;


	
	public missionControl_base mcontrol;

	public GameObject cineGUI;
	public GameObject MainGUI;

	void Awake ()
	{
        // Static events keep a reference to this instance until OnDisable removes both handlers.
        missionControl_base.onCineStart += onCineStart;
        missionControl_base.onCineEnd += onCineEnd;
		
	}

	void Start () {

		playerinfo=GameObject.FindWithTag("Player").GetComponent<playerstats>();

		equipName1 = globalvariables.weapString;
		print (equipName1);
		
		equipName2 = globalvariables.equipString;
		print (equipName2);
		
		if(equipName1 != null && equipName1!=string.Empty) {


            eManager.createEquipment(equipName1, 0);
		}

		if(equipName2 != null && equipName2!=string.Empty) {
            eManager.createEquipment(equipName2, 1);
		}
		
		eManager.checkOverride(playerinfo);

        minelist = new List<GameObject>();

		// Collected once here, so buttons tagged later are not toggled by SettingsOn and
		// SettingsOff.
		btns4toggle = GameObject.FindGameObjectsWithTag("btn4toggle");
			
		overcharge = false;

		zoomslider.value = 0.5f;
				
		boostaudio.audio.volume=1;
		// Time.timeScale is global and outlives scene loads, so this undoes a 0 left by a pause or
		// mission end before LoadScene.
		Time.timeScale = 1;

        pausepanel.SetActive(false);
		loadingpanel.SetActive(false);

		guideObj = GameObject.FindWithTag("guides");
		guideObj.renderer.enabled=globalvariables.guide;

        pause = false;

		// Even shields give all four quadrants the same maximum; otherwise the player's own array
		// is used, which must hold at least four entries for Update.
		if(!playerinfo.unevenShield) {
			maxshield = new float[] { playerinfo.shield, playerinfo.shield, playerinfo.shield, playerinfo.shield};
		} else{
			maxshield = playerinfo.shieldArray;
		}

		c_shield1 = shield1.foregroundWidget;
		c_shield2 = shield2.foregroundWidget;
		c_shield3 = shield3.foregroundWidget;
		c_shield4 = shield4.foregroundWidget;
		shipDisplay.spriteName = playerinfo.shipDisplay;
}

	void OnDisable ()
	{
		missionControl_base.onCineStart -= onCineStart;
		missionControl_base.onCineEnd -= onCineEnd;
	}
	public void PauseToggle()
	{
		// Ignored during cinematics; a time scale of 0 freezes everything driven by scaled time
		// while the panel is open.
		if (!cineMode)
		{
			pause = !pause;
			if (pause)
			{
				Time.timeScale = 0;
			}
			else
			{
				Time.timeScale = 1;
			}

			pausepanel.SetActive(pause);

			eManager.buttonToggle(pause);
		}
	}

	public void EndMission(string messagetext)
	{
		// The survival scene skips the end panel and goes straight to post_mission with the
		// elapsed time. Other scenes freeze at time scale 0 and show the pause panel with continue
		// hidden and pause disabled.
		if (Application.loadedLevelName == "surv00")
		{
			Time.timeScale = 1;
			globalvariables.mission_success = true;
			globalvariables.mission_time = Time.timeSinceLevelLoad;
			Application.LoadLevel("post_mission");
		}
		else
		{
			message.text = messagetext;
	
			missiondone = true;
	
			this.btn_pause.isEnabled=false;
			pause = true;
			Time.timeScale = 0;
			btn_continue.gameObject.SetActive(false);
			pausepanel.SetActive(pause);
		}

	}


	public void DoQuit()
	{
		Application.runInBackground = false;
		Application.Quit();
	}

	public void LoadScene(string thisscene)
	{
		loadingpanel.SetActive(true);
		pausepanel.SetActive(false);
		Application.LoadLevel(thisscene);
	}

	public void OnSpeedChange()
	{
		// Maps the slider's 0 to 1 range onto 0 to 3, so a value of 0.5 gives speed 1.5.
		speed = speedslider.value*3;
		
	}

	public void ActivateEqpt()
	{
	}
	
	public void DeactivEqpt()
	{
	}

	public void DoZoom()
	{

		if (zoomslider != null)
		{
			// Distance ranges from 0.5 to 1.5 times the ship size; the 0.5 set in Start gives
			// exactly the size.
			maincam.distance = (zoomslider.value + 0.5f) * playerstats.size;
		}
		else
		{
			maincam.distance = playerstats.size;
		}

	}
	
	

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown("r"))
		{
			mcontrol.enemyCycleUp();
		}

        // Capping at 20 keeps only the newest mines, since minemanager removes from the front,
        // where the oldest were added.
        if (minelist.Count > 20)
        {
            minemanager();
        }

		if (playerdead == false)
		{
			// The cast truncates, so 66.9 shows as 66 and is coloured yellow. 67 or more is green,
			// 34 to under 67 yellow, below 34 red.
			label_health.text = "Hull " + (int)healthratio + "%";

			if (healthratio >= 67)
			{
				shipDisplay.color = green1;
				label_health.color = green1;
			}
			else if (healthratio >= 34)
			{
				shipDisplay.color = yellow1;
				label_health.color = yellow1;
			}
			else
			{
				shipDisplay.color = red1;
				label_health.color = red1;
			}

			// Each bar is current shield over its quadrant maximum, coloured on the same thirds as
			// the hull; for example 30 of 100 gives 0.3 and red.
			shield1.value=playerinfo.shield1/maxshield[0];
			if (shield1.value >= 0.67)
			{
				c_shield1.color = green1;
			}
			else if (shield1.value >= 0.34)
			{
				c_shield1.color = yellow1;
			}
			else
			{
				c_shield1.color = red1;
			}

			shield2.value=playerinfo.shield2/maxshield[1];

			if (shield2.value >= 0.67)
			{
				c_shield2.color = green1;
			}
			else if (shield2.value >= 0.34)
			{
				c_shield2.color = yellow1;
			}
			else
			{
				c_shield2.color = red1;
			}


			shield3.value=playerinfo.shield3/maxshield[2];

			if (shield3.value >= 0.67)
			{
				c_shield3.color = green1;
			}
			else if (shield3.value >= 0.34)
			{
				c_shield3.color = yellow1;
			}
			else
			{
				c_shield3.color = red1;
			}

			shield4.value=playerinfo.shield4/maxshield[3];
			if (shield4.value >= 0.67)
			{
				c_shield4.color = green1;
			}
			else if (shield4.value >= 0.34)
			{
				c_shield4.color = yellow1;
			}
			else
			{
				c_shield4.color = red1;
			}

		}
	}

	public void SettingsOn()
	{
		settingsWindow.SetActive(true);
		foreach (GameObject thisbtn in btns4toggle)
		{
			thisbtn.GetComponent<UIButton>().isEnabled = false;
		}
	}

	public void SettingsOff()
	{
		foreach (GameObject thisbtn in btns4toggle)
		{
			thisbtn.GetComponent<UIButton>().isEnabled = true;
		}
	}

    private void minemanager()
    {
        // With 23 entries this destroys and removes the first 3, leaving 20.
        while (minelist.Count > 20)
        {
            Destroy(minelist[0]);
            minelist.RemoveAt(0);
        }
    
    }

	public void GraphicsQuit()
	{
		// Flips the low-graphics choice, saves it to PlayerPrefs and picks the highest or lowest
		// quality level before quitting.
		if (globalvariables.lowgraphs == true)
		{
			globalvariables.lowgraphs = false;
			PlayerPrefs.SetInt("lowgraphs", 0);
			QualitySettings.SetQualityLevel(globalvariables.qualities.Length - 1, false);
			
		}
		else
		{
			globalvariables.lowgraphs=true;
			PlayerPrefs.SetInt("lowgraphs", 1);
			QualitySettings.SetQualityLevel(0, false);
		}
		Application.Quit();
	}

	void onCineStart()
	{
		MainGUI.SetActive(false);
		cineGUI.SetActive(true);
	}

	void onCineEnd(bool skipped)
	{
		cineGUI.SetActive(false);
		MainGUI.SetActive(true);
	}
}
