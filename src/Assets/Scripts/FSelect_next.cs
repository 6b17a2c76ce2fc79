using UnityEngine;

public class FSelect_next : MonoBehaviour {
	
	public FleetsSelect thiscontrol;
	
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Click handler that moves the linked FleetsSelect to its next ship.
	/// </summary>
	void OnClick(){
		thiscontrol.NextShip();
	}
}
