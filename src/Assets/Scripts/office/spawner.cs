/*
 * Creates office flyby ships from a Resources prefab named in spawnShip under "office/". If
 * spawning is set, one flyer appears at Start. Each later one appears a random 20 to 44 seconds
 * after spawnEnd calls startCountdown.
 */
using UnityEngine;

public class spawner : MonoBehaviour {

	public bool spawnReady;
	public bool spawning;
	public string spawnShip;
	public float spawnTimer;
	public float countDownStart;
	
	// Use this for initialization
	void Start () {
		if(spawning)
		{
		spawnFLyer();
		}
	}
	
	void spawnFLyer()
	{
		Instantiate(Resources.Load("office/"+spawnShip)as GameObject,transform.position,transform.rotation);
	}
	
	public void startCountdown()
	{
		countDownStart = Time.time;
		// The integer overload of Random.Range excludes its maximum, so the delay is a whole
		// number from 20 to 44 seconds.
		spawnTimer = Random.Range(20,45);
		spawnReady = true;
	}
	
	// Update is called once per frame
	void Update () {
		// spawnReady is cleared after the spawn, so each startCountdown call yields at most one
		// flyer.
		if(spawning && spawnReady)
		{
			if(Time.time>=countDownStart+spawnTimer)
			{
				spawnFLyer();
				spawnReady = false;
			}
		}
	}
}
