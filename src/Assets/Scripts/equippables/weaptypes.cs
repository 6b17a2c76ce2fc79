using UnityEngine;

/* weaptypes
 * the kinds of secondary weapon, matched against weapcontrol.weapontype
 */
public enum weaptypes {
	missile = 1,
	turret = 2,
	pbeam = 3,
	beam = 4
}
