/*
 * Passes every trigger contact on this collider to the assigned player's HandleHit, logging each
 * one.
 */
using UnityEngine;

public class hitbox : MonoBehaviour
{

    public playerstats myPlayer;

	void OnTriggerEnter(Collider collision)
    {
        Debug.Log("Trigger Entered.");
        myPlayer.HandleHit(collision);
    }
}
