using UnityEngine;

public class tab_backing : MonoBehaviour {

	public GameObject backing;
	public UIButton thisButton;
	
	// Use this for initialization
	void Start () {
		thisButton = gameObject.GetComponent<UIButton>();
	}
	
	// Update is called once per frame
	void Update () {
		// The backing shows only while this button is disabled.
		backing.SetActive(!thisButton.isEnabled);
	}
}
