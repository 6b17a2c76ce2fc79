/*
 * Trigger volume that reports obstacles to the owning ship's AI. Start puts this object on layer
 * 20 or 21 according to the ship's faction (other factions keep the current layer), and every
 * trigger enter or stay frame writes the touched transform into ship_AI and sets its colliding
 * flag; nothing here clears that flag.
 */
using UnityEngine;

public class Collision_detect_AI : MonoBehaviour {
	public GameObject thisShip;
	public ship_stats thisShipStats;
	public ship_AI thisShipAI;
	public int faction;
	
	void Start() {
		thisShipStats = thisShip.GetComponent<ship_stats>();
		if (thisShip.GetComponent<ship_AI>() != null){
			thisShipAI = thisShip.GetComponent<ship_AI>();
		}
		faction = thisShipStats.faction;
		if (faction == 0){
			gameObject.layer = 20;
		}
		else if (faction == 1)
		{
			gameObject.layer = 21;	
		}
	}
	
	void OnTriggerEnter(Collider impact){
		if (thisShipAI != null){
			thisShipAI.blockingobject = impact.collider.transform;
			thisShipAI.colliding = true;
		}
	}
	
	void OnTriggerStay(Collider impact){
		if (thisShipAI != null){
			thisShipAI.blockingobject = impact.collider.transform;
			thisShipAI.colliding = true;
		}
	}

}
