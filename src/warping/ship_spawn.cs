/*
 * Spawns ship prefabs by index from a list of Resources paths, which Awake fills with 3 friendly
 * or 9 enemy entries by the friendly flag.
 */
using UnityEngine;

public class ship_spawn : MonoBehaviour {

		public string[] ships;
	public bool spawned;
	public int shiptype = 1;
    public bool selfspawn;	
	public bool friendly;

	/// <summary>
	/// Awake runs before any Start, so the list is ready for selfspawn.
	/// </summary>
	void Awake(){
		if(friendly){
			ships = new string[3]{"friendlies/ucte_frigate","friendlies/ucte_cruiser","friendlies/ucte_battleship"};
		}
		else{
    		ships = new string[9]{"enemies/enemy_frigate","enemies/enemy_mdestroyer","enemies/enemy_cruiser","enemies/enemy_battlecruiser","enemies/enemy_dreadnaught","enemies/enemy_freighter","enemies/enemy_container","enemies/enemy_defplat_sm","enemies/enemy_gunplatform"};}
    }
	
	// Use this for initialization
	void Start () {
        if (selfspawn)
        {
            Spawn();
        }
	}
	/// <summary>
	/// The index must lie in the list, 0-2 friendly or 0-8 enemy; the default shiptype 1 is the
	/// second entry.
	/// </summary>
	public void Spawn()
    {
        Instantiate(Resources.Load<GameObject>(ships[shiptype]), transform.position, transform.rotation);
        spawned = true;
    }

    public void Spawn(int typeRequested)
    {
        Instantiate(Resources.Load<GameObject>(ships[typeRequested]), transform.position, transform.rotation);
        spawned = true;
    }
	
	public void SpawnEscort(int typeRequested, int wingnum)
    {
		// Indices past the end spawn nothing; a spawned escort's ship_AI is set to hunter as
		// wingman wingnum.
		if(typeRequested<ships.Length){	
        GameObject activeenemy = (GameObject)Instantiate(Resources.Load<GameObject>(ships[typeRequested]), transform.position, transform.rotation);
		activeenemy.GetComponent<ship_AI>().currentAI = ship_AI.AIMode.hunter;
			activeenemy.GetComponent<ship_AI>().isWingman = true;
			
			activeenemy.GetComponent<ship_AI>().wingmannum = wingnum;
        spawned = true;}
    }
	
}
