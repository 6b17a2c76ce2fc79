// Stand-in for the Unity engine: the player loop. It keeps the scene's objects, calls the scripts'
// messages in Unity's order, runs Invoke and coroutines on game time, clones prefabs and loads levels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int resumeFrame;
	}

	static class Engine {
		internal class Invocation {
			internal MonoBehaviour owner;
			internal string method;
			internal float next, rate;
		}

		internal static readonly object NoArg = new object();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Collider> colliders = new List<Collider>();
		internal static List<Camera> cameras = new List<Camera>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool building, buildingAsset;
		internal static string pendingLevel;
		internal static int frame;
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static IEnumerable<GameObject> Live() {
			foreach (GameObject go in objects.ToArray()) {
				if (!go.asset && go.activeInHierarchy) yield return go;
			}
		}

		internal static void Register(Component c) {
			if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
			if (c is Collider) colliders.Add((Collider)c);
			if (c is Camera) cameras.Add((Camera)c);
		}

		// Scripts' messages, found by name at any visibility on the most derived class that declares them.
		static MethodInfo Find(Type type, string name, int args) {
			(Type, string, int) key = (type, name, args);
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (mi.Name == name && mi.GetParameters().Length == args) { m = mi; break; }
				}
			}
			methods[key] = m;
			return m;
		}
		internal static bool Call(MonoBehaviour mb, string name) {
			MethodInfo m = Find(mb.GetType(), name, 0);
			if (m == null) return false;
			Invoke(m, mb, null);
			return true;
		}
		// As in Unity, an exception in a script is logged and the frame goes on.
		static void Invoke(MethodInfo m, object target, object[] args) {
			try {
				m.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Debug.errors.Add(e.InnerException);
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + m.DeclaringType.Name + "." + m.Name);
			}
		}
		internal static void Send(GameObject go, string name, object arg) {
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				// A message that no script on the object defines is dropped silently, whereas
				// Unity's SendMessage defaults to requiring a receiver and logs an error in that
				// case.
				MethodInfo m = arg == NoArg ? Find(mb.GetType(), name, 0) : Find(mb.GetType(), name, 1) ?? Find(mb.GetType(), name, 0);
				if (m != null) Invoke(m, mb, m.GetParameters().Length == 1 ? new object[] { arg == NoArg ? null : arg } : null);
			}
		}

		// Awake when first active, OnEnable/OnDisable as the script goes live or not.
		internal static void Sync(MonoBehaviour mb) {
			if ((object)mb == null || mb.destroyed || building || mb.go.asset) return;
			bool active = mb.go.activeInHierarchy;
			if (active && !mb.awoken) {
				mb.awoken = true;
				Call(mb, "Awake");
				active = mb.go.activeInHierarchy && !mb.destroyed;
			}
			bool live = active && mb.enabled && mb.awoken;
			if (live && !mb.live) {
				mb.live = true;
				Call(mb, "OnEnable");
			} else if (!live && mb.live) {
				mb.live = false;
				Call(mb, "OnDisable");
			}
			if (!active) coroutines.RemoveAll(c => c.owner == mb);
		}
		internal static void Refresh(GameObject go) {
			foreach (Component c in go.components.ToArray()) Sync(c as MonoBehaviour);
			foreach (Transform child in go.transform.children.ToArray()) Refresh(child.go);
		}

		// Serialized defaults: arrays and lists empty, strings "", [Serializable] classes created.
		static bool Serialized(FieldInfo f) {
			return !f.IsStatic && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsLiteral && !f.IsInitOnly
				&& (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
		}
		static IEnumerable<FieldInfo> Fields(Type type) {
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (Serialized(f)) yield return f;
				}
			}
		}
		static bool SerializableClass(Type t) {
			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t) && t != typeof(string)
				&& !typeof(Delegate).IsAssignableFrom(t) && !t.IsArray && !t.IsGenericType;
		}
		internal static void Defaults(object obj, int depth) {
			foreach (FieldInfo f in Fields(obj.GetType())) {
				Type t = f.FieldType;
				if (f.GetValue(obj) != null) continue;
				if (t.IsArray) {
					f.SetValue(obj, Array.CreateInstance(t.GetElementType(), 0));
				} else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
					f.SetValue(obj, Activator.CreateInstance(t));
				} else if (t == typeof(string)) {
					f.SetValue(obj, "");
				} else if (SerializableClass(t) && depth < 7) {
					object value = New(t);
					Defaults(value, depth + 1);
					f.SetValue(obj, value);
				}
			}
		}
		static object New(Type t) {
			return t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : RuntimeHelpers.GetUninitializedObject(t);
		}

		// Instantiate: clones the hierarchy, its components and their serialized fields; references into
		// the cloned hierarchy point at the clones.
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation) {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Component comp = original as Component;
			GameObject source = comp != null ? comp.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject clone = CloneTree(source.transform, null, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map, 0);
			}
			building = wasBuilding;
			clone.name = source.name + "(Clone)";
			clone.transform.localPosition = position ?? source.transform.position;
			clone.transform.localRotation = rotation ?? source.transform.rotation;
			Refresh(clone);
			return comp != null ? map[comp] : clone;
		}
		static GameObject CloneTree(Transform src, Transform parent, Dictionary<Object, Object> map) {
			GameObject go = new GameObject(src.go.name);
			go.tag = src.go.tag;
			go.layer = src.go.layer;
			go.active = src.go.active;
			map[src.go] = go;
			map[src] = go.transform;
			go.transform.localPosition = src.localPosition;
			go.transform.localRotation = src.localRotation;
			go.transform.localScale = src.localScale;
			if (parent != null) {
				go.transform.parentT = parent;
				parent.children.Add(go.transform);
			}
			foreach (Component c in src.go.components) {
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				go.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.children) CloneTree(child, go.transform, map);
			return go;
		}
		static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth) {
			foreach (FieldInfo f in Fields(from.GetType())) {
				f.SetValue(to, Copy(f.GetValue(from), map, depth));
			}
		}
		static object Copy(object value, Dictionary<Object, Object> map, int depth) {
			if (value == null) return null;
			Object o = value as Object;
			if (o != null) {
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type t = value.GetType();
			if (t.IsArray) {
				Array src = (Array)value;
				Array dst = Array.CreateInstance(t.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++) dst.SetValue(Copy(src.GetValue(i), map, depth), i);
				return dst;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				IList dst = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value) dst.Add(Copy(item, map, depth));
				return dst;
			}
			if (SerializableClass(t) && depth < 7) {
				object dst = New(t);
				CopyFields(value, dst, map, depth + 1);
				return dst;
			}
			// Any other value is returned as it is. A struct is therefore copied, but an instance
			// of a class that is not [Serializable], such as a Dictionary, ends up shared by
			// original and clone. Unity does not serialize such fields, so its clone keeps the
			// instance its own initializer made.
			return value;
		}

		// Invoke and coroutines on game time.
		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate) {
			invokes.Add(new Invocation { owner = owner, method = method, next = Time.time + delay, rate = rate });
		}
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			if (Advance(c)) coroutines.Add(c);
			return c;
		}
		static bool Advance(Coroutine c) {
			if (!c.routine.MoveNext()) return false;
			// Only WaitForSeconds delays by game time. Any other yielded value, including a
			// Coroutine returned by StartCoroutine, resumes the routine on the next frame, where
			// Unity would wait for the yielded coroutine to finish.
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait != null ? Time.time + wait.seconds : 0f;
			c.resumeFrame = frame + 1;
			return true;
		}
		static void RunInvokes() {
			foreach (Invocation i in invokes.ToArray()) {
				while (invokes.Contains(i) && i.owner != null && Time.time >= i.next) {
					if (i.rate > 0) i.next += i.rate; else invokes.Remove(i);
					Call(i.owner, i.method);
				}
				if (i.owner == null) invokes.Remove(i);
			}
		}
		static void RunCoroutines() {
			foreach (Coroutine c in coroutines.ToArray()) {
				if (!coroutines.Contains(c) || frame < c.resumeFrame || Time.time < c.resumeAt) continue;
				bool more = false;
				try {
					more = Advance(c);
				} catch (Exception e) {
					Debug.errors.Add(e);
					Debug.Log(e.GetType().Name + ": " + e.Message + " in a coroutine of " + c.owner.GetType().Name);
				}
				if (!more) coroutines.Remove(c);
			}
		}

		// Start once before the first update, then the update messages of live scripts.
		static void RunStarts() {
			for (int n = 0; n < behaviours.Count; n++) {
				MonoBehaviour mb = behaviours[n];
				if (mb.live && !mb.started && !mb.destroyed) {
					mb.started = true;
					Call(mb, "Start");
				}
			}
		}
		static void RunUpdate(string message) {
			foreach (MonoBehaviour mb in behaviours.ToArray()) {
				if (mb.live && mb.started && !mb.destroyed) Call(mb, message);
			}
		}

		internal static void Step(float dt) {
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			fixedClock += Time.deltaTime;
			// There is no cap like Unity's Time.maximumDeltaTime: a long frame runs every fixed
			// step it covers. For example, a dt of 0.5 with a fixedDeltaTime of 0.02 runs 25
			// rounds of FixedUpdate and physics in one call.
			while (fixedClock >= Time.fixedDeltaTime - 1e-6f) {
				fixedClock -= Time.fixedDeltaTime;
				float frameDelta = Time.deltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				RunStarts();
				RunUpdate("FixedUpdate");
				Physics.Step();
				Time.deltaTime = frameDelta;
			}
			RunStarts();
			RunUpdate("Update");
			RunInvokes();
			RunCoroutines();
			RunUpdate("LateUpdate");
			EndOfFrame();
		}
		static float fixedClock;

		static void EndOfFrame() {
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray()) {
				if (d.Value > Time.time) continue;
				destroyQueue.Remove(d);
				DestroyNow(d.Key);
			}
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
			Input.EndFrame();
			frame++;
			behaviours.RemoveAll(b => b.destroyed);
			colliders.RemoveAll(c => c.destroyed);
			cameras.RemoveAll(c => c.destroyed);
			objects.RemoveAll(o => o.destroyed);
		}

		internal static void DestroyNow(Object obj) {
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				// A Transform is left in place with no message; Unity also refuses to destroy a
				// Transform, but logs an error.
				if (c is Transform) return;
				Retire(c as MonoBehaviour);
				c.destroyed = true;
				c.go.components.Remove(c);
				return;
			}
			if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
			go.transform.parentT = null;
			Kill(go);
		}
		static void Kill(GameObject go) {
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.go);
			foreach (Component c in go.components.ToArray()) Retire(c as MonoBehaviour);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
		}
		static void Retire(MonoBehaviour mb) {
			if ((object)mb == null || mb.destroyed) return;
			if (mb.live) {
				mb.live = false;
				Call(mb, "OnDisable");
			}
			if (mb.awoken) Call(mb, "OnDestroy");
			invokes.RemoveAll(i => i.owner == mb);
			coroutines.RemoveAll(c => c.owner == mb);
		}

		// A level load keeps DontDestroyOnLoad objects and asks the host to build the scene.
		internal static void LoadLevel(string level) {
			foreach (GameObject go in objects.ToArray()) {
				if (!go.asset && !go.destroyed && go.transform.parentT == null && !go.keep) DestroyNow(go);
			}
			destroyQueue.RemoveAll(d => d.Key.destroyed);
			Physics.pairs.Clear();
			Application.loadedLevelName = level;
			Time.levelLoadTime = Time.time;
			Build(() => { if (Host.SceneBuilder != null) Host.SceneBuilder(level); });
		}
		internal static void Build(Action build) {
			int first = behaviours.Count;
			building = true;
			try {
				build();
			} finally {
				building = false;
			}
			foreach (MonoBehaviour mb in behaviours.GetRange(first, behaviours.Count - first)) Sync(mb);
		}

		internal static void Clear() {
			foreach (GameObject go in objects.ToArray()) {
				if (!go.asset && go.transform.parentT == null) DestroyNow(go);
			}
			objects.Clear();
			behaviours.Clear();
			colliders.Clear();
			cameras.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			coroutines.Clear();
			Physics.pairs.Clear();
			pendingLevel = null;
			fixedClock = 0;
		}
	}
}
