/*
 * Fades a white label in by faderate alpha per frame up to 255, holds it until upTime seconds
 * after Start, then fades it out by the same step and deactivates the object at 0.
 */
using UnityEngine;

public class labelFader : MonoBehaviour {

	public UILabel thisLabel;
	public int myAlpha;
	public int faderate;
	public float upTime;
	public int modifier;
	public float starttime;
	
	// Use this for initialization
	void Awake () {
		modifier = faderate;
		thisLabel = this.gameObject.GetComponent<UILabel>();
	
		thisLabel.color = new Color32(255, 255, 255, (byte)myAlpha);
	}
	
	void Start () {
		starttime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		thisLabel.color = new Color32(255,255,255,(byte)myAlpha);
		myAlpha = myAlpha + modifier;
		if (myAlpha >= 255){
			myAlpha = 255;
			modifier = 0;
		}
		// Clamping at 0 keeps the byte cast from wrapping a negative alpha.
		if (myAlpha < 0){
			myAlpha = 0;
			modifier = 0;
		}
		
		if (Time.time >= starttime + upTime){
			modifier = -faderate;
			if (myAlpha <= 0){
				this.gameObject.SetActive(false);
			}
		}

	
	}
}
