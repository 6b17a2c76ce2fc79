using UnityEngine;

public class PlayerNav : MonoBehaviour
{

	/* PlayerNav
	 * Instantiates nav_panel
	 */


	public GameObject targetpanel;	
	public GameObject mytargetpanel;
    public nav_panel mytargetable;
	public string myName;


	// Use this for initialization
	void Start ()
	{

		// Each nav point gets its own copy of the targetpanel prefab and links it back to this
		// object.
		mytargetpanel =  Instantiate(targetpanel) as GameObject;
        mytargetable = mytargetpanel.GetComponent<nav_panel>();
        mytargetable.myNavPoint = gameObject;
		// The panel keeps its instantiated name unless myName is set.
		if (myName!=null && myName!= string.Empty)
			mytargetable.name = myName;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
}
