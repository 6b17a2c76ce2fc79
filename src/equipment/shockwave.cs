/*
 * Expanding ring that grows each frame, fades from one second after birth and destroys itself
 * after deathtime seconds.
 */
using UnityEngine;

public class shockwave : MonoBehaviour {
    public float growrate;
    public float faderate;
    public float trans;
	public float birthtime;
	public float deathtime;
	// Use this for initialization
	void Start () {
		birthtime = Time.time;
		trans = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
		transform.localScale = new Vector3(transform.localScale.x+growrate,transform.localScale.y+growrate,transform.localScale.z+growrate);
		if(Time.time>=birthtime+1){
		// Alpha falls from 0.5 by faderate per second; for example 0.25 reaches 0 two seconds into
		// the fade.
		trans = trans - (faderate*Time.deltaTime);
		renderer.material.color = new Color(1,1,1,trans);
		}
		if(Time.time >= birthtime+deathtime){
			Destroy(gameObject);
		}
	}
}
