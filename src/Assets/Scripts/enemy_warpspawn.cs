/*
 * Instantiates an enemy prefab at entrypoint, marks its enemy_health as warping toward this object
 * and puts it on layer 16; enemy_health ends warping when the ship touches this object's trigger.
 * Spawn uses enemytype, Spawn(int) an explicit index.
 */
using UnityEngine;

public class enemy_warpspawn : MonoBehaviour
{
	public GameObject[] enemies;
	public int enemytype = 1;
	public bool spawned;
	public bool selfspawn;
	public GameObject ship;
	public enemy_health shipscript;
	public Transform entrypoint;
	
	void Start()
	{
		if (selfspawn)
		{
			Spawn();
		}
	}
	
	
	public void Spawn()
	{
		ship = Instantiate(enemies[enemytype], entrypoint.position, transform.rotation) as GameObject;
		if (ship.GetComponent<enemy_health>() != null)
		{
			shipscript = ship.GetComponent<enemy_health>();
		}
		shipscript.warping = true;
		shipscript.warppoint = gameObject;
		ship.layer = 16;
		spawned = true;
	}
	
	
	public void Spawn(int shiptype)
	{
		// Indices at or past the array length spawn nothing and leave spawned unchanged.
		if (shiptype < enemies.Length)
		{
			ship = Instantiate(enemies[shiptype], entrypoint.position, transform.rotation) as GameObject;
			if (ship.GetComponent<enemy_health>() != null)
			{
				shipscript = ship.GetComponent<enemy_health>();
			}
			shipscript.warping = true;
			shipscript.warppoint = gameObject;
			ship.layer = 16;
			spawned = true;
		}
	}
}
