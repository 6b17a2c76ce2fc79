/*
 * Passes every trigger contact on this collider to the assigned ship_stats HandleHit.
 */
using UnityEngine;

public class hitbox_AI : MonoBehaviour {

    public ship_stats myShip;

	void OnTriggerEnter(Collider collision)
    {
        myShip.HandleHit(collision);
    }
}
