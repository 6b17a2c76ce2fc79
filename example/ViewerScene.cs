// The "viewer" scene: the ship on its turntable with the orbiting camera, the ship's name, text and
// diagram, the info and diagram tabs, next/previous/close buttons and the loading panel.
using UnityEngine;
using static StarswarmExample.Build;

namespace StarswarmExample {

	/// <summary>
	/// Builds the viewer around shipswap, which gets the ship target, the labels, the tabs and one
	/// entry per player ship; camscript holds the rig's camera.
	/// </summary>
	public static class ViewerScene {
		// The closest zoom for each viewer ship, by its size.
		static readonly float[] Zooms = { 0.4f, 0.5f, 0.8f, 0.4f, 0.4f, 0.6f };

		public static void Build() {
			GameObject target = Obj("ShipTarget", null, "Player");
			GameObject rig = Obj("CamRig");
			Camera cam = Camera("ViewerCamera", rig.transform, "MainCamera");
			// The camera sits 10 units behind the rig's centre on its local z axis.
			cam.transform.localPosition = new Vector3(0, 0, -10f);
			Add<camscript>(rig, c => c.thiscam = cam);

			Transform root = Obj("UI Root", null, new Vector3(0, 10000, 0)).transform;
			Camera("guiCam", root, null, true);
			GameObject info = Obj("infoPanel", root);
			Add<UISprite>(info, w => w.width = 400);
			Add<TweenPosition>(info);
			Add<panelcontrol>(info);
			GameObject scroll = Obj("infoScroll", info.transform);
			GameObject diagrams = Obj("diagrams", root);
			shipswap s = Add<shipswap>(Obj("SwapControl", root), x => {
				x.shiptext = Resources.Load<TextAsset>("textFiles/help_ships");
				x.shipTarget = target.transform;
				x.shipName = Label(root, "shipName");
				x.shipInfo = Label(scroll.transform, "shipInfo");
				x.infoPanel = Add<UIScrollView>(scroll);
				x.loading = Obj("loading", root);
				// tabItems and tabs share indices: 0 is the info panel and 1 the diagrams.
				x.tabItems = new[] { info, diagrams };
				// One entry per player ship. Index i takes its label, file and zoom, plus a
				// diagram sprite named after the file, such as "diagram_ship_0_frigate".
				x.viewerShips = new viewerEntry[Catalog.PlayerShips.Length];
				for (int i = 0; i < x.viewerShips.Length; i++) {
					x.viewerShips[i] = new viewerEntry {
						shipName = Catalog.ShipLabels[i], shipFile = Catalog.PlayerShips[i], shipZoom = Zooms[i],
						shipDiagram = Sprite(diagrams.transform, "diagram_" + i, "diagram_" + Catalog.PlayerShips[i]).gameObject
					};
				}
			});
			string[] tabs = { "tab_info", "tab_diagram" };
			s.tabs = new UIButton[tabs.Length];
			for (int i = 0; i < tabs.Length; i++) {
				int index = i;
				// Each tab carries its index in myIndex and has a backing sprite as a child.
				GameObject tab = Button<btn_tabswap>(root, tabs[i], b => b.myIndex = index).gameObject;
				Add<tab_backing>(tab, b => b.backing = Sprite(tab.transform, "backing").gameObject);
				s.tabs[i] = tab.GetComponent<UIButton>();
			}
			// These buttons call shipswap's methods by name when clicked.
			OnClick(Button(root, "btn_next"), s, "nextShip");
			OnClick(Button(root, "btn_prev"), s, "prevShip");
			OnClick(Button(root, "btn_close"), s, "closeViewer");
		}
	}
}
