/*
 * Clicking orders the wingman at wingmanID to attack the assigned panel's target.
 */
using UnityEngine;

public class btn_attackOrder : MonoBehaviour {

	public int wingmanID;
	public Targetable tcontrol;
	public string thisAxis;

	void Awake(){

	}
	
	void OnClick (){
		tcontrol.orderAttack(wingmanID);
	}
}
