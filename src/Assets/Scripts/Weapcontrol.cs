/*
 * Spawns missile1 at the launcher's position and rotation and plays the shot sound; for weapon
 * type 3, the spawned particle_beam gets the launcher as its emitter.
 */
using UnityEngine;

public class weapcontrol : MonoBehaviour {
	
	public Transform missile1;
	public Transform launcher;
	public int weapontype;
	public AudioClip shotsound;
	
	// Use this for initialization
	void Start () {
	}
	
	public void fireweap(){
		
		Transform clone;
		clone = Instantiate (missile1, launcher.position, launcher.rotation)as Transform;
		audio.PlayOneShot(shotsound, AudioListener.volume);
		if (weapontype == 3)
		{
			clone.GetComponent<particle_beam>().emitter = launcher;
		}
	}
}
