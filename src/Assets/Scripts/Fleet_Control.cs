/*
 * Drives the fleet setup panel the same way the encounter panel works, writing into the fenc_
 * fields of globalvariables. It has a type selector, a wave-count selector, a current-wave stepper
 * and a yes/no clone choice. Custom mode unlocks the FleetsSelect controls in ShipControls and
 * sends each of them the zero-based current wave. Handlers change an index and call a private
 * Update method; UpdateNumWaves and UpdateCloned both recompute highwave.
 */
using UnityEngine;

public class Fleet_Control : MonoBehaviour {

	public UILabel[] CustomLabels;
	public UIButton[] CustomButtons;
	public GameObject[] ShipControls;
	public string[] EncTypes;
	public string[] WaveTypes;
	public Color disableColor;
	public Color yesnoColor;
	public UILabel TypeLabel;
	public UILabel NumWavesLabel;
	public UILabel WaveLabel;
	public UIButton yes_btn;
	public UIButton no_btn;
	public int currentType;
	public int currwave;
	public int currnumwaves;
	public int highwave;
	public bool isCustom;
	public bool isCloned;
	
	public bool isHard;
	
	public bool selectswap;
	
	public GameObject noback;
	
	public GameObject yesback;
	
	// Use this for initialization
	void Start () {
		highwave = 1;
		currwave = 1;
		currentType = 0;
		UpdateCloned();
		// The wave count starts at index 2, so fenc_numwaves begins at 3; this needs WaveTypes to
		// have at least three entries.
		currnumwaves = 2;
		UpdateNumWaves();
		UpdateType();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Cycles currentType through EncTypes with wrap-around in both directions.
	/// </summary>
	public void TypeToggle(bool up){
		if(up){
			if(currentType<EncTypes.Length-1){
				currentType++;
			}else{
				currentType = 0;
			}
		}else{
			if(currentType>0){
				currentType--;
			}else{
				currentType = EncTypes.Length-1;
			}
		}
		UpdateType();
	}
	
	private void UpdateType(){
		TypeLabel.text = EncTypes[currentType];
		// Only indices 0 to 2 have a case; other EncTypes entries change just the label.
		switch(currentType){
		case 0:
			//standard
			yes_btn.disabledColor = disableColor;
			no_btn.disabledColor = disableColor;
			foreach (UILabel l in CustomLabels){
				l.color = disableColor;
			}
			foreach (UIButton b in CustomButtons){
				b.isEnabled = false;
			}
			foreach(GameObject gO in ShipControls){
				gO.GetComponent<FleetsSelect>().DisableThis();
			}
			yesback.SetActive(false);
			noback.SetActive(false);
			isCustom = false;
			isHard = false;
			globalvariables.fenc_ishard = false;
			globalvariables.fenc_iscustom = false;
			
			break;
		case 1:
			//random hard
			yes_btn.disabledColor = disableColor;
			no_btn.disabledColor = disableColor;
			foreach (UILabel l in CustomLabels){
				l.color = disableColor;
			}
			foreach (UIButton b in CustomButtons){
				b.isEnabled = false;
			}
			foreach(GameObject gO in ShipControls){
				gO.GetComponent<FleetsSelect>().DisableThis();
			}
			yesback.SetActive(false);
			noback.SetActive(false);
			isCustom = false;
			globalvariables.fenc_ishard = true;
			globalvariables.fenc_iscustom = false;
			
			break;
		case 2:
			//customs
			foreach (UILabel l in CustomLabels){
				l.color = Color.white;
			}
			foreach (UIButton b in CustomButtons){
				b.isEnabled = true;
			}
			foreach(GameObject gO in ShipControls){
				gO.GetComponent<FleetsSelect>().EnableThis();
			}
			//show  custom controls
			highwave = currnumwaves+1;
			if(currnumwaves==WaveTypes.Length-1){
				currnumwaves=0;
				UpdateNumWaves();
			}
			isCustom = true;
			globalvariables.fenc_ishard = false;
			globalvariables.fenc_iscustom = true;
			UpdateCloned();
			print (highwave);
			break;
		}
	}
	
	/// <summary>
	/// In custom mode the last entry is skipped; with four WaveTypes, up from 2 gives 0.
	/// </summary>
	public void NextNumWaves(){
		if(currnumwaves<WaveTypes.Length-1){
			currnumwaves++;
		}else{
			currnumwaves = 0;
		}
		if(isCustom && currnumwaves==WaveTypes.Length-1){
			currnumwaves = 0;
		}
		UpdateNumWaves();
	}
	
	public void PrevNumWaves(){
		if(currnumwaves>0){
			currnumwaves--;
		}else{
			currnumwaves = WaveTypes.Length-1;
		}
		// Going down from 0 in custom mode wraps to the last index, then steps back one to skip
		// it.
		if(isCustom && currnumwaves==WaveTypes.Length-1){
			currnumwaves--;
		}
		UpdateNumWaves();
	}
	
	private void UpdateNumWaves(){
		print(currnumwaves);
		NumWavesLabel.text = WaveTypes[currnumwaves];
		if(isCustom){
			highwave = currnumwaves+1;
			UpdateWave();
		}
		// Stores a count: index 2 becomes 3.
		globalvariables.fenc_numwaves = currnumwaves+1;
	}
	
	public void NextWave(){
		// Frozen while cloned, since highwave is pinned to 1.
		if(!isCloned){
			if(currwave<highwave){
				currwave++;
			}else{
				currwave = 1;
			}
			UpdateWave();
		}
	}
	
	public void PrevWave(){
		if(!isCloned){
			if(currwave>1){ 
				currwave--;
			}else{
				currwave = highwave;
			}
			UpdateWave();
		}
	}
	
	private void UpdateWave(){
		// Clamps after highwave drops; currwave 3 with highwave 2 becomes 2.
		if(currwave>highwave){
			currwave = highwave;
		}
		WaveLabel.text = currwave.ToString();
		foreach(GameObject gO in ShipControls){
			// FleetsSelect indexes waves from 0.
			gO.GetComponent<FleetsSelect>().UpdateWave(currwave-1);
		}
	}
	
	public void CloneToggle(bool yesno){
		isCloned = yesno;
		globalvariables.fenc_iscloned = yesno;
		UpdateCloned();
	}
	
	/// <summary>
	/// Yes and no form a radio pair: the chosen button is disabled and the other enabled.
	/// </summary>
	private void UpdateCloned(){
		if(isCustom){
			// In custom mode the chosen, disabled button shows yesnoColor.
			yes_btn.disabledColor = yesnoColor;
			no_btn.disabledColor = yesnoColor;
		}
		if(isCloned){
			print(UICamera.selectedObject);
			print(yes_btn.gameObject);
			// If focus is on the button being disabled, selectswap moves focus and a hover notify
			// to the other button.
			if(UICamera.selectedObject == yes_btn.gameObject){
				selectswap = true;
			}
			//update the back screen
			yesback.SetActive(true);
			noback.SetActive(false);
			yes_btn.isEnabled = false;
			no_btn.isEnabled = true;
			// Cloning exposes only wave 1, so every ship control is sent wave 0.
			highwave = 1;
			UpdateWave();
			if(selectswap){
				UICamera.selectedObject = no_btn.gameObject;
				UICamera.Notify(no_btn.gameObject, "OnHover", true); 
			}
			selectswap = false;
		}else{
			if(UICamera.selectedObject == no_btn.gameObject){
				selectswap = true;
			}
			//update the back screen
			yesback.SetActive(false);
			noback.SetActive(true);
			yes_btn.isEnabled = true;
			no_btn.isEnabled = false;
			// Uncloning restores the full range from the current count.
			highwave = currnumwaves+1;
			if(selectswap){
				UICamera.selectedObject = yes_btn.gameObject;
				UICamera.Notify(yes_btn.gameObject, "OnHover", true); 
			}
			selectswap = false;
		}
	}
}
