using UnityEngine;
using System.Collections;

public class cineCamControls : MonoBehaviour
{
	/* Cinematic Camera Controls
	 * one shot of the mission intro, a child of CineCams
	 */

	public CinematicControls cinecon;
	public float shotTime = 4f;

	// turn this camera on, let the sky camera follow it, hold the shot, then hand on
	public void rollCam()
	{
		cinecon = transform.parent.GetComponent<CinematicControls>();
		gameObject.SetActive(true);
		camera.enabled = true;
		cinecon.mcontrol.skycamera.maincam = gameObject;
		StopAllCoroutines();
		StartCoroutine(holdShot());
	}

	IEnumerator holdShot()
	{
		yield return new WaitForSeconds(shotTime);
		camera.enabled = false;
		gameObject.SetActive(false);
		if (cinecon.camctr < cinecon.cineCams.Length - 1)
		{
			cinecon.NextCam();
		}
		else
		{
			cinecon.EndCinematics();
		}
	}
}
