// Stand-in for the Unity engine, which can't be had here: objects, components and transforms, just enough to
// run the game's scripts. Not the engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object is false and equals null, as the singletons expect across scene loads.
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a ? a : null, b ? b : null);
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object o) => Engine.doomed.Add(o);
		public static void Destroy(Object o, float t) => Engine.After(t, () => Destroy(o));

		// Clones the object with its children and components; fields that point inside the original point inside
		// the clone.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			Engine.loading++;
			// The cast makes passing a component throw, where Unity clones the component's object
			// and returns the clone's component.
			var g = Copy((GameObject)original, null, map);
			foreach (var c in map.Values.OfType<MonoBehaviour>())
				for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object v && map.TryGetValue(v, out var n)) f.SetValue(c, n);
			g.transform.position = position;
			g.transform.rotation = rotation;
			Engine.loading--;
			Engine.Wake(g);
			return g;
		}

		static GameObject Copy(GameObject o, Transform parent, Dictionary<Object, Object> map) {
			// The clone keeps the original's name, where Unity adds "(Clone)" to the name of the
			// cloned root.
			var g = new GameObject(o.name) { tag = o.tag, layer = o.layer, activeSelf = o.activeSelf };
			Transform s = o.transform, t = g.transform;
			t.parent = parent;
			t.localPosition = s.localPosition;
			t.localScale = s.localScale;
			t.rotation = s.rotation;
			map[o] = g;
			map[s] = t;
			foreach (var c in o.comps.Skip(1)) {
				var k = (Component)c.MemberwiseClone();
				k.gameObject = g;
				g.comps.Add(k);
				map[c] = k;
			}
			foreach (var child in s.children) Copy(child.gameObject, t, map);
			return g;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; } = true;
		internal readonly List<Component> comps = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			comps.Add(new Transform { gameObject = this, name = name });
		}

		public Transform transform => (Transform)comps[0];
		public bool activeInHierarchy => activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this, name = name };
			comps.Add(c);
			Engine.Wake(this);
			return c;
		}
		public T GetComponent<T>() where T : Component => comps.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => comps.OfType<T>().ToArray();

		public void SetActive(bool value) {
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (value) Engine.Wake(this);
			else if (was) Engine.Sleep(this);
		}
		public void SendMessage(string method) => Engine.Send(this, method, null);

		/// <summary>
		/// An undefined tag gives null here, where Unity throws for a tag that is not defined in
		/// the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public Camera camera => GetComponent<Camera>();
		public AudioSource audio => GetComponent<AudioSource>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, live, started;
		public void Invoke(string method, float time) => Engine.After(time, () => { if (this) Engine.Call(this, method, null); });
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
	}

	// Rotation and scale are kept for the tweens; only the position follows the parent.
	public class Transform : Component {
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion rotation;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent {
			get => up;
			set {
				var p = position;
				up?.children.Remove(this);
				up = value;
				value?.children.Add(this);
				position = p;
			}
		}
		public Vector3 position {
			get => up ? up.position + localPosition : localPosition;
			set => localPosition = up ? value - up.position : value;
		}
	}
}
