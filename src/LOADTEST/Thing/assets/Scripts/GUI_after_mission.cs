/*
 * Shows the end-of-mission results. Start reads the mission stats stored in globalvariables,
 * builds a per-type kill breakdown and a weighted total, and sets the outcome label. It then calls
 * globalvariables.missionreset. On a successful "surv00" run, scoreCheck compares the total with
 * the ship's saved PlayerPrefs high score and stores it if higher. With a medal, the score panel
 * is switched on only after Update sees four seconds pass; endscene either loads "start" or
 * reloads the last mission.
 */
using UnityEngine;

public class GUI_after_mission : MonoBehaviour {
	
	public GameObject scorepanel;
	public GameObject medal_model;
	
	//mission stats
	public float time; //mission time
	public int kills; //kills
	public int score; //score
	public int oldscore;
	public bool medal;
	public bool success;
	
	public UILabel label_time;
	public UILabel label_score;
	public UILabel label_SubScoreA;
	public UILabel label_SubScoreB;
	public UILabel label_SubScoreC;
	public UILabel label_success;
	public UILabel label_missionNotes;
	public string shiptype;
	
	public int minutes, seconds; //time
	public float starttime;
	public int[] killcounts; //store count per type here
	public int[] multip; //multipliers per type here
	public string[] types;
	
	void Start () {
		print(globalvariables.lastmission);
		Time.timeScale = 1.0f;
		score = 0;
		label_SubScoreA.text = string.Empty;
		label_SubScoreB.text = string.Empty;
		label_SubScoreC.text = string.Empty;
		
		//retrieve gvar stats
		time = globalvariables.mission_time;
		success = globalvariables.mission_success;
		killcounts = globalvariables.mission_killcounts;
		medal = globalvariables.mission_medal;
		
		//encounter gvar stats
		if (globalvariables.mission_notes!=string.Empty) {
			label_missionNotes.text = globalvariables.mission_notes;
		}
		
		// Types with zero kills are left out of the breakdown; multip and types must be at least
		// as long as killcounts.
		for (int i=0;i<killcounts.Length;i++) {
			if (killcounts[i]>0) {
				score += killcounts[i]*multip[i];
				label_SubScoreA.text+=types[i]+"\n";
				label_SubScoreB.text+=killcounts[i].ToString()+" -  \n";
				label_SubScoreC.text+=(killcounts[i]*multip[i]).ToString()+" pts\n";
			}
		}
		
		// The total uses fixed weights for indices 0 to 8, so killcounts needs at least nine
		// entries.
		score = killcounts[0]*100;
		score+= killcounts[1]*175;
		score+= killcounts[2]*200;
		score+= killcounts[3]*400;
		score+= killcounts[4]*600;
		score+= killcounts[5]*125;
		score+= killcounts[6]*50;
		score+= killcounts[7]*75;
		score+= killcounts[8]*150;
		
		if (success) {
			
			if (globalvariables.lastmission == "surv00") {
				label_success.text = "SURVIVAL";
				label_success.color = Color.yellow;
				scoreCheck (globalvariables.shiptype);	
			} else {
					label_success.text = "SUCCESS";
					label_success.color = Color.green;
			}
			
		}
		else {
			label_success.text = "FAILED";
			label_success.color = Color.red;
		}
		
		// starttime is the reference point for the four-second delay checked in Update.
		if (medal) {
			starttime = Time.time;
		} else {
			medal_model.SetActive(false);
			scorepanel.SetActive(true);
		}
		// The cast applies to time before the division, so 125.7 seconds gives 125/60 = 2 minutes
		// and 125%60 = 5 seconds, shown as "2:05".
		minutes = (int) time/60;
		seconds = (int)time%60;
		label_score.text = score.ToString()+"pts";
		label_time.text = minutes.ToString()+":"+seconds.ToString("00");
		
		// Runs last, after every stat above has been read into this component's fields.
		globalvariables.missionreset();
	}
	
	public void endscene(bool restart) {
		if (!restart) {
			Application.LoadLevel("start");
		} else {
			// A restart with no recorded mission does nothing.
			if (globalvariables.lastmission!=null) {
				Application.LoadLevel(globalvariables.lastmission);
			}
		}
	}
	
	void Update() {
		if (medal) {
			if (Time.time>= starttime+4) {
				medal = false;
				scorepanel.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Ship 0, 1 and 2 map to their own keys; any other value leaves oldscore and shiptype as they
	/// were. GetInt returns 0 for a missing key, so the first positive score becomes the record.
	/// </summary>
	void scoreCheck(int ship) {
		switch (ship) {
		case 0:
			oldscore = PlayerPrefs.GetInt("scoreSurv01");
			shiptype = "Frigate";
			break;
		case 1:
			oldscore = PlayerPrefs.GetInt("scoreSurv02");
			shiptype = "Cruiser";
			break;
		case 2:
			oldscore = PlayerPrefs.GetInt("scoreSurv03");
			shiptype = "Battleship";
			break;
		}
		
		// A score equal to the stored one is not treated as a new record.
		if (score <= oldscore) {
			label_missionNotes.text = "Current High Score for "+shiptype+": "+oldscore;
		} else {
			label_missionNotes.text = "NEW HIGH SCORE FOR THIS SHIP!";
			
			switch (ship) {
			case 0:
				PlayerPrefs.SetInt("scoreSurv01", score);
				break;
			case 1:
				PlayerPrefs.SetInt("scoreSurv02", score);
				break;
			case 2:
				PlayerPrefs.SetInt("scoreSurv03", score);
				break;
			}
			PlayerPrefs.Save();
		}
		
	}
}
