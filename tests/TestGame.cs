// Test helpers: a fresh engine and scene for each test, with its own saved preferences, and clicks
// and lookups as a player's touch would reach the game's objects.
using System.IO;
using UnityEngine;
using StarswarmExample;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestGame {
	// Starts the game at a level, as the example does, with the game's static state as a new run has it.
	public static void Start(string level, int seed = 1, bool keepPrefs = false) {
		// The file name carries the process id, so separate test processes never share
		// preferences; deleting it gives each test an empty store unless keepPrefs asks to carry
		// it over.
		string prefs = Path.Combine(Path.GetTempPath(), "starswarm-test-prefs-" + System.Environment.ProcessId + ".txt");
		if (!keepPrefs && File.Exists(prefs)) File.Delete(prefs);
		Host.UsePlayerPrefsFile(prefs);
		targeter.target = null;
		globalvariables.shiptype = 0;
		globalvariables.weapString = "w01";
		globalvariables.equipString = "e01";
		globalvariables.lastmission = null;
		globalvariables.mission_notes = string.Empty;
		globalvariables.mission_killcount = 0;
		globalvariables.enc_iscustom = globalvariables.enc_iscloned = globalvariables.enc_ishard = false;
		globalvariables.fenc_iscustom = globalvariables.fenc_iscloned = globalvariables.fenc_ishard = false;
		globalvariables.enc_numwaves = globalvariables.fenc_numwaves = globalvariables.enc_background = 0;
		globalvariables.squadmate1 = globalvariables.squadmate2 = 0;
		padtest.padConnected = false;
		UICamera.selectedObject = null;
		Game.Start(seed, level);
		Host.Step();
	}

	public static GameObject Find(string path) {
		string[] parts = path.Split(new[] { '/' }, 2);
		GameObject go = GameObject.Find(parts[0]);
		// Only the first slash splits: the root is looked up by name, the rest as a child path
		// under it. A missing root returns null.
		return go == null || parts.Length == 1 ? go : go.transform.FindChild(parts[1]).gameObject;
	}
	public static T Get<T>(string path) { return Find(path).GetComponent<T>(); }
	public static string Text(string path) { return Get<UILabel>(path).text; }

	// A touch on the object: true when NGUI would deliver it (active, collider on).
	public static bool Click(string path) {
		bool delivered = HostInput.Click(Find(path));
		Host.Step();
		return delivered;
	}
	public static void Key(string name) {
		// Press and release fall on separate steps, so the key reads as held for one step.
		Host.Press(name);
		Host.Step();
		Host.Release(name);
		Host.Step();
	}
}
