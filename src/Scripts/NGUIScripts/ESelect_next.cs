/*
 * On click, advances to the next ship, on EnemySelect if assigned or otherwise on FleetsSelect.
 */
using UnityEngine;

public class ESelect_next : MonoBehaviour {

	public EnemySelect thiscontrol;
	public FleetsSelect thiscontrol2;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick()
	{
        if (thiscontrol != null)
        {
            thiscontrol.NextShip();
        }
        else
        {
            thiscontrol2.NextShip();
        }
	}
}
