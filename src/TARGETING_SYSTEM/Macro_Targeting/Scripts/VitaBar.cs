using UnityEngine;

public class VitaBar : MonoBehaviour {

	public UISlider thisslider;
	public float thisvalue;

	// Use this for initialization
	void Start () {
		// thisslider is null if this object has no UISlider.
		thisslider = GetComponent<UISlider>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
