/*
 * Shows a small preview of the selected player ship, loaded from Resources and replaced whenever
 * globalvariables.shiptype changes.
 */
using UnityEngine;

public class shipviewer : MonoBehaviour {

	public int whichship;
	public bool shipactive;
	public GameObject theship;
	// Use this for initialization
	void OnEnable () {
		// Reset on every enable so the next Update reloads the model, unless shiptype is also 20.
		whichship = 20;
	}
	
	// Update is called once per frame
	void Update () {
		if(whichship != globalvariables.shiptype){
			DestroyObject(theship);
			whichship = globalvariables.shiptype;
			shipactive = false;
		}

		if(!shipactive){
			theship = Instantiate(Resources.Load("playerships/miniships/mini_" + globalvariables.shiptype) as GameObject, transform.position,transform.rotation) as GameObject;
			theship.transform.parent = transform;
			shipactive = true;
		}
	}
}
