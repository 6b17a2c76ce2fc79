/*
 * Drives the HUD panel for one target ship. It shows a box while the ship is visible or an edge
 * indicator when it is not, pins the panel to the ship's screen position each LateUpdate, and
 * destroys itself once the ship is gone. Faction 0 panels register with the mission controller,
 * fade by distance while unselected, and show name, distance, range colouring and wingman orders
 * when selected. Faction 1 panels are restyled as friendly and lose their click collider.
 * Repeating timers refresh the wingman AI list and the distance.
 */
using UnityEngine;

public class Targetable : MonoBehaviour {

	public string targetSpriteName = "targetable";
	public string activeSpriteName = "targeted";
	public GUI_Gameplay control;
	public GameObject myTarget;
	public Camera mainCam;
	public Camera guiCam;
	public GameObject targetableBox;
	public GameObject offTarget;
	public UISlider hullbar;
	public UISprite targsprite;
	public UISprite offsprite;
	public UISprite order1;
	public UISprite order2;
	public GameObject psprite;
	public missionControl_base mcontrol;
	public UILabel thisLabel;
	public UILabel thisDist;
	public string myName;
	public bool targetVisible;
	public int myFaction;
	public Color redTargeted;
	public Color greenFriendly;
	public Color offRed;
	public Color offWhite;
	public Color offGreen;
	public ship_AI[] wingmenAI;
	public bool doWingmen;
	public float ClampX;
	public float ClampY;
	public float w;
	public float h;
	public string thisAxis;
	private float colorAlpha;
	public float checkfreq = 0.2f;
	public bool isObjective;
	public float distance;

