using UnityEngine;

public class FSelect_prev : MonoBehaviour {
	
	public FleetsSelect thiscontrol;
	
	// Use this for initialization
	void Start () {

	}
	/// <summary>
	/// Click handler that moves the linked FleetsSelect to its previous ship.
	/// </summary>
	void OnClick(){
		thiscontrol.PrevShip();
	}
}
