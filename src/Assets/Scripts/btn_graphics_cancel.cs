using UnityEngine;

/// <summary>
/// Hides its window on click, and also on Escape when it is flagged for gameplay.
/// </summary>
public class btn_graphics_cancel : MonoBehaviour {
	public bool gameplay;
	public GameObject thiswindow;
	

	// Use this for initialization
	void Start () {

	}
	
	void OnClick () {
		thiswindow.SetActive(false);
	}
	
	void Update() {
		if (gameplay && Input.GetKeyDown("escape")) {
			thiswindow.SetActive(false);
		}
	}
}
