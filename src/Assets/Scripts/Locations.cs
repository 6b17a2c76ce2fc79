/*
 * Picks the encounter background and keeps it in step with globalvariables.enc_background in both
 * directions. LocationSprites must be at least as long as LocationNames.
 */
using UnityEngine;

public class Locations : MonoBehaviour {
	
	public string[] LocationSprites;
	public string[] LocationNames;
	public UILabel LocationLabel;
	public UISprite LocationSprite;
	public int currentloc;
	
	public bool isRandom;
	
	public bool multiShip;

	// Use this for initialization
	void Start () {
		currentloc = globalvariables.enc_background;
		updateLoc();
	}

	// Update is called once per frame
	void Update () {
		// Polling each frame picks up changes another script makes to the global; updateLoc writes
		// the same value back, so the check then stays equal.
		if(currentloc!=globalvariables.enc_background){
			currentloc = globalvariables.enc_background;
			updateLoc();
		}
	}
	
	public void NextLoc(){
		// Wraps both ways, so the last location steps forward to 0.
		if(currentloc<LocationNames.Length-1){
			currentloc++;
		}else{
			currentloc = 0;
		}
		updateLoc();
	}
	
	public void PrevLoc(){
		if(currentloc>0){
			currentloc--;
		}else{
			currentloc = LocationNames.Length-1;
		}
		updateLoc();
	}
	
	private void updateLoc(){
		LocationLabel.text = LocationNames[currentloc];
		LocationSprite.spriteName = LocationSprites[currentloc];
		globalvariables.enc_background = currentloc;
	}
}
