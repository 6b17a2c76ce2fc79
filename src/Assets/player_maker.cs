/*
 * Spawns the player ship prefab from Resources/playerships at this transform, choosing it by index
 * from the fixed ships list.
 */
using UnityEngine;

public class player_maker : MonoBehaviour {

    
    public string[] ships;
    public int shiptype;
    public bool selfspawn;
    public bool overridetype;

    public void spawnPlayer(int myShip)
    {
        Instantiate(Resources.Load<GameObject>("playerships/" + ships[myShip]),transform.position , transform.rotation);
    }

    void Awake()
    {
        // Indices match globalvariables.shiptype, so 2 loads playerships/ship_2_battleship; valid
        // values are 0–5.
        ships = new string[] { "ship_0_frigate", "ship_1_cruiser", "ship_2_battleship", "ship_3_advfrigate", "ship_4_mfrigate", "ship_5_intrepid" };
        // When overridetype is set, the inspector's shiptype is kept instead of the global choice.
        if (!overridetype)
        {
            shiptype = globalvariables.shiptype;
        }
        if (selfspawn) { spawnPlayer(shiptype); }
    }
}
