using UnityEngine;

public class scoreClear : MonoBehaviour {
	public bool clearOn=false;

	// Use this for initialization
	void Start () {
		// Deletes the three survival score keys only when clearOn is set. Missing keys are
		// skipped.
		if (clearOn) {
			if (PlayerPrefs.HasKey("scoreSurv01")) {
				PlayerPrefs.DeleteKey("scoreSurv01");
			}
			if (PlayerPrefs.HasKey("scoreSurv02")) {
				PlayerPrefs.DeleteKey("scoreSurv02");
			}
			if (PlayerPrefs.HasKey("scoreSurv03")) {
				PlayerPrefs.DeleteKey("scoreSurv03");
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
