// Stand-in for the Unity engine: time, input, application, saved preferences, resources and the log.
// Input, the screen and the platform are set by the host (Host.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public static class Time {
		public static float time, deltaTime;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		internal static float levelLoadTime;
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public enum KeyCode { Space, Escape }

	public static class Input {
		internal static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static bool[] mouse = new bool[3];
		internal static List<Touch> touches = new List<Touch>();
		internal static string[] joysticks = new string[0];
		public static Vector3 mousePosition;

		static string Name(KeyCode key) { return key.ToString().ToLowerInvariant(); }
		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(Name(key)); }
		public static bool GetKeyUp(string name) { return up.Contains(name); }
		/// <summary>
		/// An undefined button name gives false here, unlike Unity, which throws an
		/// ArgumentException.
		/// </summary>
		public static bool GetButton(string name) { return held.Contains(name); }
		public static bool GetButtonDown(string name) { return down.Contains(name); }
		public static bool GetButtonUp(string name) { return up.Contains(name); }
		/// <summary>
		/// An axis never set gives 0 here; Unity throws an ArgumentException for an axis it does
		/// not define.
		/// </summary>
		public static float GetAxis(string name) {
			float v;
			return axes.TryGetValue(name, out v) ? v : 0f;
		}
		public static bool GetMouseButton(int button) { return mouse[button]; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static string[] GetJoystickNames() { return (string[])joysticks.Clone(); }
		internal static void EndFrame() {
			down.Clear();
			up.Clear();
		}
	}

	public enum RuntimePlatform { WindowsPlayer, LinuxPlayer, OSXPlayer, Android, IPhonePlayer, WP8Player }

	public static class Application {
		public static bool runInBackground;
		internal static bool quitRequested;
		internal static RuntimePlatform platformNow = RuntimePlatform.LinuxPlayer;
		public static RuntimePlatform platform { get { return platformNow; } }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		// Unity writes the preferences when the application quits.
		public static void Quit() { quitRequested = true; PlayerPrefs.Save(); }
	}

	public static class Debug {
		internal static List<string> messages = new List<string>();
		internal static List<Exception> errors = new List<Exception>();
		public static void Log(object message) { messages.Add(message == null ? "Null" : message.ToString()); }
	}

	// Saved in a file, so that a later run reads them back.
	public static class PlayerPrefs {
		static Dictionary<string, string> values;
		internal static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Starswarm", "PlayerPrefs.txt");

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (File.Exists(path)) {
						foreach (string line in File.ReadAllLines(path)) {
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
					}
				}
				return values;
			}
		}
		internal static void Reload() { values = null; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		/// <summary>
		/// Parses and truncates whatever text is stored, so a value set by SetFloat(2.7f) reads
		/// back as 2, where Unity gives 0 for a float key.
		/// </summary>
		public static int GetInt(string key) {
			string v;
			return Values.TryGetValue(key, out v) ? (int)float.Parse(v, CultureInfo.InvariantCulture) : 0;
		}
		public static float GetFloat(string key) {
			string v;
			return Values.TryGetValue(key, out v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0f;
		}
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void Save() {
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Values) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(path, lines);
		}
	}

	// Text from the project's Assets/Resources folder, prefabs the host registered, blank art.
	public static class Resources {
		internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance) {
			Object found;
			if (prefabs.TryGetValue(path, out found) && systemTypeInstance.IsInstanceOfType(found)) return found;
			if (loaded.TryGetValue(path, out found) && systemTypeInstance.IsInstanceOfType(found)) return found;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file)) {
				found = new TextAsset(File.ReadAllText(file));
			} else if (systemTypeInstance == typeof(Texture2D) || systemTypeInstance == typeof(Texture)) {
				found = new Texture2D();
			} else {
				return null;
			}
			found.name = Path.GetFileName(path);
			loaded[path] = found;
			return found;
		}
		/// <summary>
		/// Does nothing and returns no AsyncOperation, unlike Unity, which frees unreferenced
		/// assets.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}
}
