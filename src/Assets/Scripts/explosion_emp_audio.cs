/*
 * Plays this object's audio while enabled and stops it when disabled.
 */
using UnityEngine;

public class audio_start_emp : MonoBehaviour {

	void OnEnable () {
		audio.Play();
	}
	
	void OnDisable() {
		audio.Stop();
	}
}
