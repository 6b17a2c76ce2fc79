/*
 * Short-lived flash. DoFlash shows the renderer and stamps the time. Update turns it toward the
 * main camera while it is visible and hides it once lifespan (0.1 s by default) has passed.
 */
using UnityEngine;

public class muzzleFlash : MonoBehaviour {

    public float enableTime;
    public Renderer myRenderer;
    public float lifespan = 0.1f;

	// Use this for initialization
	void Start () {
        // With enableTime at 0, the first Update hides the renderer unless DoFlash has run.
        enableTime = 0;
        myRenderer = gameObject.GetComponent<Renderer>();
        myRenderer.enabled = false;
	}
	
    public void DoFlash()
    {
        enableTime = Time.time; 
        myRenderer.enabled = true;
    }
    

	// Update is called once per frame
	void Update () {
        if (renderer.enabled == true && myRenderer.isVisible == true)
        {
   
        transform.LookAt(Camera.main.transform);
        
        }
        if (Time.time >= enableTime+lifespan)
        {
            myRenderer.enabled = false;
        }
        }
	}
