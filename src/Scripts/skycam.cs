using UnityEngine;

/// <summary>
/// Copies the main camera's rotation each frame; this object's position is left as is.
/// </summary>
public class skycam : MonoBehaviour {

	public GameObject maincam;
	// Use this for initialization
	void Start () {
		if(maincam == null){
			maincam = GameObject.FindGameObjectWithTag("MainCamera");
		}
		transform.rotation = maincam.transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		// Start has no such guard, so a main camera must exist when Start runs.
		if(maincam != null){
			transform.rotation = maincam.transform.rotation;}
	}
}
