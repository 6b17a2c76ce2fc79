/*
 * Serializable description of one weapon or piece of equipment. name is matched against ship slot
 * lists and stored in globalvariables, while equipName is the text shown in labels.
 */
using System;

[Serializable]
public class equipEntry{
	public string name;	
	public string equipName;	
	public string helpString;
	public string spriteName;
}
