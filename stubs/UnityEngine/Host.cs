// Stand-in for Unity's player loop (engine not available here): the Host is the stand-in's own
// class through which the start drives it. A frame is 1/60 s of stand-in time (never the wall
// clock); it calls Start/Update/LateUpdate, Invoke and coroutines by reflection as Unity does, and
// destroys at its end. Exceptions thrown by the game in these calls are printed, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction {}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		int doneFrame;

		internal AsyncOperation(int frames) {
			doneFrame = Time.frameCount + frames;
		}

		public bool isDone { get { return Time.frameCount >= doneFrame; } }
		public float progress { get { return isDone ? 1 : 0; } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string name;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float until;
		internal bool done;
	}

	public static class Host
	{
		internal class Invoked
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float at, rate;

			internal Invoked(MonoBehaviour owner, string method, float at, float rate) {
				this.owner = owner;
				this.method = method;
				this.at = at;
				this.rate = rate;
			}
		}

		public const float frameTime = 1 / 60f;

		// Set by Application.Quit().
		public static bool quitRequested;
		// Folder of Application.dataPath and persistentDataPath, relative to the working directory.
		public static string dataFolder = "unitydata";
		public static SystemLanguage language = SystemLanguage.English;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		internal static List<Object> pendingDestroy = new List<Object>();
		internal static List<Invoked> invokes = new List<Invoked>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void AddTouch(Touch touch) {
			Input.nextTouches.Add(touch);
		}

		public static void KeyUp(KeyCode key) {
			Input.nextKeysUp.Add(key);
		}

		static Vector3 lastTap;
		static float lastTapTime = -1;
		static int taps;

		// A tap on the screen at that point: while tapped runs, Input holds one touch ending there,
		// its tapCount counting the taps in a row on that spot (each within half a second of
		// stand-in time of the one before), as the device counts them.
		public static void Tap(Vector3 position, Action tapped) {
			taps = position == lastTap && Time.time - lastTapTime <= 0.5f ? taps + 1 : 1;
			lastTap = position;
			lastTapTime = Time.time;
			List<Touch> before = Input.touchList;
			Input.touchList = new List<Touch> { new Touch { phase = TouchPhase.Ended, position = position, tapCount = taps } };
			try {
				tapped();
			} finally {
				Input.touchList = before;
			}
		}

		// One frame: input, Start, Update, Invoke, coroutines, LateUpdate, then the destroys.
		public static void Frame() {
			Time.frameCount++;
			Time.time = Time.frameCount * frameTime;
			Time.deltaTime = frameTime;
			Time.realtimeSinceStartup += frameTime;
			Input.touchList = Input.nextTouches;
			Input.nextTouches = new List<Touch>();
			Input.keysUp = Input.nextKeysUp;
			Input.nextKeysUp = new List<KeyCode>();

			for (bool again = true; again;) {
				again = false;
				foreach (MonoBehaviour m in Scripts()) {
					if (!m || m.started || !m.awoken || !m.enabled || !m.go.activeInHierarchy) continue;
					m.started = again = true;
					m.Send("Start");
				}
			}
			Update("Update");
			foreach (Invoked i in invokes.ToArray()) {
				if (!invokes.Contains(i)) continue;
				if (!i.owner) {
					invokes.Remove(i);
					continue;
				}
				if (Time.time < i.at - 1e-4f) continue;
				if (i.rate < 0) invokes.Remove(i);
				else i.at += i.rate;
				if (Method(i.owner.GetType(), i.method, 0) == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.owner, i.method);
			}
			foreach (Coroutine c in coroutines.ToArray()) {
				if (!c.owner || !c.owner.go.activeInHierarchy) c.done = true;
				else Resume(c);
			}
			coroutines.RemoveAll(delegate(Coroutine c) { return c.done; });
			Update("LateUpdate");

			while (pendingDestroy.Count > 0) {
				Object o = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				if (o) o.Kill();
			}
			Input.touchList = new List<Touch>();
			Input.keysUp = new List<KeyCode>();
		}

		// Frames until that much stand-in time has passed (or the game quits).
		public static void Run(float seconds) {
			int frames = (int)Math.Ceiling(seconds / frameTime - 1e-3);
			for (int i = 0; i < frames && !quitRequested; i++) Frame();
		}

		// Destroys every object and forgets all state, for a new start in the same process.
		public static void Reset() {
			foreach (GameObject go in GameObject.all.ToArray()) {
				if (go && ReferenceEquals(go.tr.parentT, null)) go.Kill();
			}
			foreach (GameObject go in GameObject.all) {
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			GameObject.all.Clear();
			Resources.Clear();
			pendingDestroy.Clear();
			invokes.Clear();
			coroutines.Clear();
			Input.touchList.Clear();
			Input.nextTouches.Clear();
			Input.keysUp.Clear();
			Input.nextKeysUp.Clear();
			Time.frameCount = 0;
			Time.time = 0;
			Time.realtimeSinceStartup = 0;
			quitRequested = false;
			language = SystemLanguage.English;
			lastTapTime = -1;
			Random.seed = 0;
			PlayerPrefs.Forget();
		}

		// Calls OnApplicationPause(paused) on every active MonoBehaviour that has it.
		public static void Pause(bool paused) {
			foreach (MonoBehaviour m in Scripts()) {
				if (m && m.go.activeInHierarchy) Call(m, "OnApplicationPause", paused);
			}
		}

		// The app goes to the background for that long and comes back: no frame runs meanwhile, only
		// the real time goes on, and the device's language may be changed to another.
		public static void Background(float seconds, SystemLanguage language) {
			Pause(true);
			Host.language = language;
			Time.realtimeSinceStartup += seconds;
			Pause(false);
		}

		// Unity fills serialized fields from the scene; no scene is written here, so each one still
		// null (public or [SerializeField], of GameObject or a concrete Component type) gets the
		// existing object of that type (an object of the field's name first), else a new blank
		// child object named after the field, holding a new component of that type, filled the same
		// way. GameObject and Transform fields take only an object of the field's name. Lists and
		// arrays stay as they are.
		// Only what the start made is taken, never a blank this fill made nor a prefab, so that blanks
		// are not shared between fields.
		static List<GameObject> made;

		public static void FillSerializedFields() {
			made = GameObject.all.FindAll(go => {
				for (Transform t = go.transform; t; t = t.parent) if (t.gameObject.asset) return false;
				return true;
			});
			foreach (GameObject go in GameObject.all.ToArray()) {
				foreach (Component c in go.components.ToArray()) Fill(c, 0);
			}
		}

		static void Fill(Component owner, int depth) {
			if (depth > 8) return;
			for (Type t = owner.GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					Type type = f.FieldType;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (type != typeof(GameObject) && (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract
						|| type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour))) continue;
					// A field hidden from the inspector holds nothing from the scene.
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsDefined(typeof(HideInInspector), false) || f.IsInitOnly || (Object)f.GetValue(owner)) continue;
					f.SetValue(owner, Existing(type, f.Name) ?? Blank(owner, type, f.Name, depth));
				}
			}
		}

		static Object Existing(Type type, string name) {
			Object first = null;
			foreach (GameObject go in made) {
				if (type == typeof(GameObject)) {
					if (go.name == name) return go;
					continue;
				}
				foreach (Component c in go.components) {
					if (c.GetType() != type) continue;
					if (go.name == name) return c;
					if (!first && type != typeof(Transform)) first = c;
				}
			}
			return first;
		}

		static Object Blank(Component owner, Type type, string name, int depth) {
			var go = new GameObject(name);
			go.SetActive(false);
			go.transform.parent = owner.transform;
			if (type == typeof(GameObject) || type == typeof(Transform)) {
				go.SetActive(true);
				return type == typeof(GameObject) ? (Object)go : go.transform;
			}
			Component c = go.AddComponent(type);
			Fill(c, depth + 1);
			go.SetActive(true);
			return c;
		}

		static List<MonoBehaviour> Scripts() {
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.all) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
				}
			}
			return list;
		}

		static void Update(string message) {
			foreach (MonoBehaviour m in Scripts()) {
				if (m && m.started && m.enabled && m.go.activeInHierarchy) m.Send(message);
			}
		}

		// The method of that name (private ones and those of base classes too), as Unity finds it.
		internal static MethodInfo Method(Type type, string name, int parameters) {
			string key = type.FullName + ":" + name + ":" + parameters;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != typeof(MonoBehaviour) && found == null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters().Length == parameters) {
						found = m;
						break;
					}
				}
			}
			return methods[key] = found;
		}

		internal static object Call(MonoBehaviour target, string name, params object[] args) {
			MethodInfo m = Method(target.GetType(), name, args.Length);
			if (m == null) return null;
			try {
				return m.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		// Runs the first step at once, as Unity does.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name) {
			if (!owner.go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine();
			c.owner = owner;
			c.name = name;
			if (routine != null) c.stack.Push(routine);
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name) {
			foreach (Coroutine c in coroutines) {
				if (ReferenceEquals(c.owner, owner) && (name == null || c.name == name)) c.done = true;
			}
		}

		// Steps the coroutine until it yields something to wait for; a yielded IEnumerator runs
		// nested, its end resuming the outer one.
		static void Resume(Coroutine c) {
			while (!c.done) {
				if (c.wait is WaitForSeconds && Time.time < c.until - 1e-4f) return;
				if (c.wait is AsyncOperation && !((AsyncOperation)c.wait).isDone) return;
				if (c.wait is WWW && !((WWW)c.wait).isDone) return;
				if (c.wait is Coroutine && !((Coroutine)c.wait).done) return;
				c.wait = null;
				if (c.stack.Count == 0) {
					c.done = true;
					return;
				}
				IEnumerator top = c.stack.Peek();
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception e) {
					Debug.LogError(e);
					c.done = true;
					return;
				}
				if (c.done) return;
				if (!more) {
					c.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) {
					c.stack.Push((IEnumerator)y);
					continue;
				}
				if (y is WaitForSeconds) c.until = Time.time + ((WaitForSeconds)y).seconds;
				c.wait = y;
				return;
			}
		}
	}
}
