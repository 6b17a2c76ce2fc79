/*
 * Instantiates enemies[enemytype] at this object's pose, on Start when selfspawn is set or
 * whenever Spawn is called.
 */
using UnityEngine;

public class enemy_spawn : MonoBehaviour
{
	public GameObject[] enemies;
	public int enemytype = 1;
	public bool spawned;
	public bool selfspawn;
	
	void Start()
	{
		if (selfspawn)
		{
			Spawn();
		}
	}
	
	public void Spawn()
	{
		Instantiate(enemies[enemytype], transform.position, transform.rotation);
		spawned = true;
	}
}
