// Stand-in for the Unity engine: cameras, renderers, materials, sound and screen settings. Nothing is
// drawn or played; each keeps its state so that a run can read it back.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Shader : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture {
		internal Texture2D() { }
		/// <summary>
		/// The size is dropped; Unity's texture keeps it as width and height.
		/// </summary>
		public Texture2D(int width, int height) { }
	}
	public class GUISkin : Object { }
	public class AudioClip : Object { }

	public class TextAsset : Object {
		readonly string content;
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
	}

	public class Material : Object {
		[NonSerialized] internal Renderer owner;
		public Shader shader;
		public Color color = Color.white;
		public Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		public Material() { }
		public Material(Material source) {
			shader = source.shader;
			color = source.color;
			textures = new Dictionary<string, Texture>(source.textures);
			colors = new Dictionary<string, Color>(source.colors);
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
		}
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Texture GetTexture(string propertyName) {
			Texture t;
			return textures.TryGetValue(propertyName, out t) ? t : null;
		}
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		[SerializeField] Material shared;
		// Like Unity, a renderer's material is its own copy once it is asked for.
		public Material material {
			get {
				if (shared == null || shared.owner != this) {
					shared = shared == null ? new Material() : new Material(shared);
					shared.owner = this;
				}
				return shared;
			}
			set { shared = value; }
		}
		/// <summary>
		/// Only the transform's position is tested against each enabled camera's view here, where
		/// Unity checks the renderer's bounds, so an object whose centre is off-screen counts as
		/// invisible even if part of it would show.
		/// </summary>
		public bool isVisible {
			get {
				if (!enabled || !go.activeInHierarchy) return false;
				foreach (Camera c in Engine.cameras) {
					if (c.enabled && c.gameObject.activeInHierarchy && c.Sees(transform.position)) return true;
				}
				return false;
			}
		}
	}

	public class LineRenderer : Renderer {
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class TrailRenderer : Renderer { }

	public class ParticleSystem : Component {
		public float startSize = 1f;
		[SerializeField] bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f, farClipPlane = 1000f;
		public float depth;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main {
			get {
				foreach (Camera c in Engine.cameras) {
					if (c.enabled && !c.destroyed && !c.go.asset && c.go.activeInHierarchy && c.tag == "MainCamera") return c;
				}
				return null;
			}
		}
		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		public int pixelWidth { get { return (int)pixelRect.width; } }
		public int pixelHeight { get { return (int)pixelRect.height; } }
		float aspect { get { return pixelRect.width / pixelRect.height; } }
		float halfHeight(float z) { return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }

		public Vector3 WorldToViewportPoint(Vector3 p) {
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float z = Math.Abs(l.z) < 1e-6f ? 1e-6f : l.z, h = orthographic ? orthographicSize : halfHeight(z);
			return new Vector3(0.5f + 0.5f * l.x / (h * aspect), 0.5f + 0.5f * l.y / h, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v) {
			float h = halfHeight(v.z);
			Vector3 l = new Vector3((v.x - 0.5f) * 2f * h * aspect, (v.y - 0.5f) * 2f * h, v.z);
			return transform.position + transform.rotation * l;
		}
		public Ray ScreenPointToRay(Vector3 position) {
			Rect r = pixelRect;
			float vx = (position.x - r.x) / r.width, vy = (position.y - r.y) / r.height;
			if (orthographic) return new Ray(ViewportToWorldPoint(new Vector3(vx, vy, nearClipPlane)), transform.forward);
			return new Ray(transform.position, ViewportToWorldPoint(new Vector3(vx, vy, 1f)) - transform.position);
		}
		internal bool Sees(Vector3 p) {
			Vector3 v = WorldToViewportPoint(p);
			return v.z > nearClipPlane && v.z < farClipPlane && v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		[SerializeField] bool playing;
		[NonSerialized] public AudioClip lastOneShot;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		/// <summary>
		/// Only the last clip is kept and volumeScale is ignored; Unity plays the clip with its
		/// volume scaled by it.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public static class Screen {
		public static int width = 1280, height = 720;
		public static float dpi = 96f;
	}

	public static class RenderSettings {
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
	}

	public static class QualitySettings {
		static readonly string[] levels = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		internal static int level = levels.Length - 1;
		public static string[] names { get { return (string[])levels.Clone(); } }
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Mathf.Clamp(index, 0, levels.Length - 1); }
	}
}
