/*
 * Flies toward target while facing it; deactivates when the target is gone or on any trigger enter
 * or exit.
 */
using UnityEngine;

public class shootmove : MonoBehaviour {
    public Transform target;
    public Transform thistrans;
    public float smooth = 1.5f;

    // Use this for initialization
  void Start () {
        thistrans = transform;
	}
	
	// Update is called once per frame
	void Update () {
	if(target != null){
            thistrans.LookAt(target);
            // Each frame closes Time.deltaTime * smooth of the remaining gap, e.g. 0.025 at 60 fps
            // with smooth 1.5.
            thistrans.position = Vector3.Lerp(thistrans.position, target.position, Time.deltaTime * smooth);
        }

        else
        {
            gameObject.SetActive(false);
        }
	}
    void OnTriggerEnter(Collider collision)
    {
        gameObject.SetActive(false);
    }
	void OnTriggerExit(Collider collision)
    {
        gameObject.SetActive(false);
    }
}
