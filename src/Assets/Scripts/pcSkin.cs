/*
 * Serializable holder for a list of skin names and their matching descriptions.
 */
using UnityEngine;

[System.Serializable]
public class pcSkin {
	public string[] skinNames;
	public string[] skinDescriptions;
	public pcSkin(Material baseSkin, Material destroyedSkin, string[] skinNames, string[] skinDescriptions) {
		
	}
}
