/*
 * Positions a UI reticle sprite. While the camera control's goBack flag is set and a target
 * exists, it follows the target on screen; otherwise it sits at its parent's origin. Its alpha is
 * set from gamepad mode.
 */
using UnityEngine;

public class reticle : MonoBehaviour {
	
	public GUI_Gameplay control;
	public Color reticleOn = new Color(1.0f,1.0f,1.0f, 0.2f);
	public Color reticleOff = new Color(1.0f,1.0f,1.0f, 0.0f);
	public bool padmode;
	public UISprite thisSprite;
	public camera_control_alt2 camcontrol;
	public Camera mainCam;
	public Camera guiCam;
	
	// Use this for initialization
	void Start () {
		control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
		mainCam = control.playerCam;
		camcontrol = control.maincam;
		thisSprite = gameObject.GetComponent<UISprite>();
		padmode = globalvariables.gamepad;
		if (padmode){
			thisSprite.color = reticleOn;
		}else{
			thisSprite.color = reticleOff;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The conversion goes through viewport space, which both cameras share, so the target's
		// spot on the gameplay camera maps to the same spot on the GUI camera. Keeping the current
		// z leaves the sprite at its own depth.
		if(camcontrol.goBack && targeter.target != null){
			Vector3 worldPos = mainCam.WorldToViewportPoint(targeter.target.transform.position);
			Vector3 worldTarg = guiCam.ViewportToWorldPoint(worldPos);
			this.transform.position = new Vector3(worldTarg.x,worldTarg.y,this.transform.position.z);
		}else{
			this.transform.localPosition = new Vector3(0,0,0);
		}
	}
	
	public void togglepad(bool padstate){
		if (padstate){
			thisSprite.color = reticleOn;
		}else{
			thisSprite.color = reticleOff;
		}
	}
}
