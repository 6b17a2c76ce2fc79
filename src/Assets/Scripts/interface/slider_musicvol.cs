/*
 * Binds a UI slider to the AudioSource on the object tagged musicSource. Awake reads its volume,
 * and ChangeVolume sets it and saves it as "musicvol".
 */
using UnityEngine;

public class slider_musicvol : MonoBehaviour {

	public UISlider thisslider;
	public AudioSource musicsource;
	
	// Use this for initialization
	void Awake () {
		musicsource = GameObject.FindGameObjectWithTag("musicSource").GetComponent<AudioSource>();
		thisslider = GetComponent<UISlider>();
		thisslider.sliderValue = musicsource.volume;
	}

	public void ChangeVolume () {
		musicsource.volume = thisslider.sliderValue;
		PlayerPrefs.SetFloat("musicvol",thisslider.sliderValue);
		PlayerPrefs.Save();
	}
}
