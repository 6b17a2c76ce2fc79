/*
 * Places a marker for one nav point. Update shows the on-screen marker while the point's renderer
 * is visible and the off-screen one otherwise. LateUpdate maps the point from main-camera viewport
 * into GUI-camera space, and a repeating check fades the marker by player distance.
 */
using UnityEngine;

public class nav_panel : MonoBehaviour {

	public missionControl_base mcontrol;
	public GameObject navOnScreen;
	public UISprite navSprite;
	public UILabel navLabelLarge;
	public GameObject navOffScreen;
	public UISprite offNavSprite;
	public UILabel navLabelSmall;
	public string name;
	public GameObject myNavPoint;
	public Color navColor;
	public float currentAlpha;
	public bool targetVisible;
	public Camera mainCam;
	public Camera guiCam;
	public float ClampX;
	public float ClampY;
	public float w;
	public float h;
	public float checkfreq = 0.5f;
	public float distance;

	// Use this for initialization
	void Start () {
		mcontrol = GameObject.Find("mission_setup").GetComponent<missionControl_base>();
		checkfreq = Random.Range(0.5f, 0.7f);
		navColor = new Color(0.76f, 0.68f, 0.86f, 0.3f);
		mainCam = GameObject.FindGameObjectWithTag("MainCamera").camera;
		guiCam = GameObject.Find("guiCam").camera;
		navLabelLarge.text = "NAV " + name;
		h = Screen.height;
		w = Screen.width;
		// Edge margins are 3% of the viewport scaled by aspect ratio; at 1920x1080, ClampX is
		// about 0.017 and ClampY about 0.053.
		ClampX = 0.03f * (h/w);
		ClampY =0.03f * (w/h);
		navLabelSmall.text = name;
		navLabelLarge.color = navColor;
		navSprite.color = navColor;
		offNavSprite.color = navColor;
		InvokeRepeating("checkDistance", 0f, checkfreq);
	}
	
	// Update is called once per frame
	void Update () {
		if (myNavPoint.renderer.isVisible){
			navOnScreen.SetActive(true);
			navOffScreen.SetActive(false);
			targetVisible = true;
		}
		else{
			navOnScreen.SetActive(false);
			navOffScreen.SetActive(true);
			targetVisible = false;
		}
	
	}
	
	
	void LateUpdate(){
		if (myNavPoint != null){
			Vector3 pos = mainCam.WorldToViewportPoint(myNavPoint.transform.position);
		
			if (!targetVisible){
				float nx, ny;
				if (pos.z >= 0f){
					nx = pos.x;
					ny = pos.y;
				}
				else{
					// A point behind the camera lands mirrored in viewport space, so x and y are
					// negated and y is forced to the top or bottom margin.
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
	
	}
	
	
	void checkDistance(){
		distance = Vector3.Distance(myNavPoint.transform.position, mcontrol.player.transform.position);
		alphaByDistance();
	
	}
	
	void alphaByDistance(){
		if (distance < 10f){
			currentAlpha = 0f;		
		}
		else if (distance > 10f && distance < 100f){
			// Alpha rises linearly from 0 at 10 units to 0.3 at 100; for example, 55 units gives
			// (45/90)*0.3 = 0.15. A distance of exactly 10 falls to the last branch and gets 0.3.
			currentAlpha = ((distance -10f) / 90f) * 0.3f;		
		}
		else{
			currentAlpha = 0.3f;
		}
		navColor = new Color(0.76f, 0.68f, 0.86f, currentAlpha);
		navLabelLarge.color = navColor;
		navSprite.color = navColor;
		offNavSprite.color = navColor;
	}
}
