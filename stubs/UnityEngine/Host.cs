// Not Unity's API: the host's part of the Unity engine stand-in. The example and the tests use it to
// step frames, feed input, register prefabs, build the scene that a level load asks for, and set the
// screen and platform. The game's scripts under src/ never call it.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Host {
		// Builds the objects of the named scene; called on every level load.
		public static Action<string> SceneBuilder;

		public static bool QuitRequested { get { return Application.quitRequested; } }
		public static IReadOnlyList<string> Log { get { return Debug.messages; } }
		public static IReadOnlyList<Exception> Errors { get { return Debug.errors; } }

		// A fresh engine: no objects, time at zero, no input, default settings.
		public static void Reset(int seed) {
			Engine.Clear();
			Resources.prefabs.Clear();
			Physics.ignored.Clear();
			Input.held.Clear();
			Input.down.Clear();
			Input.up.Clear();
			Input.axes.Clear();
			Input.touches.Clear();
			Input.joysticks = new string[0];
			Input.mouse = new bool[3];
			Input.mousePosition = Vector3.zero;
			Time.time = Time.deltaTime = Time.levelLoadTime = 0f;
			Time.timeScale = 1f;
			Application.quitRequested = false;
			Application.runInBackground = false;
			Application.platformNow = RuntimePlatform.LinuxPlayer;
			QualitySettings.level = QualitySettings.names.Length - 1;
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
			AudioListener.volume = 1f;
			Screen.width = 1280;
			Screen.height = 720;
			Screen.dpi = 96f;
			Debug.messages.Clear();
			Debug.errors.Clear();
			Random.rng = new System.Random(seed);
		}

		public static void UsePlayerPrefsFile(string path) {
			PlayerPrefs.path = path;
			PlayerPrefs.Reload();
		}
		public static void SetScreen(int width, int height, float dpi) {
			Screen.width = width;
			Screen.height = height;
			Screen.dpi = dpi;
		}
		// The project's layer collision matrix: colliders on these layers never trigger each other.
		public static void IgnoreLayerCollision(int layer1, int layer2) {
			Physics.ignored.Add(layer1 * 32 + layer2);
			Physics.ignored.Add(layer2 * 32 + layer1);
		}
		public static void SetPlatform(RuntimePlatform platform) { Application.platformNow = platform; }

		// A prefab: the objects that build creates are assets, outside the scene, until instantiated.
		public static GameObject Prefab(string path, Func<GameObject> build) {
			Engine.buildingAsset = true;
			GameObject prefab;
			try {
				prefab = build();
			} finally {
				Engine.buildingAsset = false;
			}
			if (path != null) Resources.prefabs[path] = prefab;
			return prefab;
		}

		// Loads a level at once, as Application.LoadLevel does at the end of a frame.
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }

		// One frame of dt seconds (fixed steps of Time.fixedDeltaTime inside it).
		public static void Step(float dt = 0.02f) { Engine.Step(dt); }
		public static void Run(float seconds, float dt = 0.02f) {
			for (float t = 0; t < seconds - 1e-4f; t += dt) Engine.Step(dt);
		}
		public static bool RunUntil(Func<bool> done, float maxSeconds, float dt = 0.02f) {
			for (float t = 0; t < maxSeconds; t += dt) {
				if (done()) return true;
				Engine.Step(dt);
			}
			return done();
		}

		// Keys ("escape", "space", "r") and buttons ("JoyButton1") go down for the next frame and stay held.
		public static void Press(string name) {
			Input.held.Add(name);
			Input.down.Add(name);
		}
		public static void Release(string name) {
			Input.held.Remove(name);
			Input.up.Add(name);
		}
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void SetMouse(int button, bool pressed, Vector3 position) {
			Input.mouse[button] = pressed;
			Input.mousePosition = position;
		}
		public static void SetTouches(params Touch[] touches) {
			Input.touches.Clear();
			Input.touches.AddRange(touches);
		}
		public static void SetJoysticks(params string[] names) { Input.joysticks = names; }
	}
}
