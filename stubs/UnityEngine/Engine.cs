// A stand-in for the Unity engine's loop, scenes, input, physics, saved prefs and platform, headless.
// Engine is the host's side: it registers the scenes' builders, loads them, sets the pointer and runs frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static List<Component> awaiting;
		internal static string pending;

		public static string scene { get; private set; }

		public static void AddScene(string name, Action build) { scenes[name] = build; }

		// Destroys every object of the current scene and builds the named one; then Awake for its components in the order they were made.
		public static void LoadScene(string name) {
			foreach (GameObject g in objects.ToArray()) Object.DestroyImmediate(g);
			scene = name;
			awaiting = new List<Component>();
			scenes[name]();
			List<Component> built = awaiting;
			awaiting = null;
			foreach (Component c in built) {
				if (c) Send(c, "Awake");
			}
		}

		// Takes a built object and its children out of the scene, as a prefab is: it gets no messages and no hits, and Instantiate copies it.
		public static void MakeAsset(GameObject g) {
			objects.Remove(g);
			foreach (Component c in g.components) {
				components.Remove(c);
				awaiting?.Remove(c);
			}
			foreach (Transform child in g.transform.children) MakeAsset(child.gameObject);
		}

		// The live components of a type, in the order they were made.
		public static List<T> Find<T>() where T : Component {
			return components.OfType<T>().ToList();
		}

		public static void MovePointer(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }
		public static void SetButton(bool down) { Input.pressed = down; }

		// One frame: Start where it is due, then Update for all, then LateUpdate for all; then a level asked for is loaded.
		public static void Frame() {
			Input.NextFrame();
			Component[] now = components.ToArray();
			foreach (Component c in now) {
				if (Running(c) && !c.started) {
					c.started = true;
					Send(c, "Start");
				}
			}
			foreach (Component c in now) {
				if (Running(c)) Send(c, "Update");
			}
			foreach (Component c in now) {
				if (Running(c)) Send(c, "LateUpdate");
			}
			Time.time += Time.deltaTime;
			if (pending != null) {
				string next = pending;
				pending = null;
				LoadScene(next);
			}
		}

		public static void Run(float seconds) {
			for (float t = 0; t < seconds; t += Time.deltaTime) Frame();
		}

		static bool Running(Component c) { return c && c.gameObject.activeInHierarchy; }

		internal static void Added(Component c) {
			components.Add(c);
			if (awaiting != null) awaiting.Add(c);
			else Send(c, "Awake");
		}

		// Calls a MonoBehaviour's message by name, private or public.
		internal static void Send(Component c, string message) {
			if (!(c is MonoBehaviour)) return;
			(Type, string) key = (c.GetType(), message);
			MethodInfo m;
			if (!messages.TryGetValue(key, out m)) {
				m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				messages[key] = m;
			}
			if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get { return 1 / 60f; } }
	}

	public static class Input {
		internal static bool pressed;
		static bool wasPressed, down, up;
		static Vector3 last;
		static Vector2 move;

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

		// The pointer's movement since the last frame, in pixels times 0.1.
		public static float GetAxis(string axis) {
			if (axis == "Mouse X") return move.x;
			if (axis == "Mouse Y") return move.y;
			return 0;
		}

		internal static void NextFrame() {
			down = pressed && !wasPressed;
			up = !pressed && wasPressed;
			wasPressed = pressed;
			move = new Vector2((mousePosition.x - last.x) * 0.1f, (mousePosition.y - last.y) * 0.1f);
			last = mousePosition;
		}
	}

	public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, IPhonePlayer, Android }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		// Lets the frame end, then loads the scene.
		public static void LoadLevel(string name) { Engine.pending = name; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Kept in a small text file of key=value lines; path is the setting of where.
	public static class PlayerPrefs {
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Program", "PlayerPrefs.txt");

		static Dictionary<string, string> Load() {
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if (File.Exists(path)) {
				foreach (string line in File.ReadAllLines(path)) {
					int eq = line.IndexOf('=');
					if (eq > 0) prefs[line.Substring(0, eq)] = line.Substring(eq + 1);
				}
			}
			return prefs;
		}

		public static int GetInt(string key, int defaultValue) {
			string value;
			return Load().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, string> prefs = Load();
			prefs[key] = value.ToString();
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
	}

	public static class Physics {
		public static bool Raycast(Ray ray, float maxDistance, int layerMask) {
			RaycastHit hit;
			return Raycast(ray, out hit, maxDistance, layerMask);
		}

		// The nearest hit on the triangles of the MeshColliders of active objects whose layer is in the mask; the normal is the triangle's, by its winding.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) {
			hit = new RaycastHit();
			hit.distance = maxDistance;
			foreach (Component c in Engine.components) {
				MeshCollider mc = c as MeshCollider;
				if (mc == null || mc.sharedMesh == null || (layerMask & (1 << mc.gameObject.layer)) == 0 || !mc.gameObject.activeInHierarchy) continue;
				Vector3[] w = mc.sharedMesh.vertices.Select(v => mc.transform.TransformPoint(v)).ToArray();
				int[] tris = mc.sharedMesh.triangles;
				for (int i = 0; i + 2 < tris.Length; i += 3) {
					Vector3 v0 = w[tris[i]], e1 = w[tris[i + 1]] - v0, e2 = w[tris[i + 2]] - v0;
					Vector3 p = Vector3.Cross(ray.direction, e2);
					float det = Vector3.Dot(e1, p);
					if (Math.Abs(det) < 1e-9f) continue;
					Vector3 s = ray.origin - v0;
					float u = Vector3.Dot(s, p) / det;
					if (u < 0 || u > 1) continue;
					Vector3 q = Vector3.Cross(s, e1);
					float v = Vector3.Dot(ray.direction, q) / det;
					if (v < 0 || u + v > 1) continue;
					float d = Vector3.Dot(e2, q) / det;
					if (d < 0 || d > hit.distance) continue;
					hit.distance = d;
					hit.point = ray.origin + ray.direction * d;
					hit.normal = Vector3.Cross(e1, e2).normalized;
					hit.collider = mc;
				}
			}
			return hit.collider != null;
		}
	}
}
