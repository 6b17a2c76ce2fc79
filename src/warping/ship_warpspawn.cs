/*
 * Works like ship_spawn, but the ship appears at entrypoint with this spawner's rotation and is
 * set up to warp in: its ship_stats gets this spawner as warppoint, the group number and warping
 * set, and the object is moved to layer 16.
 */
using UnityEngine;

public class ship_warpspawn : MonoBehaviour {

    public string[] ships;
	public bool friendly;
	public bool spawned;
    public bool selfspawn;
	
	public GameObject ship;
	public ship_stats shipscript;
	public Transform entrypoint;
	public int group;
	public int shiptype = 1;
	/// <summary>
	/// Same lists as ship_spawn, so an index names the same ship in both.
	/// </summary>
	void Awake(){
		if(friendly){
			ships = new string[3]{"friendlies/ucte_frigate","friendlies/ucte_cruiser","friendlies/ucte_battleship"};
		}
		else{
    		ships = new string[9]{"enemies/enemy_frigate","enemies/enemy_mdestroyer","enemies/enemy_cruiser","enemies/enemy_battlecruiser","enemies/enemy_dreadnaught","enemies/enemy_freighter","enemies/enemy_container","enemies/enemy_defplat_sm","enemies/enemy_gunplatform"};

   		 }
	}
	
    // Use this for initialization
    void Start()
    {
        if (selfspawn)
        {
            Spawn();
        }
    }
    public void Spawn()
    {
        // Uses the shiptype field, which must index the list.
        ship = (GameObject)Instantiate(Resources.Load<GameObject>(ships[shiptype]), entrypoint.position, transform.rotation);
		if(ship.GetComponent<ship_stats>() != null){
			shipscript = ship.GetComponent<ship_stats>();
		}
		shipscript.warppoint = gameObject;
		shipscript.mygroup = group;
		ship.layer = 16;
		shipscript.warping = true;
        spawned = true;
    }

    /// <summary>
    /// The argument hides the shiptype field; an index past the end spawns nothing and leaves
    /// spawned unchanged.
    /// </summary>
    public void Spawn(int shiptype)
    {
		if(shiptype<ships.Length){
        ship = (GameObject)Instantiate(Resources.Load<GameObject>(ships[shiptype]), entrypoint.position, transform.rotation);
			if(ship.GetComponent<ship_stats>() != null){
			shipscript = ship.GetComponent<ship_stats>();
		}
			shipscript.mygroup = group;
			shipscript.warppoint = gameObject;
			ship.layer = 16;
			shipscript.warping = true;
			spawned = true;
		}
    }
}
