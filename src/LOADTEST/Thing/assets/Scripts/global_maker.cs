/*
 * Creates the global settings prefab in Awake unless an object tagged "globalsettings" already
 * exists.
 */
using UnityEngine;

public class global_maker : MonoBehaviour {

	public GameObject prefab;
	
	void Awake () {
		// This check only stops duplicates if the spawned object carries that tag.
		if (GameObject.FindWithTag("globalsettings")==null) {
				Instantiate(prefab, Vector3.zero, Quaternion.identity);
		}
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
