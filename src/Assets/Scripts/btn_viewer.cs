using UnityEngine;

public class btn_viewer : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		
	}
	
	void OnClick () {
		// Loads the viewer scene without the loading screen that StartViewer shows.
		Application.LoadLevel("viewer");
	}
}
