// Stand-in for Unity's GameObject (engine not available here): name, active flags, components,
// the Transform tree, Find by path; activating and deactivating call Awake/OnEnable/OnDisable as
// Unity does. Every live object is kept in a registry.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();

		internal List<Component> components = new List<Component>();
		internal Transform tr;
		internal bool asset;   // registered with Resources: a prefab, never in the hierarchy
		bool _activeSelf = true;

		public GameObject() : this("New Game Object") {}

		public GameObject(string name) {
			this.name = name;
			tr = new Transform();
			tr.go = this;
			tr.awoken = true;
			components.Add(tr);
			all.Add(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// The stub keeps any number as the layer, unlike Unity, which logs an error for a layer
		/// outside 0 to 31.
		/// </summary>
		public int layer { get; set; }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy {
			get {
				if (!_activeSelf) return false;
				Transform p = tr.parentT;
				return ReferenceEquals(p, null) ? !asset : p.go.activeInHierarchy;
			}
		}

		public bool active {
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value) {
			if (_activeSelf != value) ChangeActive(this, delegate { _activeSelf = value; });
		}

		public void SetActiveRecursively(bool state) {
			ChangeActive(this, delegate {
				foreach (GameObject n in Tree()) n._activeSelf = state;
			});
		}

		// Runs a change of flags or parents, then activates or deactivates each object of the tree
		// whose activeInHierarchy it changed.
		internal static void ChangeActive(GameObject root, Action change) {
			List<GameObject> nodes = root.Tree();
			List<bool> was = nodes.ConvertAll(delegate(GameObject n) { return n.activeInHierarchy; });
			change();
			for (int i = 0; i < nodes.Count; i++) {
				if (nodes[i] && was[i] != nodes[i].activeInHierarchy) nodes[i].Activate(!was[i]);
			}
		}

		internal void Activate(bool on) {
			foreach (Component c in components.ToArray()) {
				if (!c) continue;
				if (on) {
					if (!activeInHierarchy) return;
					Wake(c);
				} else {
					if (c.awoken && c.isEnabled) c.Send("OnDisable");
					if (c is MonoBehaviour) Host.StopCoroutines((MonoBehaviour)c, null);
				}
			}
		}

		internal void Wake(Component c) {
			if (!c.awoken) {
				c.awoken = true;
				c.Send("Awake");
			}
			if (c && c.isEnabled && activeInHierarchy) {
				c.Send("OnEnable");
				c.Enabled();
			}
		}

		internal List<GameObject> Tree() {
			var list = new List<GameObject>();
			Collect(list);
			return list;
		}

		void Collect(List<GameObject> list) {
			list.Add(this);
			foreach (Transform c in tr.children) c.go.Collect(list);
		}

		internal override void Kill() {
			List<GameObject> nodes = Tree();
			foreach (GameObject n in nodes) {
				if (n.activeInHierarchy) n.Activate(false);
			}
			foreach (GameObject n in nodes) {
				foreach (Component c in n.components.ToArray()) {
					if (c.awoken) c.Send("OnDestroy");
					c.destroyed = true;
				}
			}
			foreach (GameObject n in nodes) {
				n.destroyed = true;
				all.Remove(n);
			}
			if (!ReferenceEquals(tr.parentT, null)) tr.parentT.children.Remove(tr);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType) {
			var c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			components.Add(c);
			if (activeInHierarchy) Wake(c);
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T) return (T)(object)c;
			}
			return default(T);
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public Component GetComponent(string type) {
			foreach (Component c in components) {
				if (c.GetType().Name == type || c.GetType().FullName == type) return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			var list = new List<T>();
			AddInChildren(list, includeInactive);
			return list.ToArray();
		}

		void AddInChildren<T>(List<T> list, bool includeInactive) {
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in components) {
				if (c is T) list.Add((T)(object)c);
			}
			foreach (Transform t in tr.children) t.go.AddInChildren(list, includeInactive);
		}

		// "/a/b" starts from the roots, "a/b" or "a" from any object of that name; only an active
		// object is found, as in Unity.
		public static GameObject Find(string name) {
			bool rooted = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split(new char[] { '/' }, 2);
			foreach (GameObject go in all.ToArray()) {
				if (go.name != parts[0] || (rooted && !ReferenceEquals(go.tr.parentT, null))) continue;
				Transform t = parts.Length > 1 ? go.tr.Find(parts[1]) : go.tr;
				if (t && t.go.activeInHierarchy) return t.go;
			}
			return null;
		}
	}
}
