/*
 * Abstract base for items placed in equipment slots. equipManager sets myButton and myBar right
 * after instantiation, and subclasses call initialize from their own Start to find GUI_Gameplay
 * and put iconSprite on the button; the three colors are semi-transparent tints for the bar.
 */
using UnityEngine;

public abstract class equippable : MonoBehaviour {
	public GUI_Gameplay control;
	public Color green1 = new Color32(120, 255, 204, 181);
	public Color yellow1 = new Color32(250, 253, 132, 181);
	public Color red1 = new Color32(255, 57, 57, 181);
	public string iconSprite;
	public UIButton myButton;
	public UISlider myBar;
	
	public abstract void activateEquippable();
	
	public abstract void resetEquippable();
	
	public virtual void initialize(){
		control = GameObject.Find ("NGUI_Main").GetComponent<GUI_Gameplay> ();
		myButton.tweenTarget.gameObject.GetComponent<UISprite>().spriteName = iconSprite;	
	}
	
	void Start(){
		
	}
	
	void Update(){
		
	}
}
