/*
 * Serializable per-ship viewer data: display name, resource file, diagram object and minimum zoom.
 */
using UnityEngine;

[System.Serializable]
public class viewerEntry {
	
	public string shipName;
	public string shipFile;
	public GameObject shipDiagram;
	public float shipZoom;
	
	void Update () {
	}
}
