/*
 * Runs a timed energy boost with a cooldown. Activation sets control.overcharge and shows the
 * aura. Update drains the bar in yellow over effectTime, then clears the flag and refills the bar
 * in red. Once equipdelay seconds have passed since activation, while unpaused, the button returns
 * green.
 */
using UnityEngine;

public class equippable_overcharge : equippable {

	/* equippable_overcharge
	 * equippable == equipment for mecha, like missiles
	 * energy supply for player weapons boosted temporarily (6s)
	 */
	public AudioClip a_overcharge;

	public bool overchargeReady;
    
    public GameObject player;
	public playerstats pstats;
	public float equipRatio;
	public int equipdelay = 32;
	public int effectTime = 6;
	public float activateTime;
	public Texture2D aura_oc;
	public GameObject aura;

	public override void activateEquippable() {
		if (overchargeReady) {
			control.overcharge=true;
			overchargeReady=false;
			aura.SetActive(true);
			myButton.isEnabled=false;
            activateTime = Time.time;
		}
	}
	
	public override void resetEquippable()
	{
	}



	public override void initialize() {
		base.initialize();
	}

	void Start () {
		initialize();
		
		myBar.foregroundWidget.color = green1;
		player=GameObject.FindWithTag("Player");
		pstats = player.GetComponent<playerstats>();
		
		aura = pstats.createAura(a_overcharge,aura_oc);
		equipRatio=1f;
		overchargeReady=true;

		

	}
	
		
	// Update is called once per frame
	void Update () {
		if (!overchargeReady)
		{
			if (Time.time<activateTime+effectTime)
			{	
				
				// Drains from 1 to 0; with effectTime 6, three seconds in gives 0.5.
				equipRatio=((float)effectTime-(Time.time-activateTime))/effectTime;
				myBar.foregroundWidget.color = yellow1;			

			}
			if (Time.time>=activateTime+effectTime)
			{	
								
				// Counts from activation, so with equipdelay 32 the bar jumps to 6/32, about 0.19,
				// and reaches 1 at 32 seconds.
				equipRatio = (Time.time-activateTime)/equipdelay;		
				
				
				aura.SetActive(false);
				
				control.overcharge =false;
				myBar.foregroundWidget.color = red1;		
			}
          }

		// Also runs while ready, so the button is re-enabled on every unpaused frame.
		if (Time.time >= activateTime + equipdelay && !control.pause)
		{
			 overchargeReady=true;
			 myButton.isEnabled=true;
			
				myBar.foregroundWidget.color = green1;		
		}
		
		myBar.value = equipRatio;
	
	}


}
