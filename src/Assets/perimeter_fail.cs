/*
 * Boundary trigger that ends the mission as failed when the Player leaves it. Exits while the game
 * is paused (timeScale 0) are ignored.
 */
using UnityEngine;

public class perimeter_fail : MonoBehaviour {

    public GUI_Gameplay control;

	// Use this for initialization
	void Start () {
        control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnTriggerExit(Collider other)
    {
        if(Time.timeScale != 0f)
        {
            if(other.tag == "Player")
            {
                print("lose");
                control.EndMission("You have left the Engagement area. Mission Failed");
            }
        }
    }
}
