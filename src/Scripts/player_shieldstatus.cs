/*
 * Shows one shield sector of the player ship: Start reads that sector's full strength from
 * playerstats, and each frame Update copies the sector's current value and, only when it changed,
 * sets a green, yellow or red texture or hides the renderer once the sector is empty.
 */
using UnityEngine;

public class player_shieldstatus : MonoBehaviour {
	public float fullshield;
	public float shieldstate;	
	public float oldstate;
	public GameObject thisobject;
	public int whichshield;	
	public playerstats other;
	public Texture2D green,yellow,red;
	
	// Use this for initialization
	void Start () {
		other = thisobject.GetComponent<playerstats>();
		
		// whichshield counts from 1, so sector 1 reads shieldArray[0].
		if(!other.unevenShield){
		fullshield = other.shield;}
		else{fullshield = other.shieldArray[whichshield-1];}
		
		shieldstate = fullshield;
	}
	
	// Update is called once per frame
	void Update () {
		if(whichshield==1){
			shieldstate = other.shield1;
		}
		if(whichshield==2){
			shieldstate = other.shield2;
		}
		if(whichshield==3){
			shieldstate = other.shield3;
		}
		if(whichshield==4){
			shieldstate = other.shield4;
		}

		
		if(shieldstate!=oldstate){
			if(shieldstate >= (fullshield*0.66)){
				renderer.material.mainTexture = green;
			}
			if(shieldstate < (fullshield*0.66)&&shieldstate>(fullshield*0.33)){
				renderer.material.mainTexture = yellow;
			}
			if(shieldstate < (fullshield*0.33)&&shieldstate>0){
				renderer.material.mainTexture = red;
				
			}
			if(shieldstate<=0){
			renderer.enabled = false;}
			
			else{
				renderer.enabled = true;}
		
			
		}
		
		
		oldstate = shieldstate;
	}
}
