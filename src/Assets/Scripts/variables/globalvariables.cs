/*
 * Holds persistent global state. Static fields carry settings, the chosen ship, mission results
 * and encounter setup between scenes. One instance, kept alive with DontDestroyOnLoad and
 * reachable through myself, holds the ship skin array. Awake builds default encounter waves, loads
 * or seeds mission data, syncs six skin slots with PlayerPrefs and reads the boolean settings,
 * applying the low-graphics choice to QualitySettings. updateSkin writes one skin slot back to
 * PlayerPrefs, and missionreset clears mission results; both rely on Awake having set myself and
 * mission_killcounts.
 */
using UnityEngine;

public class globalvariables : MonoBehaviour
{












    /// <summary>
    ///   Cross-scene globals
    /// </summary>
    /// 
    //the Setting Variables
    public static string equipString = "e01";
    public static string weapString = "w01";
    public static int shiptype = 0;
    
    public static float musicvol = 1f;
    public static float vol = 0.7f;
    public static bool guide = false;
    public static bool invert = false;
    public static bool lowgraphs = false;
    public static bool gamepad = false;
    public static bool idlestick = false;
    /// <summary>
    /// Quality level names from QualitySettings, filled in Awake; the last index is treated as the
    /// highest level.
    /// </summary>
    public static string[] qualities;




    //Mission score variables
    public static int mission_killcount = 0;
    public static int mission_score = 0;
    public static float mission_time = 0f;
    public static bool mission_medal = false;
    /// <summary>
    /// Nine per-type kill slots in normal play, or the inspector array when testing is on.
    /// </summary>
    public static int[] mission_killcounts;
    public static bool mission_success = false;
    public static string mission_notes = string.Empty;
    public static string lastmission;

    //Encounter Variables
    public static bool enc_iscustom;
    public static bool enc_iscloned;
    public static int enc_numwaves;
    public static bool enc_ishard;
    /// <summary>
    /// Three default waves are built in Awake.
    /// </summary>
    public static wave[] enc_waves;
    public static int enc_background;

    //Fleet Encounter Variables
    public static bool fenc_iscustom;
    public static bool fenc_iscloned;
    public static int fenc_numwaves;
    public static bool fenc_ishard;
    public static wave4[] fenc_waves;

    //mission testing variables
    public bool testing = false;
    /// <summary>
    /// When testing is on, Awake copies these inspector values into the mission_ statics.
    /// </summary>
    public int kills = 0;
    public int score = 0;
    public float time = 0f;
    public bool medal = false;
    public bool success = false;
    public int[] killcounts;
    public string notes;

    //Commerce
    public bool[] unlockedShips;
    /// <summary>
    /// Skin index for ship slots 0–5, stored under the PlayerPrefs keys ship1Skin to ship6Skin; the
    /// array needs at least six entries.
    /// </summary>
    public int[] shipSkins;


    //singleton instance
    public static globalvariables myself;
    //squadmates for convenience
    public static int squadmate1;
    public static int squadmate2;

