/*
 * Forwards a click to the SwapControl object's shipswap, selecting tab myIndex.
 */
using UnityEngine;

public class btn_tabswap : MonoBehaviour {
	
	public shipswap swapControl;
	public int myIndex;
	
	// Use this for initialization
	void Start () {
		swapControl = GameObject.Find("SwapControl").GetComponent<shipswap>();
	}
	
	void OnClick()
	{
		swapControl.updateTab(myIndex);
	}
}
