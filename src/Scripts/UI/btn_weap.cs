using UnityEngine;

public class btn_weap : MonoBehaviour {

	public GUI_Gameplay control;
	public UIButton thisButton;
	
	// Use this for initialization
	void Start () {
		// Start throws if the scene has no NGUI_Main object.
		control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
		thisButton = this.gameObject.GetComponent<UIButton>();
		}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
	
	}
}
