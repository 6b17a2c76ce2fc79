using UnityEngine;

/// <summary>
/// Each press steps through the sprites. Passing the last one resets to the first and closes the
/// controls panel.
/// </summary>
public class btn_controls_cycle : MonoBehaviour {
	public controls_setup controlspanel;
	public UISprite mysprite;
	public int activesprite;
	public string[] sprites;

	// Use this for initialization
	void Start () {
		controlspanel = GameObject.Find("Controls_Panel").GetComponent<controls_setup>();
		mysprite = GetComponent<UISprite>();
		mysprite.spriteName = sprites[0];
		activesprite = 0;
	}
	
	void Update () {
		//when opened, escape exits the whole menu
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Reset to the first sprite so the panel starts from it next time.
			mysprite.spriteName = sprites[0];
			activesprite = 0;
			controlspanel.close();
		}
		
		//pressing space cycles like a button
		if (Input.GetKeyDown(KeyCode.Space)) {
			nextSprite();
		}
		
		//pressing Button0 cycles
		if (Input.GetButtonDown("JoyButton0")) {
			nextSprite();
		}
		
		//pressing Button1 cycles
		if (Input.GetButtonDown("JoyButton1")) {
			nextSprite();
		}
	}
	
	void OnClick () {
		nextSprite();
	}
	
	void nextSprite() {
		activesprite++;
		if (activesprite >= sprites.Length) {
			mysprite.spriteName = sprites[0];
			activesprite = 0;
			controlspanel.close();
		} else {
			mysprite.spriteName = sprites[activesprite];
		}
	}
}
