/*
 * Fires one weapon type from every matching emplacement on the player and times its cooldown.
 * Start gathers the emplacements whose type equals weaptype and scales missile cooldown by the
 * player's rate. Activation fires them all and records the time. Update re-arms after coolDown
 * while unpaused and gates the button on control.missltargetable or control.frontarc by type.
 */
using UnityEngine;
using System.Collections.Generic;	

public class equippable_weapon : equippable {

	/* equippable_weapon
	 * equippable == equipment for mecha, like missiles
	 * handles firing and cooldown of different weaps
	 */

	public float coolDown;
	private float launchtime;
	public int weaptype;
	public float weapratio = 1;
	public bool weapready = false;
	
	public GameObject player;
	
	public GUI_Gameplay contol;

	public List<weapcontrol> myEmplacements;


	public override void activateEquippable() {
		if (weapready)
		{
			foreach (weapcontrol thisemplacement in myEmplacements)
			{
				thisemplacement.fireweap();
			}
			
			myButton.isEnabled = false;
			myBar.foregroundWidget.color = red1;
			weapready= false;
			launchtime=Time.time;
						
		}
	}
	
	public override void resetEquippable() {
		
	}
	
	

	public void getMyEmplacements()
	{

		// Matching emplacements have any renderer switched on and are added to the list; pbeam
		// ones also enable pbeam_check.
		foreach (GameObject emplacement in player.GetComponent<playerstats>().emplacements)
		{
			if (emplacement.GetComponent<weapcontrol>().weapontype == weaptype)
			{
				weapcontrol thisemplacement = emplacement.GetComponent<weapcontrol>();
				if (thisemplacement.gameObject.GetComponent<Renderer>() != null)
				{					
					thisemplacement.gameObject.GetComponent<Renderer>().enabled = true;
				}
				myEmplacements.Add(emplacement.GetComponent<weapcontrol>());

				if (weaptype == (int)weaptypes.pbeam)
					thisemplacement.GetComponent<pbeam_check>().enabled = true;
			}

			
		}
	}

	public override void initialize() {
		base.initialize();
	}


	void Start () {
		weapready = true;
		myBar.foregroundWidget.color = green1;
		myButton.isEnabled = true;

		initialize();

		player=GameObject.FindWithTag("Player");	
			
		getMyEmplacements();
		
		if (weaptype == (int)weaptypes.missile) // only fast weapons apply this
		{
			// For example, a 4 second cooldown with missileRate 0.5 becomes 2 seconds.
			coolDown = coolDown * player.GetComponent<playerstats>().missileRate;	
		}
	}

	// Update is called once per frame
	void Update () {

		
		if (Time.time >= launchtime + coolDown  & !control.pause)
		{	
			weapready = true;
			myBar.foregroundWidget.color = green1;
			myButton.isEnabled = true;
		}
			
		if (!weapready)
		{

			// Fraction of cooldown elapsed, near 0 right after firing; it stays at its last value
			// once ready.
			weapratio= (Time.time-launchtime)/coolDown;	
		}
		
		
		// handle override conditions for different weap types

		if (weaptype == (int)weaptypes.missile || weaptype == (int)weaptypes.turret || weaptype == (int)weaptypes.beam)
		{
			// For these types readiness alone is not enough: the button is only enabled while
			// something is targetable, which overrides the enabling above.
			if (control.missltargetable && weapready && !control.pause)
			{
				myButton.isEnabled = true;
			}
			else
			{
				myButton.isEnabled = false;
			}
		}

		
		if (weaptype == (int)weaptypes.pbeam)
		{
			
			if (control.frontarc && weapready && !control.pause)
			{
				myButton.isEnabled = true;
			}
			else
			{
				myButton.isEnabled = false;
			}
		}
		
		myBar.value = weapratio;
		
	}
	
}
