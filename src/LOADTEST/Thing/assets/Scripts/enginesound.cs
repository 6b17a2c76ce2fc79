using UnityEngine;

public class enginesound : MonoBehaviour {

	public GUI_Gameplay control;
	// Use this for initialization
	void Start () {
		
		control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();

		
		// Speed 2 gives pitch 0.6 and volume 0.8; AudioSource caps volume at 1, reached at speed
		// 2.5.
		audio.pitch = control.speed*0.3f;
		audio.volume = control.speed*0.4f;
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () {
			audio.pitch = control.speed*0.3f;
			audio.volume = control.speed*0.4f;
	}
}
