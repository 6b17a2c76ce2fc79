/*
 * Passive shield battery toggled by activation. While on, it drains each frame and sets
 * pstats.shieldboost to 3. While off or once empty, it recharges and the boost returns to 1, with
 * the bar showing level over maximum.
 */
using UnityEngine;

public class equippable_shieldbatt : equippable {

	/* equippable_shieldbatt
	 * equippable == equipment for mecha, like missiles
	 * passive equipment, battery power boosts shield energy supply
	 */

     public bool batteryOn = false;    
	 public AudioClip a_battery;
	 public Texture2D aura_batt;
	 public float equipRatio;
	 
	 public playerstats pstats;
	 public GameObject player;

	 // shield battery defs
	 public float batteryMax;
	 public float batteryLevel;
	 public GameObject aura;

	public override void activateEquippable() {
		// There is no cooldown, so the battery can be toggled on again at any charge above zero.
		batteryOn = !batteryOn;
		if (batteryOn) {
			aura.SetActive(true);
		}
		else
		{
			aura.SetActive(false);
		}
	}
	
	public override void resetEquippable() {
	}
	

    // Use this for initialization
    public override void initialize()
    {
        base.initialize();
    }

	// Use this for initialization
	void Start () {
		initialize();

		myBar.foregroundWidget.color = green1;
		player=GameObject.FindWithTag("Player");
		pstats = player.GetComponent<playerstats>();
		aura = pstats.createAura(a_battery,aura_batt);

		batteryMax = pstats.batteryMax;
		batteryLevel=batteryMax;
		
	}
	
	// Update is called once per frame
	void Update () {
			
		if (batteryLevel<=0)
		{
			batteryOn =false;
			aura.SetActive(false);
		}

		if (!batteryOn)
		{
			if (batteryLevel<batteryMax)
			{	
				// Steps are per frame, not per second: with batteryMax 10 a full drain takes 100
				// frames and a full recharge 200.
				batteryLevel=batteryLevel+0.05f;			
			}
			
			equipRatio = batteryLevel/batteryMax;
			pstats.shieldboost=1;
			myBar.foregroundWidget.color = green1;
			
		}
		
		if (batteryOn)
		{
			if (batteryLevel>0)
			{				
				batteryLevel=batteryLevel-0.1f;				
				
			}			
						
			equipRatio = batteryLevel/batteryMax;
			pstats.shieldboost=3;		
			
			myBar.foregroundWidget.color = yellow1;			

		}
		
		myBar.value=equipRatio;
		
		



	}



}
