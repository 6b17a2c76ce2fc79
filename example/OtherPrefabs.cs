// The prefabs that background_control, the ship viewer and the office load by path: the locations'
// backgrounds and setups, the viewer's ship models and the office's fly-by ships. Art is a blank placeholder.
using UnityEngine;
using static StarswarmExample.Build;

namespace StarswarmExample {

	public static class OtherPrefabs {
		public static void Register() {
			foreach (string name in MissionScene.Backgrounds) {
				Host.Prefab("backgrounds/" + name, () => {
					GameObject go = Obj(name);
					Renderer(go);
					return go;
				});
				Host.Prefab("backgrounds/setups/" + name + "_setup", () => Obj(name + "_setup"));
			}
			foreach (string file in Catalog.PlayerShips) {
				Host.Prefab("viewer_ships/" + file, () => {
					GameObject go = Obj(file);
					Renderer(go);
					return go;
				});
			}
			foreach (string flyer in OfficeScene.Flyers) {
				Host.Prefab("office/" + flyer, () => {
					GameObject go = Obj(flyer);
					Renderer(go);
					Add<flybySpawn>(go, f => f.speed = 30f);
					Collider<BoxCollider>(Obj("hull", go.transform), false, 2f);
					return go;
				});
			}
		}
	}
}
