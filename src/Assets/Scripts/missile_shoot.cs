using UnityEngine;

/// <summary>
/// Start and Update have empty bodies.
/// </summary>
public class missile_shoot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
