// Stand-in for Unity's Object (engine not available here): Unity's null semantics (a destroyed
// object equals null and is false), name, Destroy at the end of the frame, DestroyImmediate, and
// Instantiate, which clones a whole object tree and points references inside it at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public virtual string name {
			get { return _name; }
			set { _name = value; }
		}

		public static implicit operator bool(Object exists) {
			return !ReferenceEquals(exists, null) && !exists.destroyed;
		}

		public static bool operator ==(Object x, Object y) {
			if (ReferenceEquals(x, null)) return ReferenceEquals(y, null) || y.destroyed;
			if (ReferenceEquals(y, null)) return x.destroyed;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) {
			return !(x == y);
		}

		public override string ToString() {
			return name + " (" + GetType().FullName + ")";
		}

		public static void Destroy(Object obj) {
			if (obj && !Host.pendingDestroy.Contains(obj)) Host.pendingDestroy.Add(obj);
		}

		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false) {
			if (obj) obj.Kill();
		}

		internal virtual void Kill() {
			destroyed = true;
		}

		public static Object Instantiate(Object original) {
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			if (original is Component) go = ((Component)original).gameObject;
			if (ReferenceEquals(go, null)) {
				Object copy = (Object)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			// Every object of the tree and every component gets a field-for-field copy; then each
			// field that points inside the tree is pointed at the copy.
			List<GameObject> nodes = go.Tree();
			var map = new Dictionary<Object, Object>();
			foreach (GameObject n in nodes) {
				map[n] = (Object)n.MemberwiseClone();
				foreach (Component c in n.components) map[c] = (Object)c.MemberwiseClone();
			}
			foreach (Object o in map.Values) Remap(o, map);
			var root = (GameObject)map[go];
			foreach (GameObject n in nodes) {
				var g = (GameObject)map[n];
				g.asset = false;
				foreach (Component c in g.components) {
					c.awoken = c.started = false;
					c.Cloned();
				}
				GameObject.all.Add(g);
			}
			root.name = go.name + "(Clone)";
			root.transform.parentT = null;
			root.transform.localPosition = go.transform.position;
			foreach (GameObject n in nodes) {
				var g = (GameObject)map[n];
				if (g && g.activeInHierarchy) g.Activate(true);
			}
			return map[original];
		}

		static void Remap(object o, Dictionary<Object, Object> map) {
			for (Type t = o.GetType(); t != null; t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(o);
					if (v != null && !f.FieldType.IsValueType) f.SetValue(o, Copy(v, map));
				}
			}
		}

		// References into the tree go to the copies; lists and arrays are copied with their
		// elements mapped the same way, dictionaries are copied; other collections start empty and
		// delegates are dropped (Unity does not keep them).
		static object Copy(object v, Dictionary<Object, Object> map) {
			if (v is Object) return Map(v, map);
			if (v is Delegate) return null;
			if (v is Array) {
				var a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(a.GetValue(i) == null ? null : Copy(a.GetValue(i), map), i);
				return a;
			}
			Type t = v.GetType();
			// A serializable class of the game or a kit is kept by value, as Unity serializes it.
			if (t.IsDefined(typeof(SerializableAttribute), false) && t.Namespace == null) {
				object s = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
				Remap(s, map);
				return s;
			}
			if (!(v is ICollection) || t.Namespace == null || !t.Namespace.StartsWith("System.Collections") || t.GetConstructor(Type.EmptyTypes) == null) return v;
			object n = Activator.CreateInstance(t);
			if (n is IList) {
				foreach (object e in (IList)v) ((IList)n).Add(Map(e, map));
			} else if (n is IDictionary) {
				foreach (DictionaryEntry e in (IDictionary)v) ((IDictionary)n)[e.Key] = e.Value;
			}
			return n;
		}

		static object Map(object v, Dictionary<Object, Object> map) {
			Object u = v as Object, c;
			return !ReferenceEquals(u, null) && map.TryGetValue(u, out c) ? c : v;
		}
	}

	public class TrackedReference
	{
		public static implicit operator bool(TrackedReference exists) {
			return !ReferenceEquals(exists, null);
		}
	}
}
