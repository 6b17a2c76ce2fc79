/*
 * Serializable holder that pairs a GameObject with its base texture and two damage textures,
 * assigned in constructor argument order.
 */
using UnityEngine;
using System;

[Serializable]
public class dmgtexture {
	
	public GameObject thisObject;
	public Texture2D baseTexture;
	public Texture2D dmg1;
	public Texture2D dmg2;
	
		public dmgtexture(GameObject myObject, Texture2D texture1, Texture2D texture2, Texture2D texture3) {
			thisObject = myObject;
			baseTexture = texture1;
			dmg1 = texture2;
			dmg2 = texture3;
		}
}
