using UnityEngine;

/// <summary>
/// Links a UISlider to the static ambient brightness offset held by brightness.
/// </summary>
public class brightSlide : MonoBehaviour {

	public UISlider thisslider;
	public float colorval;
	
	void OnEnable () {
		colorval = brightness.colorSet;
		thisslider = GetComponent<UISlider>();
		// The stored offset is shifted by 0.5 to give the slider position, so an offset of 0.2
		// shows as 0.7.
		thisslider.sliderValue = colorval + 0.5f;
	}
	
	public void ChangeBright() {
		// Maps the slider back to an offset: a slider value of 0.7 becomes +0.2.
		brightness.updateBrightness(thisslider.sliderValue - 0.5f);
	}
}
