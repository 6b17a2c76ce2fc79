// The host's setup: the project's layers, its prefabs, and the scene that each level name builds.
using UnityEngine;

namespace StarswarmExample {

	public static class Game {
		public static readonly string[] MissionLevels = { "tut00", "test01", "test02", "test03", "test04", "surv00", "qe00", "fe00", "survival" };

		// A fresh engine with the game's prefabs and scenes; the menu is the first scene.
		public static void Start(int seed, string firstLevel = "start") {
			Host.Reset(seed);
			Build.Layers();
			Prefabs.Register();
			OtherPrefabs.Register();
			Host.SceneBuilder = BuildScene;
			Host.LoadLevel(firstLevel);
		}

		public static void BuildScene(string level) {
			if (level == "start") {
				MenuScene.Build();
			} else if (level == "post_mission") {
				PostMissionScene.Build();
			} else if (level == "viewer") {
				ViewerScene.Build();
			} else if (level == "office") {
				OfficeScene.Build();
			} else if (System.Array.IndexOf(MissionLevels, level) >= 0) {
				MissionScene.Build(level);
			}
		}
	}
}
