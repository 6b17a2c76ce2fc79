// The start: plays the game as a user would, from the menu through the tutorial mission to the
// post-mission score, and prints what the game's labels and state show at each step.
using System;
using UnityEngine;

namespace StarswarmExample {

	public static class Program {
		public static int Main(string[] args) {
			Host.UsePlayerPrefsFile(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "starswarm-example-prefs.txt"));
			Game.Start(7);
			Host.Step();
			Show("Menu", "currmissionname", "shiptype", "weaptext", "equiptext", "pshipInfoLabel");

			Click("btn_NextShip");
			Click("btn_nextweap");
			Click("btn_nextequipt");
			Show("Ship, weapon and equipment chosen", "shiptype", "weaptext", "equiptext", "pshipInfoLabel");
			Click("btn_HelpWeap");
			Show("Weapon help", "HelpText");
			Click("btn_helpClose");

			Click("btn_mission_tut00");
			Show("Mission chosen", "currmissionname", "currmissiontext", "btn_panel3/Label");
			Click("btn_missionstart");
			Host.Step();
			Console.WriteLine("Level loaded: " + Application.loadedLevelName);
			Host.Run(1f);
			Show("Mission", "objectives", "label_health", "message");

			// The targets sit ahead: cycle to the nearest with 'r' and hold fire with space.
			Host.Press("space");
			// Each pass runs 0.5 s (about 25 frames of 0.02 s), so 400 passes cap the fight near
			// 200 s; the loop stops early once the level is no longer tut00.
			for (int i = 0; i < 400 && Application.loadedLevelName == "tut00"; i++) {
				if (targeter.target == null && GameObject.FindWithTag("enemy") != null) {
					Host.Press("r");
					Host.Step();
					Host.Release("r");
					Console.WriteLine("Target: " + targeter.target.name + " at " + targeter.distance.ToString("0.0"));
				}
				// A destroyed target is reported only when one was held before the half second and
				// is null after it.
				bool aiming = targeter.target != null;
				Host.Run(0.5f);
				if (aiming && targeter.target == null) Show("Target destroyed", "objectives", "message");
			}
			Host.Release("space");
			// Polls the level name before each frame for up to 10 s; the result is dropped because
			// the return code checks the level name again.
			Host.RunUntil(() => Application.loadedLevelName == "post_mission", 10f);
			Host.Run(5f);
			Show("Post-mission", "label_success", "label_score", "label_time", "label_SubScoreA", "label_SubScoreB", "label_SubScoreC", "label_missionNotes");
			return Application.loadedLevelName == "post_mission" ? 0 : 1;
		}

		static void Click(string name) {
			GameObject go = Find(name);
			// HostInput.Click sends nothing and returns false when the object is inactive or its
			// collider is off; a frame is stepped either way.
			Console.WriteLine("> click " + name + (HostInput.Click(go) ? "" : " (not clickable)"));
			Host.Step();
		}

		/// <summary>
		/// Splits at the first slash only: "btn_panel3/Label" finds btn_panel3 by name, then its
		/// child Label; gives null if either is missing.
		/// </summary>
		static GameObject Find(string path) {
			string[] parts = path.Split(new[] { '/' }, 2);
			GameObject go = GameObject.Find(parts[0]);
			if (go == null || parts.Length == 1) return go;
			Transform child = go.transform.FindChild(parts[1]);
			return child == null ? null : child.gameObject;
		}

		/// <summary>
		/// A missing object, or one without a UILabel, prints "(hidden)"; newlines in label text
		/// print as " | ".
		/// </summary>
		static void Show(string title, params string[] labels) {
			Console.WriteLine("== " + title);
			foreach (string name in labels) {
				GameObject go = Find(name);
				UILabel label = go == null ? null : go.GetComponent<UILabel>();
				Console.WriteLine("  " + name + ": " + (label == null ? "(hidden)" : label.text.Replace("\n", " | ")));
			}
		}
	}
}
