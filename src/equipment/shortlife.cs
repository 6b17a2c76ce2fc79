/*
 * Pooled hit effect: playerstats activates it and calls shieldOrHull to show a shield flash or a
 * hull hit with particles, and Update deactivates it lifespan seconds after enableTime so the pool
 * can reuse it.
 */
using UnityEngine;

public class shortlife : MonoBehaviour {

	public float lifespan = 0.5f;
	public float enableTime;
	public ParticleSystem myParticles;
	public GameObject shieldhit;
	public GameObject hullhit;
	void Awake() {
    }
	void OnEnable(){
		enableTime = Time.time;
	}
	
	public void shieldOrHull(bool isShield){
		if(isShield){
			shieldhit.SetActive(true);
			hullhit.SetActive(false);
			myParticles.Stop();
		}
		else{
			shieldhit.SetActive(false);
			hullhit.SetActive(true);
			myParticles.Play();
		}
	
	}
	// Update is called once per frame
	void Update () {
		
		if(Time.time >= enableTime+lifespan){
			gameObject.SetActive(false);
			myParticles.Stop();
		}
	}
}
