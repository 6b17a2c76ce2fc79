/*
 * Binds a UI slider to global volume. Awake shows the current AudioListener volume, and
 * ChangeVolume applies the slider value and saves it as "vol".
 */
using UnityEngine;

public class slider_mainvol : MonoBehaviour {

	public UISlider thisslider;
	
	// Use this for initialization
	void Awake () {
		thisslider = GetComponent<UISlider>();
		thisslider.sliderValue = AudioListener.volume;
	}
	
	public void ChangeVolume () {
		AudioListener.volume = thisslider.sliderValue;
		NGUITools.soundVolume = AudioListener.volume;
		PlayerPrefs.SetFloat("vol",thisslider.sliderValue);
        PlayerPrefs.Save();
	}
}
