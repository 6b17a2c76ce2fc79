/*
 * Each frame sets GUI_Gameplay.missltargetable to whether a targeter target exists within range
 * (60 units by default), and copies the distance into distancer.
 */
using UnityEngine;

public class missile_check : MonoBehaviour {

    public GUI_Gameplay control;
    public float distancer;
    public float range = 60f;

	// Use this for initialization
	void Start ()
    {
        control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (targeter.target != null)
        {
            distancer = targeter.distance;
            if (targeter.distance <= range)
            { control.missltargetable = true; }  else {control.missltargetable = false; }

        }
        else
        {
            control.missltargetable = false;
        }
	}
}
