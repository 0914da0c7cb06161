// Stand-in for Unity's Application, Time, Debug, PlayerPrefs, Resources, Input, WWW and the small
// asset and rendering classes (engine not available here). Paths lie in a folder of the working
// directory (Host.dataFolder), PlayerPrefs live in a file there, Resources.Load answers what the
// start registered, WWW really reads a file or a server on this machine, nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public static class Application
	{
		// <dataFolder>/Data, so that files written "beside the data folder" land in dataFolder.
		public static string dataPath { get { return Path.Combine(persistentDataPath, "Data"); } }

		public static string persistentDataPath {
			get {
				string path = Path.GetFullPath(Host.dataFolder);
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static bool isPlaying { get { return true; } }
		public static RuntimePlatform platform { get { return Host.platform; } }
		public static SystemLanguage systemLanguage { get { return Host.language; } }
		public static int targetFrameRate { get; set; }

		// The start has already made the level's objects; the operation completes next frame.
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName) {
			return new AsyncOperation(1);
		}

		public static void OpenURL(string url) {
			Console.Out.WriteLine("OpenURL: " + url);
		}

		public static void Quit() {
			Host.quitRequested = true;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		// Runs on with the frames and, as on the device, while the app is in the background.
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) {
			Console.Out.WriteLine(message);
		}

		public static void LogWarning(object message) {
			Console.Out.WriteLine("Warning: " + message);
		}

		public static void LogError(object message) {
			Console.Out.WriteLine("Error: " + message);
		}
	}

	// Lines of key, type and value separated by tabs in <persistentDataPath>/prefs.txt, read on
	// first use and written on every change.
	public static class PlayerPrefs
	{
		static Dictionary<string, string[]> values;

		static string file { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		static Dictionary<string, string[]> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string[]>();
					if (File.Exists(file)) {
						foreach (string line in File.ReadAllLines(file)) {
							string[] p = line.Split('\t');
							if (p.Length == 3) values[Unescape(p[0])] = new string[] { p[1], Unescape(p[2]) };
						}
					}
				}
				return values;
			}
		}

		internal static void Forget() {
			values = null;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static float GetFloat(string key, float defaultValue = 0) {
			string s = Get(key, "float");
			return s != null ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "") {
			string s = Get(key, "string");
			return s != null ? s : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "string", value); }

		public static void Save() {
			var lines = new List<string>();
			foreach (KeyValuePair<string, string[]> kv in Values) lines.Add(Escape(kv.Key) + "\t" + kv.Value[0] + "\t" + Escape(kv.Value[1]));
			File.WriteAllLines(file, lines.ToArray());
		}

		static string Get(string key, string type) {
			string[] v;
			return Values.TryGetValue(key, out v) && v[0] == type ? v[1] : null;
		}

		static void Set(string key, string type, string value) {
			Values[key] = new string[] { type, value };
			Save();
		}

		static string Escape(string s) {
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s) {
			var b = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) {
					c = s[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				b.Append(c);
			}
			return b.ToString();
		}
	}

	public static class Resources
	{
		static Dictionary<string, List<Object>> assets = new Dictionary<string, List<Object>>();

		// Hook for the start: what Load answers for the path (one path may hold assets of several
		// types, as in the engine). A GameObject registered here becomes a prefab: out of the
		// hierarchy (not found, not updated), cloned by Instantiate. Register it before adding its
		// components so that they do not wake.
		public static void Register(string path, Object asset) {
			if (!assets.ContainsKey(path)) assets[path] = new List<Object>();
			assets[path].Add(asset);
			GameObject go = asset is Component ? ((Component)asset).gameObject : asset as GameObject;
			if (go) GameObject.ChangeActive(go, delegate { go.asset = true; });
		}

		internal static void Clear() {
			assets.Clear();
		}

		public static Object Load(string path) {
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance) {
			List<Object> list;
			return assets.TryGetValue(path, out list) ? list.Find(a => a && systemTypeInstance.IsInstanceOfType(a)) : null;
		}

		public static AsyncOperation UnloadUnusedAssets() {
			return new AsyncOperation(0);
		}
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	// Fed by Host.AddTouch/Host.KeyUp, visible during the next frame only.
	public static class Input
	{
		internal static List<Touch> touchList = new List<Touch>(), nextTouches = new List<Touch>();
		internal static List<KeyCode> keysUp = new List<KeyCode>(), nextKeysUp = new List<KeyCode>();

		public static bool multiTouchEnabled { get; set; }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }

		public static Touch GetTouch(int index) {
			return touchList[index];
		}

		public static bool GetKeyUp(KeyCode key) {
			return keysUp.Contains(key);
		}
	}

	// Reads the data at once (a file, or a GET from this machine) for its error, and is done from
	// the next frame on, so that the game sees the same order every run. Any other URL fails. The
	// game takes only the texture, and nothing decodes it: it is 0 x 0.
	public sealed class WWW : IDisposable
	{
		static HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

		string _error;
		int doneFrame;

		public WWW(string url) {
			this.url = url;
			doneFrame = Time.frameCount + 1;
			try {
				if (url.StartsWith("http://127.0.0.1") || url.StartsWith("http://localhost")) {
					HttpResponseMessage r = http.GetAsync(url).Result;
					if (!r.IsSuccessStatusCode) _error = (int)r.StatusCode + " " + r.ReasonPhrase;
				} else if (url.StartsWith("file://")) {
					File.ReadAllBytes(new Uri(url).LocalPath);
				} else if (!url.Contains("://")) {
					File.ReadAllBytes(url);
				} else {
					_error = "Couldn't resolve host name";
				}
			} catch (Exception e) {
				_error = e.GetBaseException().Message;
			}
		}

		public string url { get; private set; }
		public bool isDone { get { return Time.frameCount >= doneFrame; } }
		public float progress { get { return isDone ? 1 : 0; } }
		public string error { get { return isDone ? _error : null; } }
		public Texture2D textureNonReadable { get { return new Texture2D(0, 0); } }

		public void Dispose() {}
	}

	public static class Handheld
	{
		public static void ClearShaderCache() {}
	}

	public sealed class Shader : Object
	{
		public static Shader Find(string name) {
			var s = new Shader();
			s.name = name;
			return s;
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) {
			this.text = text;
		}

		public string text { get; private set; }
	}

	public class Material : Object
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material(Shader shader) {
			this.shader = shader;
			color = Color.white;
		}

		public Material(Material source) {
			name = source.name;
			shader = source.shader;
			color = source.color;
			mainTexture = source.mainTexture;
			floats = new Dictionary<string, float>(source.floats);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		public Shader shader { get; set; }
		public Color color { get; set; }
		public Texture mainTexture { get; set; }

		public bool HasProperty(string propertyName) {
			return propertyName == "_Color" || propertyName == "_MainTex" || floats.ContainsKey(propertyName);
		}

		public void SetFloat(string propertyName, float value) {
			floats[propertyName] = value;
		}

		public Vector2 GetTextureOffset(string propertyName) {
			Vector2 v;
			return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) {
			offsets[propertyName] = offset;
		}
	}

	// material gives this renderer its own copy on first use, as in Unity.
	public class Renderer : Component
	{
		Material mat;
		bool own;

		public Material sharedMaterial {
			get {
				if (ReferenceEquals(mat, null)) mat = new Material((Shader)null);
				return mat;
			}
			set {
				mat = value;
				own = false;
			}
		}

		public Material material {
			get {
				if (!own) {
					mat = new Material(sharedMaterial);
					own = true;
				}
				return mat;
			}
			set {
				mat = value;
				own = true;
			}
		}

		internal override void Cloned() {
			own = false;
		}
	}

	public sealed class Rigidbody : Component
	{
		public void Sleep() {}
	}

	public sealed class Camera : Behaviour
	{
		public Camera() {
			cullingMask = -1;
			orthographicSize = 5;
			aspect = 640f / 960f;
		}

		// Width over height; the game's screens are 640 x 960.
		public float aspect { get; set; }
		public int cullingMask { get; set; }
		public float orthographicSize { get; set; }

		// The enabled camera of an active object named "Main Camera", else the first enabled one.
		public static Camera main {
			get {
				Camera first = null;
				foreach (GameObject go in GameObject.all) {
					Camera c = go.GetComponent<Camera>();
					if (!c || !c.enabled || !go.activeInHierarchy) continue;
					if (go.name == "Main Camera") return c;
					if (!first) first = c;
				}
				return first;
			}
		}
	}

	public sealed class HideInInspector : Attribute {}

	public sealed class SerializeField : Attribute {}
}
