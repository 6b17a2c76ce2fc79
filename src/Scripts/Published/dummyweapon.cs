/*
 * Placeholder equippable whose activation only logs a message and whose reset does nothing.
 */
using UnityEngine;

public class dummyweapon : equippable {
	
	public override void activateEquippable () {
		Debug.Log ("Pow! Pow! Zap!");
	}
	public override void resetEquippable () {
	
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
