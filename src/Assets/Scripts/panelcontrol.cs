using UnityEngine;

public class panelcontrol : MonoBehaviour {

	public TweenPosition thistween;
	public UISprite thisSprite;
	// Use this for initialization
	void Start () {
		thistween = GetComponent<TweenPosition>();
		thisSprite = GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame, the tween's destination x follows the sprite's current width.
		thistween.to.x = thisSprite.width;
	}
}