	void Awake(){
		thisAxis = "Axis5";
	}
	// Use this for initialization
	void Start () {
		// Objective ships use the objective sprite for both the idle and the selected state.
		if (myTarget.GetComponent<ship_stats>().objective){
			isObjective = true;
			targetSpriteName = "target_objective";
			activeSpriteName = "target_objective";
		}
		checkfreq = Random.Range(0.5f, 0.7f);
		greenFriendly = new Color(0.13f, 0.43f, 0.21f, 0.3f);
		offGreen = new Color(0.2f, 0.63f, 0.31f, 0.5f);
		offRed = new Color(1f, 0f, 0f, 0.5f);
		offWhite = new Color(0.6f, 0.6f, 0.6f, 0.5f);
		h = Screen.height;
		w = Screen.width;
		// Edge margins are 2% of the viewport scaled by aspect ratio, so at 1920x1080 ClampX is
		// about 0.011 and ClampY about 0.036.
		ClampX = 0.02f * (h/w);
		ClampY = 0.02f * (w/h);
		mcontrol = GameObject.Find("mission_setup").GetComponent<missionControl_base>();
		control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
		hullbar.gameObject.SetActive(false);
		mainCam = GameObject.FindGameObjectWithTag("MainCamera").camera;
		guiCam = GameObject.Find("guiCam").camera;
		// Only faction 0 panels join mcontrol.targetPanels; LateUpdate removes them when their
		// ship is gone.
		if (mcontrol != null && myFaction == 0){
			mcontrol.targetPanels.Add(this.gameObject);
		}
		if (myFaction == 1){
			thisLabel.text = myName;
			thisLabel.color = offGreen;
			targsprite.spriteName = "target_friendly";
			offsprite.spriteName = "offtarget_circle";
			targsprite.transform.localScale = new Vector3(targsprite.transform.localScale.x * 1.2f, targsprite.transform.localScale.y * 1.2f,targsprite.transform.localScale.z);
			targsprite.color = greenFriendly;
			offsprite.color = offGreen;
			psprite.SetActive(false);
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
		// checkWingmen rebuilds wingmenAI every 1.1 seconds; Update reads entries 0 and 1, so the
		// mission needs at least two wingman slots.
		InvokeRepeating("checkWingmen", 0f, 1.1f);
		InvokeRepeating("checkDistance", 0f, checkfreq);
	
	}
	
	// Update is called once per frame
	void Update () {
		// With no target or in cinematic mode, both markers are hidden.
		if (myTarget != null && !mcontrol.CinematicMode){
			if (myTarget.renderer.isVisible){
				targetableBox.SetActive(true);
				offTarget.SetActive(false);
				targetVisible = true;
			}
			else{
				targetableBox.SetActive(false);
				targetVisible = false;
				offTarget.SetActive (true);
			}
		
		
			//player target panels only
			if (myFaction == 0){
				// targeter.target is the shared selection, so only the panel of the selected ship
				// takes this branch.
				if (myTarget == targeter.target){
					colorAlpha = 1f;
					if (wingmenAI[0] != null){
						order1.gameObject.SetActive(true);
						if (myTarget == wingmenAI[0].target){
							order1.color = Color.red;
						}
						else{
							order1.color = offWhite;
						}
					}
					else{
						order1.gameObject.SetActive(false);
					}
					if (wingmenAI[1] != null){
						order2.gameObject.SetActive(true);
						if (myTarget == wingmenAI[1].target){
							order2.color = Color.red;
						}
						else{
							order2.color = offWhite;
						}
					}
					else{
						order2.gameObject.SetActive(false);
					}
					targsprite.spriteName = activeSpriteName;
					thisLabel.text = myName;
					if (mcontrol.player != null){
						// The cast binds before the division, so 157.8 units shows as (int)157.8 /
						// 2 = 78.
						thisDist.text = string.Empty + ((int)Vector3.Distance(myTarget.transform.position, mcontrol.player.transform.position)/2);
					}
					if (targeter.inrange){
						targsprite.color = new Color(1f,0f,0f, colorAlpha);
						offsprite.color = offRed;
						// psprite appears only when the target is both in range and in control's
						// front arc.
						if (control.frontarc){
							psprite.SetActive(true);
						}
						else{
							psprite.SetActive(false);
						}
					}
					else{
						targsprite.color = Color.white;
						psprite.SetActive(false);
						offsprite.color = new Color(1f, 1f, 1f, 0.5f);
					}
					// Pushing Axis5 above 0.1 orders wingman 1 onto this target, and below -0.1
					// orders wingman 0; the band between does nothing.
					if (Input.GetAxis(thisAxis) > 0.1f){
						orderAttack(1);
					}
					else if (Input.GetAxis(thisAxis) < -0.1f){
						orderAttack(0);
					}
					
				}
				else{
					// Unselected panels use the alpha from the most recent distance check.
					alphaByDistance();
					order1.gameObject.SetActive(false);
					order2.gameObject.SetActive(false);
					thisLabel.text = string.Empty;
					thisDist.text = string.Empty;
					targsprite.spriteName = (targetSpriteName);
					targsprite.color = new Color(1f, 1f, 1f, colorAlpha);
					offsprite.color = new Color(0.7f, 0.7f,0.7f, colorAlpha);
					psprite.SetActive(false);
				}
			}
			
		}
		else{
				targetableBox.SetActive(false);
				targetVisible = false;
				offTarget.SetActive(false);
		}

	}
	
	void LateUpdate(){
		if (myTarget != null){
			Vector3 pos = mainCam.WorldToViewportPoint(myTarget.transform.position);
		
			// Off-screen targets are clamped inside the margins; points behind the camera are
			// mirrored and pushed to the top or bottom edge.
			if (!targetVisible){
				float nx, ny;
				if (pos.z >= 0f){
					nx = pos.x;
					ny = pos.y;
				}
				else{
					nx = -(pos.x);
					ny = -(pos.y);
					if (ny > 0.5f){
						ny = 1f - ClampY;
					}
					else{
						ny = ClampY;
					}
					
				}
				pos = new Vector3(Mathf.Clamp(nx,ClampX,1f - ClampX), Mathf.Clamp(ny,ClampY,1f - ClampY), pos.z);
			}
		
			pos = guiCam.ViewportToWorldPoint(pos);
			transform.position = new Vector3(pos.x, pos.y, transform.position.z);
		}
		else{
			// Once the target is destroyed, the panel unregisters and destroys itself.
			mcontrol.targetPanels.Remove(this.gameObject);
			Destroy(this.gameObject);
		}
	}
	
	/// <summary>
	/// Click selection is ignored while the game is paused.
	/// </summary>
	void OnClick(){
		if (control.pause == false){
			targeter.target = myTarget;
		
		}
	}
	
	public void orderAttack(int wingmanID){
			// Empty wingman slots are skipped, and a wingman already on this target gets no new
			// order or message.
			if (mcontrol.wingmen[wingmanID] != null ){
				ship_AI wingAI = mcontrol.wingmen[wingmanID].GetComponent<ship_AI>();
			if (wingAI.target != myTarget){
				wingAI.target = myTarget;
				wingAI.UpdateTarget();
				// The alert carries the wingman's screen image when one is set for that slot.
				if (mcontrol.squadmate_screens[wingmanID] != null && mcontrol.squadmate_screens[wingmanID] != string.Empty){
					mcontrol.UpdateMessageSmallAlert(wingAI.gameObject.GetComponent<ship_stats>().myName + ": Acknowledged, attacking target.", mcontrol.squadmate_screens[wingmanID]);
				}
				else{
					mcontrol.UpdateMessageSmallAlert(wingAI.gameObject.GetComponent<ship_stats>().myName + ": Acknowledged, attacking target.");	
				}
				print ("targeting " + myTarget);
				}
			}

	}
	
	public void HullUpdate(float currHull){
		hullbar.sliderValue = currHull;
		// The hull bar stays hidden until hull first drops below 1, and nothing here hides it
		// again.
		if (currHull < 1f){
			hullbar.gameObject.SetActive(true);
		}
	}
	
	void checkWingmen (){
		// A fresh array sized to mcontrol.wingmen on each run, with null for empty slots.
		wingmenAI = new ship_AI[mcontrol.wingmen.Length];
		for (int i = 0; i < mcontrol.wingmen.Length; i++){
			if (mcontrol.wingmen[i] != null){
				wingmenAI[i] = mcontrol.wingmen[i].GetComponent<ship_AI>();
			}
		}
	}
	
	void checkDistance(){
		if (myTarget != null && mcontrol.player != null){
			distance = Vector3.Distance(myTarget.transform.position, mcontrol.player.transform.position);
			alphaByDistance();
		}
	}
	
	void alphaByDistance(){
		if (distance < 70f){
			colorAlpha = 0.22f;
		}
		else if (distance >= 70f && distance < 180f){
			// Alpha falls from 0.224 at 70 units to about 0.024 just under 180; for example, 125
			// gives ((1.02 - 0.5) * 0.2) + 0.02 = 0.124.
			colorAlpha = ((1.02f - ((distance - 70f) / 110f)) * 0.2f) + 0.02f;
		}
		else{
			colorAlpha = 0.02f;
		
		
		
		}
	}
}
