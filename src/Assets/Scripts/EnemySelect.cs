/*
 * Edits one enemy slot (spotnumber 1 to 3) across three waves. It keeps one ship index per wave in
 * waves and writes it into the matching a, b or c field of globalvariables.enc_waves.
 * Encounter_Control calls UpdateWave to switch the shown wave, and DisableThis or EnableThis to
 * lock or unlock the slot.
 */
using UnityEngine;

public class EnemySelect : MonoBehaviour {

	public UILabel thisEnemy;
	public UIButton[] thisButtons;
	public UISprite thisSprite;
	public UISprite thisback;
	
	public string[] EShipNames;
	public string[] ESpriteNames;
	public int currship;
	public Color disableColor;
	public int[] waves;
	public int currwave;
	public int spotnumber;
	public int highestShip;
	
	void Start(){
		// The last EShipNames entry lies above highestShip and is written to the global as 20, not
		// as its index; five names give highestShip 3, so index 4 becomes 20.
		highestShip = EShipNames.Length-2;
		waves = new int[]{EShipNames.Length-1, EShipNames.Length-1, EShipNames.Length-1};
		// Slot 1 starts on ship 0 in every wave; the other slots start on the last entry.
		if(spotnumber == 1){
			waves = new int[]{0, 0, 0};
		}
		UpdateWave(0);
		currwave = 0;
		ShipUpdate();
	}
	
	private void ShipUpdate(){
		thisEnemy.text = EShipNames[currship];
		thisSprite.spriteName = ESpriteNames[currship];
		// Storing the pick per wave lets UpdateWave restore it when the wave changes.
		waves[currwave] = currship;
		switch(spotnumber){
		case 1:
			if(currship <= highestShip){
			globalvariables.enc_waves[currwave].a = currship;
			}else{
				globalvariables.enc_waves[currwave].a = 20;
			}
			break;
		case 2:
			if(currship <= highestShip){
			globalvariables.enc_waves[currwave].b = currship;
			}else{
				globalvariables.enc_waves[currwave].b = 20;
			}
			break;
		case 3:
			if(currship <= highestShip){
			globalvariables.enc_waves[currwave].c = currship;
			}else{
				globalvariables.enc_waves[currwave].c = 20;
			}
			break;
		}
	}
	
	public void NextShip(){
		if(currship<EShipNames.Length-1){
			currship++;
		}else{
			currship = 0;
		}
		// Slot 1 may never take the last entry, so Next skips it to 0 and Prev steps to the entry
		// before it.
		if(spotnumber == 1 && currship == EShipNames.Length-1){
			currship = 0;
		}
		ShipUpdate();
	}
	
	public void PrevShip(){
		if(currship>0){
			currship--;
		}else{
			currship = EShipNames.Length-1;
		}
		if(spotnumber == 1 && currship == EShipNames.Length-1){
			currship = EShipNames.Length-2;
		}
		ShipUpdate();
	}
	
	public void DisableThis(){
		thisEnemy.color = disableColor;
		thisSprite.color = disableColor;
		thisback.color = disableColor;
		foreach (UIButton b in thisButtons){
			b.isEnabled = false;
		}
	}
	
	public void EnableThis(){
		thisEnemy.color = Color.white;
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
