// Stand-in for the Unity engine: no renderer and no sound output. Its objects, components, frame
// loop and triggers run the game's scripts as Unity would; Translate moves along world axes.
// Host is the host's side, not Unity's: levels, one frame at a time, keys, an empty scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color operator -(Color x, Color y) { return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a); }
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int seed { set { random = new System.Random(value); } }
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Input
	{
		public static bool GetKeyDown(string key) { return Host.keys.Contains(key); }
	}

	public static class Screen
	{
		public static int width, height;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Host.level; } }
		public static void LoadLevel(int index) { Host.pending = index; }
		public static void OpenURL(string url) { Host.urls.Add(url); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static int GetInt(string key) { int value; prefs.TryGetValue(key, out value); return value; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
	}

	public class Object
	{
		public string name;
		internal bool destroyed;
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
		internal Object Clone() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			Host.Copy(go, map);
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.ContainsKey(o)) f.SetValue(c, map[o]);
			GameObject copy = (GameObject)map[go];
			copy.transform.parent = null;
			copy.activeSelf = false;
			foreach (Transform t in map.Values.OfType<Transform>()) if (t.parent) t.parent.children.Add(t);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// The copy is always activated, even from an inactive original such as the prefabs
			// GameScene builds; in Unity a clone keeps the original's inactive state.
			copy.SetActive(true);
			return map[original];
		}

		public static void Destroy(Object o) { Host.doomed.Add(o); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public bool CompareTag(string tag) { return gameObject.tag == tag; }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awoken, started;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (awoken && gameObject.activeInHierarchy) Host.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		Vector3 place;
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 position
		{
			get { return place; }
			set
			{
				Vector3 move = value - place;
				place = value;
				foreach (Transform child in children) child.position += move;
			}
		}
		public Quaternion rotation { get { return new Quaternion { eulerAngles = eulerAngles }; } set { eulerAngles = value.eulerAngles; } }
		public Transform parent
		{
			get { return up; }
			set
			{
				if (up) up.children.Remove(this);
				up = value;
				if (value) value.children.Add(this);
			}
		}
		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }
	}

	public class Collider : Behaviour { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity;
		public void AddForce(float x, float y, float z) { velocity += new Vector3(x, y, z) * Time.deltaTime; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		/// <summary>
		/// Play only sets a flag and nothing is heard; isPlaying stays true until Stop, whereas
		/// Unity clears it when the clip finishes.
		/// </summary>
		public void Play() { if (enabled && gameObject.activeInHierarchy) isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class GameObject : Object
	{
		string tagName = "Untagged";
		/// <summary>
		/// Any non-empty tag is accepted in this stub; Unity throws when the tag is not defined in
		/// the project's tag list.
		/// </summary>
		public string tag { get { return tagName; } set { if (string.IsNullOrEmpty(value)) throw new ArgumentException("A tag can't be null or empty."); tagName = value; } }
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Host.Activate(this, value);
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour b && !Host.building && activeInHierarchy) Host.Wake(b, true);
			return c;
		}

		public void SendMessage(string method)
		{
			// A method name that no component defines is skipped silently here; Unity's
			// SendMessage logs an error when no receiver is found.
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) Host.Send(m, method);
		}

		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
	}

	public static class Host
	{
		public static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> urls = new List<string>();
		internal static HashSet<string> keys = new HashSet<string>();
		internal static List<Object> doomed = new List<Object>();
		internal static int level, pending = -1;
		internal static bool building;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Press(string key) { keys.Add(key); }

		public static void Clear()
		{
			PlayerPrefs.prefs.Clear();
			keys.Clear();
			urls.Clear();
			Empty();
		}

		static void Empty()
		{
			objects.Clear();
			PoolManager.Pools.Clear();
			touching.Clear();
			doomed.Clear();
			pending = -1;
		}

		public static void Load(int index)
		{
			Empty();
			level = index;
			building = true;
			if (levels.ContainsKey(index)) levels[index]();
			building = false;
			foreach (GameObject go in objects.Where(o => !o.transform.parent && o.activeSelf).ToList()) Activate(go, true);
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour m in Live<MonoBehaviour>()) if (Runs(m) && !m.started) { m.started = true; Send(m, "Start"); }
			// FixedUpdate runs exactly once per Frame whatever deltaTime is, whereas Unity runs it
			// on a fixed timestep, zero or several times per frame.
			foreach (MonoBehaviour m in Live<MonoBehaviour>()) if (Runs(m) && m.started) Send(m, "FixedUpdate");
			foreach (Rigidbody r in Live<Rigidbody>())
			{
				if (r.useGravity) r.velocity.y -= 9.81f * deltaTime;
				r.transform.position += r.velocity * deltaTime;
			}
			List<Collider> colliders = Live<Collider>().Where(c => c.enabled).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Any two enabled colliders that overlap raise OnTriggerEnter on both, with no
					// Rigidbody and no isTrigger needed; Unity sends trigger messages only when
					// one of the pair is a trigger and a Rigidbody is involved.
					if ((a.transform.position - b.transform.position).magnitude < ((SphereCollider)a).radius + ((SphereCollider)b).radius) now.Add((a, b));
				}
			foreach ((Collider a, Collider b) in now.Where(p => !touching.Contains(p)).ToList())
			{
				Hit(a, b);
				Hit(b, a);
			}
			touching = now;
			foreach (MonoBehaviour m in Live<MonoBehaviour>()) if (Runs(m) && m.started) Send(m, "Update");
			foreach (Object o in doomed.ToList())
			{
				if (o is GameObject go) Remove(go);
				else if (o is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
			}
			doomed.Clear();
			keys.Clear();
			if (pending >= 0) Load(pending);
		}

		static List<T> Live<T>() where T : Component
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		static bool Runs(Behaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

		static void Hit(Collider self, Collider other)
		{
			foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToList()) if (Runs(m)) Send(m, "OnTriggerEnter", other);
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			go.components.ForEach(c => c.destroyed = true);
			foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
			go.transform.parent = null;
		}

		internal static void Copy(GameObject go, Dictionary<Object, Object> map)
		{
			GameObject copy = (GameObject)go.Clone();
			copy.components = new List<Component>();
			map[go] = copy;
			objects.Add(copy);
			foreach (Component c in go.components)
			{
				Component part = (Component)c.Clone();
				part.gameObject = copy;
				if (part is Behaviour b) b.awoken = b.started = false;
				copy.components.Add(part);
				map[c] = part;
			}
			copy.transform = (Transform)map[go.transform];
			copy.transform.children = new List<Transform>();
			foreach (Transform child in go.transform.children) Copy(child.gameObject, map);
		}

		internal static void Activate(GameObject go, bool on)
		{
			if (building) return;
			foreach (Behaviour b in go.components.OfType<Behaviour>().ToList()) Wake(b, on);
			foreach (Transform child in go.transform.children.ToList()) if (child.gameObject.activeSelf) Activate(child.gameObject, on);
		}

		internal static void Wake(Behaviour b, bool on)
		{
			if (on && !b.awoken) { b.awoken = true; Send(b, "Awake"); }
			if (b.enabled) Send(b, on ? "OnEnable" : "OnDisable");
		}

		internal static void Send(Component c, string name, object arg = null)
		{
			(Type, string) key = (c.GetType(), name);
			if (!methods.ContainsKey(key)) methods[key] = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// An exception from a script method propagates out of Frame and stops it, whereas
			// Unity logs the exception and goes on with the other scripts.
			methods[key]?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, arg == null ? null : new[] { arg }, null);
		}
	}
}
