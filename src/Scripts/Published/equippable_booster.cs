/*
 * Speed booster with a charge that drains and regenerates. activateEquippable toggles boosting;
 * while boosting with charge left, Update multiplies the GUI speed by boostvalue and FixedUpdate
 * drains one unit per step, and once the charge reaches zero disable restores normal speed. regen
 * runs every four seconds and adds boostregen up to maxboost, and the bar shows boostlevel divided
 * by maxboost.
 */
using UnityEngine;

public class equippable_booster : equippable {
	public float boostvalue = 2.8f;
	public float equipRatio;
	public UISlider speedslider;
	public bool boosting = false;
	public float maxboost;
	public float boostlevel;
	public float boostregen;
	public GameObject boostaudio;
	public GameObject player;
	public bool boostTrails;
	public boostTrail[] bTrails;
	
	public override void activateEquippable () {
		// Boost only starts while the speed slider is above zero; global:: reaches the static flag
		// on the speedslider type, not this field.
		if (this.speedslider.value > 0 && !boosting)
		{
			boosting = true;
			global::speedslider.boosting = true;
			boostaudio.audio.Play();
		}
		else if (boosting)
		{
			boosting = false;
			disable ();
			boostaudio.audio.Stop();
			// Repeats the normal speed that disable has just set.
			control.speed = speedslider.value * 3f;
		}
	}
	
	public override void resetEquippable () {
	
	}
	
	public override void initialize(){
		base.initialize();
	}
	
	// Use this for initialization
	void Start () {	
		initialize ();
		myBar.foregroundWidget.color = green1;
		player = GameObject.FindWithTag("Player");
		maxboost = player.GetComponent<playerstats>().maxboost;
		boostlevel = maxboost;
		boostregen = player.GetComponent<playerstats>().boostregen;
		bTrails = player.GetComponentsInChildren<boostTrail>();
		if (bTrails.Length > 0)
		{
			boostTrails = true;	
		}
		this.speedslider = control.speedslider;
		boostaudio = control.boostaudio;
		// First regeneration comes four seconds after Start, then every four seconds.
		InvokeRepeating ("regen", 4f, 4f);
	}
	
	// Update is called once per frame
	void Update () {
		if (boosting && boostlevel > 0f)
		{
			// Boosted speed is slider × 3 × boostvalue; a slider of 0.5 gives 1.5 normally and 4.2
			// with the default 2.8.
			control.speed = speedslider.value * 3f * boostvalue;
			boostaudio.audio.volume = 1f;
			
			myBar.foregroundWidget.color = yellow1;
			
			if (boostTrails){
				foreach (boostTrail _trail in bTrails)
				{
					_trail.engage();	
				}
			}
		}
		else if (boosting && boostlevel <= 0)
		{
			disable ();
		}
		else
		{
			myBar.foregroundWidget.color = green1;
		}
		myBar.value = equipRatio;
	}
	
	void disable (){
		boosting = false;
		global::speedslider.boosting = false;
		if (boostTrails){
			foreach (boostTrail _trail in bTrails){
				_trail.disengage();	
			}
		}
		control.speed = speedslider.value * 3f;
		boostaudio.audio.volume = 0f;
	}
		
	void FixedUpdate(){
		if (boosting && boostlevel > 0f)
		{
			boostlevel = boostlevel - 1f;	
			
		}
		
		// Fraction from 0 to 1 that Update shows on the bar.
		equipRatio = boostlevel / maxboost;
	}
	
	void regen () {
		if (boostlevel < maxboost){
			boostlevel = boostlevel + boostregen;	
		}
		// Clamps overshoot; with maxboost 100, level 98 and regen 5 the level ends at 100, not
		// 103.
		if (boostlevel > maxboost){
			boostlevel = maxboost;	
		}
	}
}
