// The "post_mission" scene: the score, time and result, the mission notes, the medal, and the buttons
// back to the menu or to the same mission again.
using UnityEngine;
using static StarswarmExample.Build;

namespace StarswarmExample {

	/// <summary>
	/// Builds the results screen around GUI_after_mission, whose labels sit under the score panel.
	/// </summary>
	public static class PostMissionScene {
		public static void Build() {
			GlobalMaker();
			Transform root = Obj("UI Root", null, new Vector3(0, 10000, 0)).transform;
			// An orthographic GUI camera under the root, as the other NGUI scenes have.
			Camera("guiCam", root, null, true);
			GameObject panel = Obj("scorepanel", root);
			GUI_after_mission g = Add<GUI_after_mission>(Obj("GUI_after_mission", root), x => {
				// The panel is switched off before its labels are added under it.
				x.scorepanel = Off(panel);
				x.medal_model = Obj("medal", root);
				x.label_time = Label(panel.transform, "label_time");
				x.label_score = Label(panel.transform, "label_score");
				x.label_SubScoreA = Label(panel.transform, "label_SubScoreA");
				x.label_SubScoreB = Label(panel.transform, "label_SubScoreB");
				x.label_SubScoreC = Label(panel.transform, "label_SubScoreC");
				x.label_success = Label(panel.transform, "label_success");
				x.label_missionNotes = Label(panel.transform, "label_missionNotes");
				// multip and types are parallel arrays, nine entries each, in the order of
				// Catalog.Enemies: index 3, Battlecruiser, pairs with 400.
				x.multip = new[] { 100, 175, 200, 400, 600, 125, 50, 75, 150 };
				x.types = new[] { "Frigate", "Destroyer", "Cruiser", "Battlecruiser", "Dreadnaught", "Freighter", "Container", "Defense Platform", "Gun Platform" };
			});
			// The restart and menu buttons share btn_end, told apart by restart.
			Button<btn_end>(panel.transform, "btn_restart", b => { b.control = g; b.restart = true; });
			Button<btn_end>(panel.transform, "btn_menu", b => b.control = g);
			Add<scoreClear>(Obj("scoreClear"));
		}
	}
}
