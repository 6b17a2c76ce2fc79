/*
 * Boundary trigger that shows the GUI_Gameplay warning label and sets outside when the Player
 * leaves, then hides the label and clears outside when the Player returns. Exits during a pause
 * are ignored, but entries are not.
 */
using UnityEngine;

public class perimeter_warning : MonoBehaviour {

    public bool outside;
    public GameObject warning;
    public GUI_Gameplay control;

	// Use this for initialization
	void Start () {

        control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
        warning = control.warningLabel;
        // Hidden at start, so the label appears only after an exit.
        warning.SetActive(false);
     
	}
	
	// Update is called once per frame
	void Update ()
    {

	}

    void OnTriggerExit(Collider other)
    {
        if (Time.timeScale != 0f)
        {
            if (other.tag == "Player")
            {
                warning.SetActive(true);
                outside = true;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            warning.SetActive(false);
            outside = false;
        }
    }
}
