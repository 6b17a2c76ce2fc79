/*
 * Forwards a click on this object to Locations.PrevLoc.
 */
using UnityEngine;

public class Loc_Prev : MonoBehaviour {

	public Locations locations;
	
	void OnClick(){
		locations.PrevLoc();
	}
}
