// The "office" scene: the turning view with its reticle and touch stick, the objects that outline
// under the reticle, and the ships that fly past the window from their spawners to their ends.
using UnityEngine;
using static StarswarmExample.Build;

namespace StarswarmExample {

	/// <summary>
	/// Builds the office: a camera rig driven by OfficeCam with a reticle and touch stick, two
	/// interactable objects, and a spawner with an end trigger for each flyer.
	/// </summary>
	public static class OfficeScene {
		public static readonly string[] Flyers = { "flyby_frigate", "flyby_cruiser" };

		public static void Build() {
			GameObject view = Obj("OfficeView_Controls", null, new Vector3(0, 1.5f, 0));
			GameObject pitch = Obj("pitch", view.transform, Vector3.zero);
			Camera("OfficeCamera", pitch.transform, "MainCamera").transform.localPosition = Vector3.zero;
			GameObject reticle = new GameObject("reticle", typeof(RectTransform));
			Add<UnityEngine.UI.Image>(reticle);
			// Screen centre in pixels, halved by integer division: a 1920 by 1080 screen puts the
			// reticle at 960, 540.
			reticle.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			oStick stick = Add<oStick>(Obj("joystick"), s => {
				s.joyback = Add<UnityEngine.UI.Image>(new GameObject("joyback", typeof(RectTransform)));
				s.joypad = Add<UnityEngine.UI.Image>(new GameObject("joypad", typeof(RectTransform)));
			});
			Add<OfficeCam>(view, c => {
				c.myCam = view.transform;
				c.myCamVert = pitch.transform;
				c.speed = 40f;
				c.joystick = stick;
				c.reticle = reticle;
				// A mask of layer 0 alone, the default layer that Obj gives the interactables.
				c.objLayer = 1 << 0;
				c.activeColor = Color.yellow;
				c.outLineShader = new Shader { name = "Outlined" };
			});
			Interactable("terminal", new Vector3(0, 1.5f, 4f), "Mission terminal");
			Interactable("ship_model", new Vector3(2.5f, 1.5f, 5f), "Ship viewer");
			for (int i = 0; i < Flyers.Length; i++) {
				// side mirrors the two routes. Flyer 0 starts at x -150 facing y 90 and ends at
				// +150, at z 200. Flyer 1 runs from +150 to -150 at z 300, facing y -90.
				float side = i == 0 ? 1f : -1f, z = 200f + i * 100f;
				spawner sp = Add<spawner>(Obj("spawner_" + Flyers[i], null, new Vector3(-150f * side, 20f, z)), s => { s.spawning = true; s.spawnShip = Flyers[i]; });
				sp.transform.rotation = Quaternion.Euler(0, 90f * side, 0);
				GameObject end = Obj("spawnEnd_" + Flyers[i], null, new Vector3(150f * side, 20f, z));
				Collider<BoxCollider>(end, true, 10f);
				Add<spawnEnd>(end, e => e.mySpawner = sp);
			}
		}

		static void Interactable(string name, Vector3 position, string text) {
			GameObject go = Obj(name, null, position);
			Renderer r = Renderer(go);
			Collider<BoxCollider>(go, false, 1f);
			// Each interactable gets a renderer, a solid one-unit box, its material, a Diffuse
			// shader and its text.
			Add<office_interactable>(go, o => { o.myMat = r.material; o.originalShader = new Shader { name = "Diffuse" }; o.myText = text; });
		}
	}
}
