using UnityEngine;

public class particle_suicide : MonoBehaviour
{
    public float duration;

	// Use this for initialization
	void Start () {
        // Destroys its own object duration seconds after Start. A duration of zero destroys it at
        // the end of this frame.
        DestroyObject(gameObject,duration);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
