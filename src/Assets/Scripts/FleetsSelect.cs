/*
 * Edits one fleet slot. Spots 1 to 4 keep a ship index per wave across three waves and write it
 * into fields a to d of globalvariables.fenc_waves; spots 5 and 6 set squadmate1 or squadmate2
 * directly. Fleet_Control switches the shown wave through UpdateWave and locks or unlocks the
 * slot, and FSelect_next and FSelect_prev call NextShip and PrevShip on click.
 */
using UnityEngine;

public class FleetsSelect : MonoBehaviour {

	public UILabel thisShip;
	public UIButton[] thisButtons;
	public UISprite thisSprite;
	public UISprite thisback;
	
	public string[] FShipNames;
	public string[] FSpriteNames;
	public string[] EShipNames;
	public string[] ESpriteNames;
	public int currship;
	public Color disableColor;
	public int[] waves;
	public int currwave;
	public int spotnumber;
	public int highestShip;

	// Use this for initialization
	void Start () {
		// An index above highestShip, which is only the last FShipNames entry, is written as 20
		// for spots 2 to 4.
		highestShip  = FShipNames.Length-2;
		// Only wave slots get a waves array and the initial UpdateWave; spots 5 and 6 go straight
		// to ShipUpdate on their current ship.
		if(spotnumber <= 4){
			waves = new int[]{FShipNames.Length-1, FShipNames.Length-1, FShipNames.Length-1};
			if(spotnumber == 1){
				waves = new int[]{0, 0, 0};
			}
			UpdateWave(0);
		}
		currwave = 0;
		ShipUpdate();
	}
	
	private void ShipUpdate(){
		thisShip.text = FShipNames[currship];
		thisSprite.spriteName = FSpriteNames[currship];
		switch(spotnumber){
		case 1:
			waves[currwave] = currship;
			// Slot 1 has no 20 branch because NextShip and PrevShip keep it off the last entry.
			if(currship <= highestShip){
				globalvariables.fenc_waves[currwave].a = currship;
			}
			break;
		case 2:
			waves[currwave] = currship;
			if(currship <= highestShip){
				globalvariables.fenc_waves[currwave].b = currship;
			}else{
				globalvariables.fenc_waves[currwave].b = 20;
			}
			break;
		case 3:
			waves[currwave] = currship;
			if(currship <= highestShip){
				globalvariables.fenc_waves[currwave].c = currship;
			}else{
				globalvariables.fenc_waves[currwave].c = 20;
			}
			break;
		case 4:
			waves[currwave] = currship;
			if(currship <= highestShip){
				globalvariables.fenc_waves[currwave].d = currship;
			}else{
				globalvariables.fenc_waves[currwave].d = 20;
			}
			break;
		case 5:
			// Squadmate slots store the raw index, including the last entry, and do not touch
			// waves.
			globalvariables.squadmate1 = currship;
			break;
		case 6:
			globalvariables.squadmate2 = currship;
			break;
		}
	}
	
	public void NextShip(){
		if(currship<FShipNames.Length-1){
			currship++;
		}else{
			currship = 0;
		}
		// Slot 1 may not take the last entry, so Next wraps past it to 0 and Prev stops one below
		// it.
		if(spotnumber == 1 && currship == FShipNames.Length-1){
			currship = 0;
		}
		ShipUpdate();
	}
	
	public void PrevShip(){
		if(currship>0){
			currship--;
		}else{
			currship = FShipNames.Length-1;
		}
		if(spotnumber == 1 && currship == FShipNames.Length-1){
			currship = FShipNames.Length-2;
		}
		ShipUpdate();
	}
	
	public void DisableThis(){
		thisShip.color = disableColor;
		thisSprite.color = disableColor;
		thisback.color = disableColor;
		foreach (UIButton b in thisButtons){
			b.isEnabled = false;
		}
	}
	
	public void EnableThis(){
		thisShip.color = Color.white;
		thisSprite.color = Color.red;
		thisback.color = Color.white;
		foreach (UIButton b in thisButtons){
			b.isEnabled = true;
		}
	}
	
	public void UpdateWave(int thiswave){
		currwave = thiswave;
		currship = waves[currwave];
		ShipUpdate();
	}
}
