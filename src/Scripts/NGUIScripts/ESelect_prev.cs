/*
 * On click, steps back to the previous ship, on EnemySelect if assigned or otherwise on
 * FleetsSelect.
 */
using UnityEngine;

public class ESelect_prev : MonoBehaviour {
	
	public EnemySelect thiscontrol;
    public FleetsSelect thiscontrol2;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick()
	{
        if (thiscontrol != null)
        {
            thiscontrol.PrevShip();
        }
        else
        {
            thiscontrol2.PrevShip();
        }

	}
}