    void Awake()
    {
        // Set first, because updateSkin below reads shipSkins through this static reference.
        myself = gameObject.GetComponent<globalvariables>();
        //initialize the encounter variables
        enc_waves = new wave[3];
        for (int i = 0; i < enc_waves.Length; i++)
        {
            // Every wave gets the same starting values.
            enc_waves[i] = new wave(0,20,20);
            
        }
        fenc_waves = new wave4[3];
        for (int i = 0; i < fenc_waves.Length; i++)
        {
            fenc_waves[i] = new wave4(0, 20, 20,20);

        }
        // Keeps this object, and with it shipSkins, alive across scene loads.
        DontDestroyOnLoad(transform.gameObject);
        qualities = QualitySettings.names;

        if (testing)
        {
            
            mission_time = time;
            mission_score = score;
            mission_medal = medal;
            mission_killcounts = killcounts;
            mission_success = success;
            mission_notes = notes;
        }
        else
        {
            // Nine zeroed slots, which missionreset later clears in place.
            mission_killcounts = new int[9];
        }


        // A stored skin replaces the inspector value, and updateSkin then writes it straight back.
        if (PlayerPrefs.HasKey("ship1Skin"))
        {
            shipSkins[0] = PlayerPrefs.GetInt("ship1Skin");
            updateSkin(0);
            
        }
        else
        {
            // With no key yet, 0 is written first, but updateSkin then overwrites it with the
            // inspector's shipSkins[0], so that value is what ends up stored.
            PlayerPrefs.SetInt("ship1Skin", 0);
            updateSkin(0);
        }

        if (PlayerPrefs.HasKey("ship2Skin"))
        {
            shipSkins[1] = PlayerPrefs.GetInt("ship2Skin");
            updateSkin(1);

        }
        else
        {
            PlayerPrefs.SetInt("ship2Skin", 0);
            updateSkin(1);
        }

        if (PlayerPrefs.HasKey("ship3Skin"))
        {
            shipSkins[2] = PlayerPrefs.GetInt("ship3Skin");
            updateSkin(2);

        }
        else
        {
            PlayerPrefs.SetInt("ship3Skin", 0);
            updateSkin(2);
        }

        if (PlayerPrefs.HasKey("ship4Skin"))
        {
            shipSkins[3] = PlayerPrefs.GetInt("ship4Skin");
            updateSkin(3);

        }
        else
        {
            PlayerPrefs.SetInt("ship4Skin", 0);
            updateSkin(3);
        }

        if (PlayerPrefs.HasKey("ship5Skin"))
        {
            shipSkins[4] = PlayerPrefs.GetInt("ship5Skin");
            updateSkin(4);

        }
        else
        {
            PlayerPrefs.SetInt("ship5Skin", 0);
            updateSkin(4);
        }

        if (PlayerPrefs.HasKey("ship6Skin"))
        {
            shipSkins[5] = PlayerPrefs.GetInt("ship6Skin");
            updateSkin(5);

        }
        else
        {
            PlayerPrefs.SetInt("ship6Skin", 0);
            updateSkin(5);
        }


        //settings
        if (PlayerPrefs.HasKey("guide"))
        {
            // Settings are stored as ints: any nonzero value means true, and a missing key means
            // false.
            if (PlayerPrefs.GetInt("guide") != 0)
            {
                guide = true;
            }
            else
            {
                guide = false;
            }
        }
        else
        { guide = false; }
        if (PlayerPrefs.HasKey("gamepad"))
        {
            if (PlayerPrefs.GetInt("gamepad") != 0)
            {
                gamepad = true;
            }
            else
            {
                gamepad = false;
            }
        }
        else
        { gamepad = false; }

        // Unlike the other settings, a missing idlestick key defaults to true, which keeps the
        // joystick's backing ring visible.
        if (PlayerPrefs.HasKey("idlestick"))
        {
            if (PlayerPrefs.GetInt("idlestick") != 0)
            {
                idlestick = true;
            }
            else
            {
                idlestick = false;
            }
        }
        else
        { idlestick = true; }

        if (PlayerPrefs.HasKey("invert"))
        {
            if (PlayerPrefs.GetInt("invert") != 0)
            {
                invert = true;
            }
            else
            {
                invert = false;
            }
        }
        else
        { invert = false; }

        // Quality is adjusted only when this key exists.
        if (PlayerPrefs.HasKey("lowgraphs"))
        {
            if (PlayerPrefs.GetInt("lowgraphs") != 0)
            {
                lowgraphs = true;
            }
            else
            {
                lowgraphs = false;
            }
            // Low graphics forces level 0, and turning it off lifts a level-0 setup to the highest
            // level. The true argument also applies expensive changes such as anti-aliasing.
            if(lowgraphs == true && QualitySettings.GetQualityLevel() != 0)
            {
                QualitySettings.SetQualityLevel(0,true);
            }
            else if(lowgraphs == false && QualitySettings.GetQualityLevel() == 0)
            {
                QualitySettings.SetQualityLevel((qualities.Length-1),true);
            }
        }
        else
        { lowgraphs = false; }

        // guide, invert and lowgraphs are written back, so missing keys are created with their
        // defaults; gamepad and idlestick are only read here.
        if (guide == true)
        {
            PlayerPrefs.SetInt("guide", 1);
        }
        else
        {
            PlayerPrefs.SetInt("guide", 0);
        }

        if (invert == true)
        {
            PlayerPrefs.SetInt("invert", 1);
        }
        else
        {
            PlayerPrefs.SetInt("invert", 0);
        }

        if (lowgraphs == true)
        {
            PlayerPrefs.SetInt("lowgraphs", 1);
        }
        else
        {
            PlayerPrefs.SetInt("lowgraphs", 0);
        }
        // Flushes PlayerPrefs to storage.
        PlayerPrefs.Save();
        
        
    }

    /// <summary>
    /// Writes shipSkins[ship] to its key and saves; for example, ship 2 maps to ship3Skin.
    /// </summary>
    public static void updateSkin(int ship)
    {
        switch (ship)
        {
            case 0:
                PlayerPrefs.SetInt("ship1Skin", myself.shipSkins[0]);
                break;
            case 1:
                PlayerPrefs.SetInt("ship2Skin", myself.shipSkins[1]);
                break;
            case 2:
                PlayerPrefs.SetInt("ship3Skin", myself.shipSkins[2]);
                break;
            case 3:
                PlayerPrefs.SetInt("ship4Skin", myself.shipSkins[3]);
                break;
            case 4:
                PlayerPrefs.SetInt("ship5Skin", myself.shipSkins[4]);
                break;
            case 5:
                PlayerPrefs.SetInt("ship6Skin", myself.shipSkins[5]);
                break;
            // Indices outside 0–5 write nothing, but the save still runs.
            default:
                break;


        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Clears results for a new mission; mission_killcount and mission_medal are left unchanged.
    /// </summary>
    public static void missionreset()
    {
        mission_score = 0;
        mission_time = 0f;
        mission_success = false;
        mission_notes = string.Empty;
        //reset kills
        for(int i = 0; i < mission_killcounts.Length; i++)
        {
            // The array is zeroed in place, so it keeps its length; it must already exist, as set
            // in Awake.
            mission_killcounts[i] = 0;
        }

    }

	// Use this for initialization
	void Start () {
			
	}
	
}
