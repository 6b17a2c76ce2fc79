/*
 * Moves a UI slider from input each frame so keys, axes and the scroll wheel work alongside
 * dragging. Zoom sliders follow the scroll wheel; others follow an axis chosen in Start plus the
 * speed axis.
 */
using UnityEngine;

public class SliderControl : MonoBehaviour {
	
	//controls the mini-player gui slider bars
	//to allow for continuity in buttons and keys

	public UISlider thisSlider;
	public float increment=1;
	public float sliderValueOld;

	public bool zoom = false;
	public string thisAxis;
	public string HAxis;
	public string VAxis;
	
	
	// Use this for initialization
	void Awake()
	{
		HAxis = "Axis5";
		VAxis = "Axis6";
	}
	
	void Start () {
		
		thisSlider = gameObject.GetComponent<UISlider>();
		
		if (zoom)
		{
			thisAxis = HAxis;

		}
		else
		{
			thisAxis = VAxis;
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (zoom)
		{
			// Scrolling down raises the value at eight times increment per second; the checks only
			// stop steps once 0 or 1 is reached.
			if (thisSlider.value < 1 && Input.GetAxis("Mouse ScrollWheel") < 0)
			{
				thisSlider.value += increment*Time.deltaTime*8;
			}
			if (thisSlider.value > 0 && Input.GetAxis("Mouse ScrollWheel") > 0)
			{
				thisSlider.value -= increment*Time.deltaTime*8;
			}
		}
		else
		{
			// The axis is negated, so pushing it negative raises the value. With increment 1 a
			// full sweep takes about one second, and both axes can add in one frame.
			if (thisSlider.sliderValue < 1 && -Input.GetAxis(thisAxis) > 0)
			{
				thisSlider.sliderValue += increment*Time.deltaTime;
			}
			if (thisSlider.sliderValue > 0 && -Input.GetAxis(thisAxis) < 0)
			{
				thisSlider.sliderValue -= increment*Time.deltaTime;
			}
			if (thisSlider.sliderValue < 1 && Input.GetAxis("speed") > 0)
			{
				thisSlider.sliderValue += increment*Time.deltaTime;
			}
			if (thisSlider.sliderValue > 0 && Input.GetAxis("speed") < 0)
			{
				thisSlider.sliderValue -= increment*Time.deltaTime;
			}
		}
	}
}
