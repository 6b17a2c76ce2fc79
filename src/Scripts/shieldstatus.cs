/*
 * Shows one shield sector of a ship that has ship_stats, with a near and a far look: under
 * threshhold distance it uses the large textures and near shader, otherwise the small ones and far
 * shader. Update settles the look first, then reads the sector and repaints on a change or when
 * forcecheck is set.
 */
using UnityEngine;

public class shieldstatus : MonoBehaviour {
	public float fullshield;
	public float shieldstate;	
	public float oldstate;
	public GameObject thisobject;
	public int threshhold = 50;
	public int whichshield;	
	private ship_stats stats;
	public bool isnear;
	public bool wasnear = true;
	public Texture2D greenlg, yellowlg, redlg,greensm,yellowsm,redsm;
	public Texture2D green,yellow,red;
	public Shader far, near;
	public bool forcecheck;
	
	// Use this for initialization
	void Start () {
		stats = thisobject.GetComponent<ship_stats>();
		
		if(!stats.unevenShield){
		fullshield = stats.shield;}
		else{fullshield = stats.shieldArray[whichshield-1];}
		
		shieldstate = fullshield;
		
		// Makes the first Update apply both look and texture even if nothing changed.
		forcecheck = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(stats.distance < threshhold){
			isnear = true;
		}
		else{
			isnear = false;
		}
		
		if(isnear != wasnear || forcecheck){
			if(isnear){
				red = redlg;
				yellow = yellowlg;
				green = greenlg;
				renderer.material.shader = near;
			}
			else{
				red = redsm;
				yellow = yellowsm;
				green = greensm;
				renderer.material.shader = far;
			}
			// A new texture set leaves the shield value unchanged, so forcecheck makes the block
			// below repaint with it this frame; Update clears it at the end.
			forcecheck = true;
		}
		
		
		
		
		if(whichshield==1){
			shieldstate = stats.shield1;
		}
		if(whichshield==2){
			shieldstate = stats.shield2;
		}
		if(whichshield==3){
			shieldstate = stats.shield3;
		}
		if(whichshield==4){
			shieldstate = stats.shield4;
		}

		
		if(shieldstate!= oldstate || forcecheck){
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
		wasnear = isnear;
		forcecheck = false;
	}
}
