using UnityEngine;

public class pauseEnable : MonoBehaviour {
	
	public GameObject continueButton;
	
	void OnEnable () {
	
		// With a pad connected, Continue is selected and hovered when the menu opens.
		if (padtest.padConnected){
			UICamera.selectedObject = continueButton;
			UICamera.Notify(continueButton, "OnHover", true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
