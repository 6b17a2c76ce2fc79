// The host's shared pieces: objects, widgets and buttons as a scene holds them, and the layers.
using System;
using UnityEngine;

namespace StarswarmExample {

	/// <summary>
	/// Static helpers that the scene builders call to make objects, attach and set up components
	/// and wire NGUI widgets; each returns what it made, so calls nest, as in
	/// Add&lt;UILabel&gt;(Obj(...)).
	/// </summary>
	public static class Build {
		// The project's layers, as its scripts name them.
		public const int UI = 5, Ships = 8, Player = 9, FriendlyShots = 10, EnemyShots = 11, FriendlyHitbox = 12, Perimeter = 13,
			EnemyHitbox = 14, WarpPoints = 15, Warping = 16, Area = 17, EnemySense = 20, FriendlySense = 21;

		// The layer collision matrix: which layers' triggers meet.
		public static void Layers() {
			// Each row is a layer followed by the layers its triggers still meet; 0 is the default
			// layer, and the lone UI row meets nothing.
			int[][] meets = {
				new[] { Perimeter, Player }, new[] { WarpPoints, Warping },
				new[] { FriendlyShots, EnemyHitbox, 0 }, new[] { EnemyShots, FriendlyHitbox, Player, 0 }, new[] { Area, EnemyHitbox },
				new[] { FriendlyHitbox, EnemyShots }, new[] { EnemyHitbox, FriendlyShots, Area },
				new[] { EnemySense, Ships, Player, 0 }, new[] { FriendlySense, Ships, Player, 0 }, new[] { UI }
			};
			// For each row, every layer from 0 to 31 not listed after the row's first entry is
			// ignored against that first layer. IndexOf starts at 1, so the first entry never
			// matches itself, and a layer is ignored against itself unless it is listed again. For
			// {Perimeter, Player}, other 9 is found and kept, while 13 and every other layer are
			// ignored.
			foreach (int[] m in meets) {
				for (int other = 0; other < 32; other++) {
					if (Array.IndexOf(m, other, 1) < 0) Host.IgnoreLayerCollision(m[0], other);
				}
			}
		}

		/// <summary>
		/// With a parent, the object moves to the parent's origin; without one, it stays where it
		/// was made. A null tag leaves the default tag, and layer 0 is the default layer.
		/// </summary>
		public static GameObject Obj(string name, Transform parent = null, string tag = null, int layer = 0) {
			GameObject go = new GameObject(name);
			if (parent != null) {
				go.transform.parent = parent;
				go.transform.localPosition = Vector3.zero;
			}
			if (tag != null) go.tag = tag;
			go.layer = layer;
			return go;
		}
		/// <summary>
		/// With a null parent the local position is the world position, as for the UI Root at 0,
		/// 10000, 0.
		/// </summary>
		public static GameObject Obj(string name, Transform parent, Vector3 localPosition) {
			GameObject go = Obj(name, parent);
			go.transform.localPosition = localPosition;
			return go;
		}
		/// <summary>
		/// init runs right after the component is added and before it is returned.
		/// </summary>
		public static T Add<T>(GameObject go, Action<T> init = null) where T : Component {
			T c = go.AddComponent<T>();
			if (init != null) init(c);
			return c;
		}
		public static GameObject Off(GameObject go) {
			go.SetActive(false);
			return go;
		}

		public static UILabel Label(Transform parent, string name, string text = "") {
			UILabel l = Add<UILabel>(Obj(name, parent, null, UI));
			l.text = text;
			return l;
		}
		public static UISprite Sprite(Transform parent, string name, string sprite = "") {
			UISprite s = Add<UISprite>(Obj(name, parent, null, UI));
			s.spriteName = sprite;
			return s;
		}
		// A button as NGUI builds one: a sprite, a collider for clicks, a label, and its script.
		public static GameObject Button(Transform parent, string name, string tag = null) {
			GameObject go = Obj(name, parent, tag, UI);
			Add<UISprite>(go);
			Add<BoxCollider>(go);
			// UIButton.isEnabled reads the collider added above, so a button without one reports
			// itself disabled and its clicks run nothing.
			Add<UIButton>(go);
			Label(go.transform, "Label", name);
			return go;
		}
		public static T Button<T>(Transform parent, string name, Action<T> init = null, string tag = null) where T : MonoBehaviour {
			return Add(Button(parent, name, tag), init);
		}
		public static UIButton OnClick(GameObject button, MonoBehaviour target, string method) {
			UIButton b = button.GetComponent<UIButton>();
			b.onClick.Add(new EventDelegate(target, method));
			return b;
		}
		public static UISlider Slider(Transform parent, string name, MonoBehaviour target = null, string method = null) {
			GameObject go = Obj(name, parent, null, UI);
			UISlider s = Add<UISlider>(go);
			s.foregroundWidget = Sprite(go.transform, "Foreground");
			Add<BoxCollider>(go);
			if (target != null) s.onChange.Add(new EventDelegate(target, method));
			return s;
		}
		public static Camera Camera(string name, Transform parent, string tag = null, bool orthographic = false) {
			Camera c = Add<Camera>(Obj(name, parent, tag));
			c.orthographic = orthographic;
			c.orthographicSize = 1f;
			return c;
		}
		/// <summary>
		/// size means the box's edge, the sphere's radius, or a CharacterController's radius with
		/// twice that as its height: size 10 gives a 10 by 10 by 10 box. Other collider types get
		/// only isTrigger.
		/// </summary>
		public static T Collider<T>(GameObject go, bool trigger, float size) where T : Collider {
			T c = Add<T>(go);
			c.isTrigger = trigger;
			BoxCollider box = c as BoxCollider;
			if (box != null) box.size = new Vector3(size, size, size);
			SphereCollider sphere = c as SphereCollider;
			if (sphere != null) sphere.radius = size;
			CharacterController cc = c as CharacterController;
			if (cc != null) {
				cc.radius = size;
				cc.height = size * 2f;
			}
			return c;
		}
		public static Renderer Renderer(GameObject go, bool enabled = true) {
			Renderer r = Add<Renderer>(go);
			r.enabled = enabled;
			return r;
		}

		// A scene's own ambient light, which its load restores and brightness then adjusts.
		public static void Brightness() {
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
			Add<brightness>(Obj("brightness"));
		}

		// The settings object that global_maker makes once and keeps across scenes.
		public static GameObject GlobalSettings() {
			return Host.Prefab(null, () => {
				GameObject go = Obj("globalsettings", null, "globalsettings");
				Add<globalvariables>(go, g => {
					g.shipSkins = new int[6];
					g.unlockedShips = new bool[] { true, true, true, true, true, true };
				});
				return go;
			});
		}
		public static void GlobalMaker() {
			Add<global_maker>(Obj("global_maker"), m => m.prefab = GlobalSettings());
		}
	}
}
