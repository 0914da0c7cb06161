// Stand-in for Unity's Component, Behaviour, MonoBehaviour and Transform (engine not available
// here): components on a GameObject, the enabled flag, coroutines and Invoke run by the Host's
// frame loop, and the Transform tree (positions add up the parents' positions, no rotation math).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.tr; } }

		public override string name {
			get { return go.name; }
			set { go.name = value; }
		}

		public Animation animation { get { return go.GetComponent<Animation>(); } }

		// Made on first use, so code that reads renderer.material or calls rigidbody.Sleep() works
		// on a blank object.
		public Renderer renderer {
			get { return go.GetComponent<Renderer>() ?? go.AddComponent<Renderer>(); }
		}

		public Rigidbody rigidbody {
			get { return go.GetComponent<Rigidbody>() ?? go.AddComponent<Rigidbody>(); }
		}

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }

		internal bool isEnabled {
			get { return !(this is Behaviour) || ((Behaviour)this).enabled; }
		}

		// Unity's messages; only a MonoBehaviour answers them.
		internal virtual void Send(string message) {}

		// The component became enabled on an active object (plays on awake).
		internal virtual void Enabled() {}

		// Fixes the copy's own state after Instantiate copied its fields.
		internal virtual void Cloned() {}

		internal override void Kill() {
			if (this is Transform) {
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
				return;
			}
			if (awoken && isEnabled && go.activeInHierarchy) Send("OnDisable");
			if (awoken) Send("OnDestroy");
			destroyed = true;
			go.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled == value) return;
				_enabled = value;
				if (!awoken || !go.activeInHierarchy) return;
				Send(value ? "OnEnable" : "OnDisable");
				if (value) Enabled();
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal override void Send(string message) {
			object r = Host.Call(this, message);
			if (message == "Start" && r is IEnumerator) StartCoroutine((IEnumerator)r);
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			return Host.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName) {
			if (Host.Method(GetType(), methodName, 0) == null) {
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Host.StartCoroutine(this, Host.Call(this, methodName) as IEnumerator, methodName);
		}

		// Only coroutines started by name stop by name, as in Unity.
		public void StopCoroutine(string methodName) {
			Host.StopCoroutines(this, methodName);
		}

		public void StopAllCoroutines() {
			Host.StopCoroutines(this, null);
		}

		public void Invoke(string methodName, float time) {
			Host.invokes.Add(new Host.Invoked(this, methodName, Time.time + time, -1));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Host.invokes.Add(new Host.Invoked(this, methodName, Time.time + time, repeatRate));
		}

		public void CancelInvoke() {
			Host.invokes.RemoveAll(delegate(Host.Invoked i) { return ReferenceEquals(i.owner, this); });
		}

		public void CancelInvoke(string methodName) {
			Host.invokes.RemoveAll(delegate(Host.Invoked i) { return ReferenceEquals(i.owner, this) && i.method == methodName; });
		}

		public bool IsInvoking(string methodName) {
			return Host.invokes.Exists(delegate(Host.Invoked i) { return ReferenceEquals(i.owner, this) && i.method == methodName; });
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		Vector3 _localPosition;
		Vector3 _localScale = Vector3.one;
		Quaternion _localRotation = Quaternion.identity;

		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
		public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }
		public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }

		public Vector3 position {
			get { return ReferenceEquals(parentT, null) ? _localPosition : parentT.position + _localPosition; }
			set { _localPosition = ReferenceEquals(parentT, null) ? value : value - parentT.position; }
		}

		// Reparents keeping the world position, as Unity does.
		public Transform parent {
			get { return parentT; }
			set {
				if (ReferenceEquals(parentT, value)) return;
				Vector3 world = position;
				GameObject.ChangeActive(go, delegate {
					if (!ReferenceEquals(parentT, null)) parentT.children.Remove(this);
					parentT = value;
					if (!ReferenceEquals(value, null)) value.children.Add(this);
				});
				position = world;
			}
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		// "a/b" walks down the children by name, inactive ones included.
		public Transform Find(string name) {
			Transform t = this;
			foreach (string part in name.Split('/')) {
				Transform next = null;
				foreach (Transform c in t.children) {
					if (c.go.name == part) {
						next = c;
						break;
					}
				}
				if (ReferenceEquals(next, null)) return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name) {
			return Find(name);
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}
	}
}
