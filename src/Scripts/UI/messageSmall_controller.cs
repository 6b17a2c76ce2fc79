/*
 * Shows short messages, optionally with a sprite and a cinematic screen, and clears them after a
 * delay. Each updateMessage call sets the text and restarts the timer. Update then blanks the
 * label and hides the sprite and cinematic screen once delay seconds have passed.
 */
using UnityEngine;

public class messageSmall_controller : MonoBehaviour {

	public string mymessage;
	public UILabel mylabel;
	public float delay = 3f;
	public float on_time;
	public UISprite screenImage;
	public GameObject cinescreen;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable(){
		screenImage.enabled = false;
		on_time = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time >= on_time + delay){
			mylabel.text = " ";
			screenImage.enabled = false;
			if (cinescreen != null){
				cinescreen.SetActive(false);
			}
		}	
	}
	
	public void updateMessage(string newString){
		mylabel.text = newString;
		on_time = Time.time;
		delay = 3f;
	}
	
	public void updateMessage(string newString, string screenID, bool cineMode){
		mylabel.text = newString;
		on_time = Time.time;
		delay = 3f;
		// A null or single-space screen ID changes only the text and leaves the sprite and
		// cinematic screen untouched.
		if (screenID != null && screenID != " " && screenImage != null){
			screenImage.spriteName = screenID;
			screenImage.enabled = true;
			if (cineMode && cinescreen != null){
				cinescreen.SetActive(true);
			}
		}
	}
	
	public void updateMessageLong(string newString, string screenID, bool cineMode, float duration){
		mylabel.text = newString;
		on_time = Time.time;
		// Unlike the other overloads, the caller sets how long the message stays; for example, 5
		// clears it five seconds after this call.
		delay = duration;
		if (screenID != null && screenID != " " && screenImage != null){
			screenImage.spriteName = screenID;
			screenImage.enabled = true;
			if (cineMode && cinescreen != null){
				cinescreen.SetActive(true);
			}
		}
	}
}
