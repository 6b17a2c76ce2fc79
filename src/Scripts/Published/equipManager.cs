/*
 * Holds the player's equipment in numbered slots and routes input to it. createEquipment
 * instantiates a prefab picked by a short name code and hands it the slot's UI button and bar;
 * checkOverride replaces any slot named in playerstats. Update polls keys, joystick buttons and an
 * analog axis every frame and calls useEquipment only for filled slots whose button is enabled.
 */
using UnityEngine;

public class equipManager : MonoBehaviour {
	
	public equippable[] equipment;
	public GameObject[] equipList;
	public GameObject[] weapList;
	public UIButton[] buttonslots;
	public UISlider[] barslots;
	private bool axis7Held;
	
	public void createEquipment (string eName, int slot) {
		GameObject _equip;
		GameObject[] allEquipment = new GameObject[0];
		// The first character picks the list ('w' weapons, 'e' equipment) and characters 2 and 3
		// give a 1-based index, so "w03" builds weapList[2]; any other first character leaves the
		// empty array and nothing is created.
		if (eName[0] == 'w')
		{
			allEquipment = weapList;	
		}
		
		else if (eName[0] == 'e')
		{
			allEquipment = equipList;	
		}
		
		if (allEquipment.Length > 0)
		{
			int _index = int.Parse(eName.Substring(1,2));
			// An index of 0 or past the end of the list is ignored without creating anything.
			if ( _index > 0 && _index <= allEquipment.Length)
			{
				_equip = Instantiate(allEquipment[_index -1]) as GameObject;
				_equip.transform.parent = this.transform;
				equipment[slot] = _equip.GetComponent<equippable>();
				equipment[slot].myButton = buttonslots[slot];
				equipment[slot].myBar = barslots[slot];
			}
		}
	}
	
	public void checkOverride(playerstats stats){	
			// Entry i of eqOverride targets slot i; null or empty entries leave that slot as it
			// is.
			for (int i = 0; i < stats.eqOverride.Length; i++ ){
				print (stats.eqOverride[i]);
				if (stats.eqOverride[i] != null && stats.eqOverride[i] != string.Empty){
					if (equipment[i] != null){
						Destroy(equipment[i].gameObject);
					}
					createEquipment (stats.eqOverride[i], i);
					
				}
			}
			// An empty third slot hides its whole button group.
			if (equipment[2] == null)
			{
				buttonslots[2].transform.parent.gameObject.SetActive(false);	
			}
	}
	
	public void useEquipment (int slot){
		equipment[slot].activateEquippable();
	}
	
	void Update(){
		// Comparing with axis7Held fires the primary slot once when the axis crosses 0.2, not on
		// every frame it stays pressed.
		bool axis7 = Input.GetAxis("Axis7") > 0.2f;
		if (equipment[0] != null && buttonslots[0].isEnabled)
		{
			if (Input.GetButtonDown("JoyButton3") || Input.GetButtonDown("JoyButton6") || Input.GetKeyDown("e") || (axis7 && !axis7Held))
			{
				useEquipment(0);
			}
		}
		if (equipment[2] != null && buttonslots[2].isEnabled)
		{
			if (Input.GetButtonDown("JoyButton8") || Input.GetKeyDown("h"))
			{
				useEquipment(2);
			}
		}
		if (equipment[1] != null && buttonslots[1].isEnabled)
		{
			if (Input.GetButtonDown("JoyButton2") || Input.GetKeyDown("f"))
			{
				useEquipment(1);
			}
		}
		// Saved after the checks so the next frame can detect a fresh press.
		axis7Held = axis7;
	}
	
	public void buttonToggle(bool isOn){
		foreach(UIButton button in buttonslots){
			// The flag is inverted: passing true disables every button.
			button.isEnabled = !isOn;
			Debug.Log (("button is " + isOn));
			
		}
		
	}
	
}
