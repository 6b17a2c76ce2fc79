// Not NGUI's API: the host's part of the NGUI replacement. A touch or click reaches an object only
// while it is active and its collider is on, as NGUI's own raycast would.
using UnityEngine;

public static class HostInput {
	static bool Hit(GameObject go) {
		Collider c = go.GetComponent<Collider>();
		return go.activeInHierarchy && c != null && c.enabled;
	}
	public static bool Press(GameObject go, bool pressed) {
		if (!Hit(go)) return false;
		go.SendMessage("OnPress", pressed);
		return true;
	}
	public static bool Click(GameObject go) {
		if (!Hit(go)) return false;
		go.SendMessage("OnPress", true);
		go.SendMessage("OnPress", false);
		go.SendMessage("OnClick");
		return true;
	}
}
