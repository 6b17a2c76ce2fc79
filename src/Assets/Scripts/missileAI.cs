/*
 * Homing missile that flies straight for a short, randomised delay and then turns toward its
 * target. It explodes on any trigger contact or when its lifespan runs out. Movement happens in
 * FixedUpdate; steering and expiry happen in Update.
 */
using UnityEngine;

public class missileAI : MonoBehaviour {

    public GameObject mytarget;
    private float launchtime;
    public Quaternion rotation;
    public float targfound;
    public GameObject misslBlast;
    public GameObject shockWave;
    public bool playershot;
    public bool bigboom;
    public float speed = 4.5f;
    public float damping = 0.0000002f;
    public float lifespan = 14f;


	// Use this for initialization
	void Start () {
        // Adds a homing delay of 0.1–0.5 s on top of 0.3 s; with 0.25, the turn starts 0.55 s
        // after launch.
        targfound = Random.Range(0.1f, 0.5f);
        launchtime = Time.time;
        // Player missiles take the current lock; otherwise mytarget keeps its assigned value.
        if (playershot && targeter.target != null)
        {
            mytarget = targeter.target;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(Time.time >= (launchtime + 0.3f)+targfound && mytarget != null)
        {
            speed = 4.7f;
            rotation = Quaternion.LookRotation(mytarget.transform.position - transform.position);
            // Each frame the Slerp moves a fraction deltaTime × damping of the way toward the
            // target, so a small damping gives a slow turn.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
        }
        if (Time.time >= launchtime + lifespan)
        {
            Instantiate(misslBlast, transform.position, transform.rotation);
            Destroy(gameObject);
        }
	}

    //Movement
    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so speed is in units per second.
        transform.Translate(Vector3.forward * Time.deltaTime * speed);
    }

    /// <summary>
    /// Any trigger contact detonates the missile.
    /// </summary>
    void OnTriggerEnter(Collider collision)
    {
        Instantiate(misslBlast, transform.position, transform.rotation);
        if (bigboom == true)
        {
            Instantiate(shockWave, transform.position, transform.rotation);
        }
        Destroy(gameObject);
    }
}
