// A stand-in for Unity's objects and components: only the members that the game calls. No renderer: meshes, materials and text are data.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// False for null and for destroyed objects, as in Unity.
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		// Destroy is immediate here.
		public static void Destroy(Object o) { DestroyImmediate(o); }
		public static void DestroyImmediate(Object o) { if (o) o.Remove(); }
		internal virtual void Remove() { destroyed = true; }

		// Copies a GameObject with copies of its components and children; their references to each other point at the copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = new GameObject((GameObject)original, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object o in map.Values) {
				for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object value = f.GetValue(o) as Object;
						if (value != null && map.ContainsKey(value)) f.SetValue(o, map[value]);
					}
				}
			}
			foreach (Object o in map.Values) {
				if (o is Component c) Engine.Send(c, "Awake");
			}
			return copy;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public int layer;
		public bool active = true;

		public GameObject() : this("GameObject") { }
		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		internal GameObject(GameObject original, Dictionary<Object, Object> map) {
			name = original.name;
			layer = original.layer;
			active = original.active;
			Engine.objects.Add(this);
			map[original] = this;
			foreach (Component c in original.components) {
				Component k = c.Copy();
				k.gameObject = this;
				components.Add(k);
				Engine.components.Add(k);
				map[c] = k;
			}
			transform = GetComponent<Transform>();
			foreach (Transform child in original.transform.children) {
				Transform copy = new GameObject(child.gameObject, map).transform;
				copy.parentTransform = transform;
				transform.children.Add(copy);
			}
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T t) return t;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public void SetActiveRecursively(bool state) {
			active = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		internal override void Remove() {
			base.Remove();
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
			foreach (Component c in components.ToArray()) c.Remove();
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object {
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal virtual Component Copy() {
			Component c = (Component)MemberwiseClone();
			c.started = false;
			return c;
		}

		internal override void Remove() {
			base.Remove();
			gameObject.components.Remove(this);
			Engine.components.Remove(this);
		}
	}

	public class MonoBehaviour : Component { }

	// Position, rotation and scale, local to the parent; the world pose is composed through the parents.
	public class Transform : Component {
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Keeps the world pose, as Unity does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 TransformPoint(Vector3 p) {
			Vector3 local = localPosition + localRotation * new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 p) {
			if (parentTransform != null) p = parentTransform.InverseTransformPoint(p);
			Vector3 q = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}

		internal override Component Copy() {
			Transform t = (Transform)base.Copy();
			t.parentTransform = null;
			t.children = new List<Transform>();
			return t;
		}

		internal override void Remove() {
			if (parentTransform != null) parentTransform.children.Remove(this);
			base.Remove();
		}
	}

	public class Material : Object {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
		public Material material {
			get {
				if (sharedMaterial == null) sharedMaterial = new Material();
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Vector3[] normals = new Vector3[0];
		public Vector4[] tangents = new Vector4[0];
		public int[] triangles = new int[0];

		// Each vertex gets the sum of its triangles' normals, Cross(v1 - v0, v2 - v0), normalized.
		public void RecalculateNormals() {
			normals = new Vector3[vertices.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3) {
				Vector3 v0 = vertices[triangles[i]];
				Vector3 n = Vector3.Cross(vertices[triangles[i + 1]] - v0, vertices[triangles[i + 2]] - v0);
				for (int k = 0; k < 3; k++) normals[triangles[i + k]] += n;
			}
			for (int i = 0; i < normals.Length; i++) normals[i] = normals[i].normalized;
		}
	}

	public class MeshFilter : Component {
		public Mesh sharedMesh;
	}

	public class Collider : Component { }

	public class MeshCollider : Collider {
		public Mesh sharedMesh;
	}

	public class Rigidbody : Component {
		public bool freezeRotation;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Texture2D : Object { }

	public class HideInInspector : Attribute { }

	// An orthographic camera: orthographicSize is half the height of the view in world units, on a screen of Screen.width by Screen.height pixels.
	public class Camera : Component {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach (Component c in Engine.components) {
					if (c is Camera camera) return camera;
				}
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, 0)), transform.forward);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v) {
			float height = orthographicSize, width = orthographicSize * Screen.width / Screen.height;
			return transform.position + transform.right * ((2 * v.x - 1) * width) + transform.up * ((2 * v.y - 1) * height) + transform.forward * v.z;
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			float height = orthographicSize, width = orthographicSize * Screen.width / Screen.height;
			Vector3 d = p - transform.position;
			return new Vector3((Vector3.Dot(d, transform.right) / width + 1) / 2 * Screen.width,
				(Vector3.Dot(d, transform.up) / height + 1) / 2 * Screen.height, Vector3.Dot(d, transform.forward));
		}
	}

	public static class Screen {
		public static int width = 1024, height = 768;
	}
}
