/*
 * Picks a background index in Awake and spawns that background prefab from Resources at this
 * object's position. For generated levels it also spawns the matching setup prefab at the origin,
 * using the same index.
 */
using UnityEngine;

public class background_control : MonoBehaviour {
	public int thisback;
	public bool isRandom;
	public Transform backg;
	public Transform stp;
	public bool genlevel;
	public string[] backGroundNames;
	public string[] setupNames;
	
	void Awake () {
		if (genlevel) {
			thisback = globalvariables.enc_background;
		}
		// An index past the end of the list, or isRandom, selects a random one; the integer
		// Random.Range excludes the upper bound.
		if (thisback >= backGroundNames.Length || isRandom ) {
			thisback = Random.Range (0,backGroundNames.Length);
		}
		
		backg = (Instantiate(Resources.Load("backgrounds/"+backGroundNames[thisback], typeof(GameObject)), transform.position, Quaternion.identity) as GameObject).transform;
		if (genlevel){
			stp = (Instantiate(Resources.Load("backgrounds/setups/"+setupNames[thisback], typeof(GameObject)), new Vector3(0,0,0), Quaternion.identity) as GameObject).transform;
		}
	}
}
