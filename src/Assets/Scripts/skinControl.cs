/*
 * Applies the saved skin for one ship index to its material, and registers that material with the
 * start menu so later skin changes update it.
 */
using UnityEngine;

public class skinControl : MonoBehaviour {
	public Material myMaterial;
	public int myShipIndex;

	// Use this for initialization
	void Start () {
		NGUI_Startcontrol control = GameObject.Find("NGUI_Menu_Start").GetComponent<NGUI_Startcontrol>();
		// Once this is set, the controller's skin-cycling and PopShip calls can change this
		// material.
		control.currentMaterial = myMaterial;
		
		globalvariables globals = GameObject.FindWithTag("globalsettings").GetComponent<globalvariables> ();
		// The skin is picked from this ship's skinNames using the index stored in
		// globals.shipSkins for the same ship.
		string currSkin = control.shipList[myShipIndex].skinNames[globals.shipSkins[myShipIndex]];

		myMaterial.mainTexture = Resources.Load<Texture2D>("playerskins/"+currSkin);
		// Unloads assets no longer referenced, such as a texture just replaced on the material.
		Resources.UnloadUnusedAssets();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
