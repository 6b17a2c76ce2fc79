/*
 * Switches a mission between play and a run of cinematic cameras. StartCinematics tells mcontrol,
 * turns off the main camera and rolls the camera at camctr. NextCam steps camctr on. EndCinematics
 * or SkipCinematics give the main camera back to mcontrol.skycamera and report the end.
 */
using UnityEngine;

public class CinematicControls : MonoBehaviour
{
	/* Mission Cinematic Controls
	 */ 
	

	public Camera maincam;

	public missionControl_base mcontrol;
	public GameObject[] cineCams;
    public int camctr;
	public GameObject cineGUI;

    // Use this for initialization
    void Awake ()
    {
		

    }

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
    {

	}

	

	public void StartCinematics()
	{
		print("calling the camera");
		mcontrol.CineStart();
		maincam.enabled = false;
		cineCams[camctr].GetComponent<cineCamControls>().rollCam();
	}

    public void EndCinematics()
    {
        maincam.enabled=enabled;
		mcontrol.skycamera.maincam = maincam.gameObject;
		mcontrol.CineEnd(false);

    }

	public void SkipCinematics(int ctrNext)
	{
		foreach (GameObject cineCam in cineCams)
		{
			cineCam.camera.enabled = false;
			cineCam.SetActive(false);
			
		}
		maincam.enabled=enabled;
		mcontrol.skycamera.maincam = maincam.gameObject;
		mcontrol.CineEnd(true);
		camctr = ctrNext;
	}


    public void NextCam()
    {
        // camctr must be below cineCams.Length - 1 before this call, or the indexing below throws.
        camctr++;
		cineCams[camctr].GetComponent<cineCamControls>().rollCam();
    }

}
