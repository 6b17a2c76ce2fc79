/*
 * Captures the scene's ambient light and applies a saved offset on top of it. The offset is kept
 * in the "colormod" PlayerPrefs key.
 */
using UnityEngine;

public class brightness : MonoBehaviour {
	
	public static Color sceneDefault;
	public static float colorSet;
	
	void Awake() {
		sceneDefault = RenderSettings.ambientLight;
		if (PlayerPrefs.HasKey("colormod")) {
			updateBrightness(PlayerPrefs.GetFloat("colormod"));
		}
	}
	
	public static void updateBrightness(float colormod) {
		// Adds the same offset to each RGB channel of the captured default, with alpha fixed at 1.
		RenderSettings.ambientLight = new Color(sceneDefault.r+colormod,sceneDefault.g+colormod,sceneDefault.b+colormod,1);
		colorSet = colormod;
		PlayerPrefs.SetFloat ("colormod", colormod);
		PlayerPrefs.Save();
	}
}
