/*
 * Grants a temporary overshield with a cooldown. Activation shows and plays the shield mesh found
 * under the player and sets pstats.overshield. Update drains the bar over effecttime, then hides
 * the mesh, fades its sound and clears the flag. The shield re-arms once equipdelay seconds have
 * passed since activation, while unpaused.
 */
using UnityEngine;
using System.Collections;

public class equippable_overshield : equippable {

	/* equippable_overshield
	 * equippable == equipment for mecha, like missiles
	 * raises shield strength temporarily
	 */
	
	public float equipRatio;
	public int equipdelay = 32;
	public int effecttime = 6;
	public float activateTime;
	public bool shieldReady;

	public GameObject player;
	public GameObject shieldMesh;
	public playerstats pstats;

    


	public override void activateEquippable() {
		if (shieldReady) {
			shieldMesh.renderer.enabled=true;
			shieldMesh.audio.volume=1f;           
			shieldMesh.audio.Play();
			shieldReady=false;
            activateTime = Time.time;
			myButton.isEnabled=false;
			pstats.overshield=true;
		}
	}
	
	public override void resetEquippable() {
	}
	


    public override void initialize() {
		base.initialize();
	}


	// Use this for initialization
	void Start () {
		initialize();

		myBar.foregroundWidget.color = green1;
		player=GameObject.FindWithTag("Player");
		pstats = player.GetComponent<playerstats>();
		// Requires this child path under the Player-tagged object, or the gameObject access
		// throws.
		shieldMesh = player.transform.FindChild("overshield/povershield").gameObject;
		
		
		equipRatio=1f;
		shieldReady=true;
		
	}
	
	// Update is called once per frame
	void Update () {
		if (!shieldReady)
		{
			if (Time.time<activateTime+effecttime)
			{	
				
				// With effecttime 6 and equipdelay 32, the bar falls from 1 to 0 over 6 seconds,
				// then restarts at about 0.19 and rises to 1 at 32.
				equipRatio=((float)effecttime-(Time.time-activateTime))/effecttime;
				myBar.foregroundWidget.color = yellow1;				
				
			}
			if (Time.time>=activateTime+effecttime)
			{	
								
				equipRatio = (Time.time-activateTime)/equipdelay;					
			
				shieldMesh.renderer.enabled = false;				
			    StartCoroutine(StopSound(shieldMesh.audio,0.1f));
				
				pstats.overshield=false;
				myBar.foregroundWidget.color = red1;				
			}
		}
		if (Time.time>=activateTime + equipdelay && !control.pause)
		{
			shieldReady=true;
			myButton.isEnabled = true;
			myBar.foregroundWidget.color = green1;
		}

		myBar.value=equipRatio;
	}

	IEnumerator StopSound(AudioSource sound, float faderate)
	{
		// Lowers the volume by faderate every 0.1 seconds; from 1 at a rate of 0.1 this takes
		// about ten steps, roughly one second.
		while (sound.volume>0.01f)
		{
		    sound.volume-= faderate;
			yield return new WaitForSeconds(0.1f);
		}
	}


}
