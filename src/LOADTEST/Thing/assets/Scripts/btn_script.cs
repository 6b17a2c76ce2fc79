/*
 * Only stores a button index; it has no behaviour.
 */
using UnityEngine;

public class btn_script : MonoBehaviour {
	
	public int btn_index;
	void Start () {
	
	}
	
	void Update () {
	
	}
}
