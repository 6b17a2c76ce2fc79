/*
 * Forwards a click on this object to Locations.NextLoc.
 */
using UnityEngine;

public class Loc_Next : MonoBehaviour {

	public Locations locations;
	
	void OnClick(){
		locations.NextLoc();
	}
}
