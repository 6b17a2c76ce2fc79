/*
 * Tracks the distance from the player to a shared static target and sets the static inrange flag
 * when it is within maxRange. Start widens maxRange and narrows minRange, from 50 and 1, to cover
 * every weaponshoot under the player.
 */
using UnityEngine;

public class targeter : MonoBehaviour {
	
	// Targeting script
	
	public static GameObject target = null;
	public Vector3 screenPos;
	
	public static float distance;
	
	public float ctr;
	public float distancer;
	
	public static bool inrange;
	public GameObject player;
	
	public float maxRange = 50;
	public float minRange = 1;
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player");
		weaponshoot[] weapon1 = player.GetComponentsInChildren<weaponshoot>(); 
		foreach (weaponshoot weap in weapon1)
		{
			if (weap.minrange <= minRange)
			{
				minRange = weap.minrange;
			}
			
			if (weap.range >= maxRange)
			{
				maxRange = weap.range;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (player != null)
		{
			// distancer keeps the previous frame's distance; while target is null, neither value
			// changes.
			distancer = distance;
			if (target != null)
			{
				distance = Vector3.Distance(target.transform.position,player.transform.position); 
				if (distance <= maxRange)
				{
					inrange = true;
				}
				
				else
				{
					inrange = false;
				}
			}
		}
	}
}
