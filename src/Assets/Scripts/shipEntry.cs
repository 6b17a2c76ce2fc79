/*
 * Serializable ship definition. slot1 lists the weapon names it accepts and slot2 the equipment
 * names. skinNames and skinDescriptions are parallel arrays indexed by globals.shipSkins.
 */
using UnityEngine;
using System;

[Serializable]
public class shipEntry  {
	public string name;
	
	public string[] slot1;
	public string[] slot2;
	public string[] slot3;
	public string[] skinNames;
	public string[] skinDescriptions;
	
	public string labelString;	
	public string helpString;	
	public string spriteName;	

		
	void Start () {
		
	}
	
	void Update () {
		
	}
}
