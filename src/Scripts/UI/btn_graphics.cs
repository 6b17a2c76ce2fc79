/*
 * Switches graphics quality. On Android a click shows graphicsCheck and hands newstate to the
 * PadTest manager. On other platforms it flips the low-graphics flag, relabels the button, saves
 * the flag and sets the quality level.
 */
using UnityEngine;

public class btn_graphics : MonoBehaviour {

	public UILabel thisbutton;
	public padtest manager;
	public GameObject graphicsCheck;
	public int newstate;
	
	// Use this for initialization
	void Start () {
		manager = GameObject.Find("PadTest").GetComponent<padtest>();
		thisbutton = this.GetComponentInChildren<UILabel>();
		if (globalvariables.lowgraphs){
			thisbutton.text = "Graphics: Low";
		}
		else{
			thisbutton.text = "Graphics: High";
	}
}
	
	void OnClick(){
		if (Application.platform == RuntimePlatform.Android){
			graphicsCheck.SetActive(true);
			//Screen
			manager.screenstate = newstate;
			print ("state is now " + newstate);
			manager.activatePad();
		}
		else{
			if (globalvariables.lowgraphs){
				globalvariables.lowgraphs = false;
				thisbutton.text = "Graphics: High";
				PlayerPrefs.SetInt("lowgraphs", 0);
				// High graphics uses the last index of globalvariables.qualities, so four entries
				// give level 3; low always uses level 0.
				QualitySettings.SetQualityLevel(globalvariables.qualities.Length-1, false);
				PlayerPrefs.Save();
			}
			else{
				globalvariables.lowgraphs = true;
				thisbutton.text = "Graphics: Low";
				PlayerPrefs.SetInt("lowgraphs", 1);
				QualitySettings.SetQualityLevel(0, false);
				PlayerPrefs.Save();
			}
		}
	}
}
