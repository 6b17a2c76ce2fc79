/*
 * Ends the results screen through GUI_after_mission.endscene, by click or by Escape, using this
 * button's restart flag.
 */
using UnityEngine;

public class btn_end : MonoBehaviour {
	public GUI_after_mission control;
	public bool restart;
	
	void Start () {
	}
	
	void Update() {
		if (Input.GetKeyDown("escape"))
		{
			// Goes through SendMessage, so Escape runs the same OnClick path a click does.
			SendMessage("OnClick");
		}
	}

	void OnClick() {
		control.endscene(restart);
	}
}
