// Stand-in for the Unity engine, which can't be had here: objects, components, the MonoBehaviour
// life cycle, coroutines, Invoke, simulated time, scene loading and the small static services the
// game's scripts call. Only what the scripts, the host and the tests use; no rendering or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum KeyCode { None, Escape }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class Object
	{
		[NonSerialized] string objectName;
		[NonSerialized] internal bool destroyed;

		public virtual string name { get { return objectName ?? string.Empty; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>Copies a GameObject (or a component's GameObject) with its children and components.</summary>
		public static Object Instantiate(Object original)
		{
			if (original is Component c) return Engine.Clone(c.gameObject).GetComponent(c.GetType());
			if (original is GameObject g) return Engine.Clone(g);
			// Anything that is neither a GameObject nor a component comes back as the same object
			// in this stub, whereas Unity makes a copy.
			return original;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		public static void Destroy(Object obj)
		{
			// Destruction happens at once in this stub, whereas Unity defers it to the end of the
			// current frame.
			if (obj is GameObject g) Engine.DestroyObject(g);
			else if (obj is Component c && c.gameObject != null) { c.gameObject.components.Remove(c); c.destroyed = true; }
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject g = obj as GameObject ?? (obj as Component)?.gameObject;
			if (g != null) g.transform.root.gameObject.keep = true;
		}

		public static Object FindObjectOfType(Type type) { return Engine.FindAll(type).FirstOrDefault(); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T>() where T : Object { return Engine.FindAll(typeof(T)).Cast<T>().ToArray(); }
	}

	public class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool keep;
		bool active = true;
		public string tag = "Untagged";

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			AddComponent<Transform>();
			if (inScene) Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			// Activation here only runs Awake on components that have not yet woken. Unity also
			// calls OnEnable, and OnDisable when deactivating.
			if (activeInHierarchy) Engine.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Engine.AwakeComponent(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform.children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour mb && Engine.Call(mb, methodName, value)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		[NonSerialized] GameObject owner;
		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner == null ? null : owner.transform; } }
		public override string name { get { return owner == null ? string.Empty : owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		/// <summary>World position: the parents' positions added up (the stand-in ignores parent rotation and scale).</summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Quaternion rotation
		{
			get { return Quaternion.Euler(localEulerAngles); }
			set { localEulerAngles = value.eulerAngles; }
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin, anchorMax, anchoredPosition, sizeDelta;
	}

	public class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingOn;
		internal bool done;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		internal float until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
		[NonSerialized] internal List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine();
			co.stack.Push(routine);
			coroutines.Add(co);
			Engine.Advance(co);
			return co;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.done = true; coroutines.Remove(routine); } }
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Time.time + time }); }
		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>The stand-in's own driver: frames, scenes, and the objects that live in them.</summary>
	public static class Engine
	{
		internal class Pending { public MonoBehaviour target; public string method; public float due; }

		/// <summary>Seconds of simulated time a frame takes at time scale 1 (a power of two, so times add up exactly).</summary>
		public const float FrameTime = 1f / 64;
		internal static List<GameObject> objects = new List<GameObject>();
		/// <summary>Every object of the loaded scenes, active or not.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects; } }
		internal static List<Pending> invokes = new List<Pending>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string pendingScene;
		static bool loading;
		internal static string activeScene = string.Empty;

		/// <summary>Registers the code that creates a scene's objects, as the scene file would in Unity.</summary>
		public static void RegisterScene(string sceneName, Action build) { scenes[sceneName] = build; }

		/// <summary>Forgets every object, scene and stored setting and sets time back to zero.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray()) DestroyObject(g);
			invokes.Clear(); scenes.Clear(); pendingScene = null; activeScene = string.Empty;
			Time.Reset(); PlayerPrefs.DeleteAll(); Input.Release(); AudioListener.volume = 1; RenderSettings.skybox = null;
			Application.quitRequested = false;
		}

		internal static void RequestScene(string sceneName) { pendingScene = sceneName; }

		/// <summary>Loads a scene now: every object not kept by DontDestroyOnLoad goes, then the builder runs and its objects wake.</summary>
		public static void LoadNow(string sceneName)
		{
			if (!scenes.ContainsKey(sceneName)) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded"); return; }
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null && !g.keep) DestroyObject(g);
			activeScene = sceneName;
			loading = true;
			try { scenes[sceneName](); } finally { loading = false; }
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy) AwakeTree(g);
		}

		/// <summary>Runs one frame: Start and Update, then coroutines, Invokes and a pending scene load.</summary>
		public static void Step()
		{
			Time.Advance(FrameTime);
			foreach (MonoBehaviour mb in Live())
			{
				if (mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
				// In this stub a component's first frame runs only Start, and its first Update
				// comes a frame later. Unity calls Start and then Update in that same first frame.
				if (!mb.started)
				{
					mb.started = true;
					object r = Run(mb, "Start");
					if (r is IEnumerator e) mb.StartCoroutine(e);
				}
				else Run(mb, "Update");
			}
			foreach (MonoBehaviour mb in Live())
			{
				if (!mb.gameObject.activeInHierarchy) { mb.coroutines.Clear(); continue; }
				foreach (Coroutine co in mb.coroutines.ToArray())
					if (!co.done && !mb.destroyed && Ready(co)) Advance(co);
				mb.coroutines.RemoveAll(c => c.done);
			}
			foreach (Pending p in invokes.ToArray())
			{
				if (p.target.destroyed) { invokes.Remove(p); continue; }
				if (Time.time < p.due) continue;
				invokes.Remove(p);
				Run(p.target, p.method);
			}
			Input.Release();
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadNow(s); }
		}

		/// <summary>Runs frames for that many seconds of frames (they run even while the time scale is 0).</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !Application.quitRequested; i++) Step();
		}

		static List<MonoBehaviour> Live()
		{
			return objects.ToArray().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>().ToList();
		}

		static bool Ready(Coroutine co)
		{
			switch (co.waitingOn)
			{
				case WaitForSeconds w: return Time.time >= w.until;
				case Coroutine inner: return inner.done;
				default: return true;
			}
		}

		/// <summary>Runs a coroutine up to its next yield.</summary>
		internal static void Advance(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogError("Exception: " + e); co.stack.Clear(); break; }
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) w.until = Time.time + w.seconds;
				co.waitingOn = y;
				return;
			}
			co.done = true;
		}

		internal static void AwakeTree(GameObject g)
		{
			if (loading) return;
			foreach (Component c in g.components.ToArray()) AwakeComponent(c);
			foreach (Transform child in g.transform.children.ToArray())
				if (child.gameObject.activeSelf) AwakeTree(child.gameObject);
		}

		internal static void AwakeComponent(Component c)
		{
			if (loading || !(c is MonoBehaviour mb) || mb.awoken) return;
			mb.awoken = true;
			Run(mb, "Awake");
		}

		static object Run(MonoBehaviour mb, string method)
		{
			return Invoke(mb, Find(mb.GetType(), method, 0), null);
		}

		/// <summary>An exception in a script is logged and the frame goes on, as in Unity.</summary>
		static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			if (m == null) return null;
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogError("Exception: " + e.InnerException); return null; }
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		static MethodInfo Find(Type type, string method, int args)
		{
			if (methods.TryGetValue((type, method, args), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args);
			}
			return methods[(type, method, args)] = found;
		}

		/// <summary>Calls a method by name with an optional argument, as SendMessage does; false when there is none.</summary>
		internal static bool Call(MonoBehaviour mb, string method, object value)
		{
			MethodInfo m = value != null ? Find(mb.GetType(), method, 1) : null;
			if (m != null && m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) { Invoke(mb, m, new[] { value }); return true; }
			m = Find(mb.GetType(), method, 0);
			if (m == null) return false;
			object r = Invoke(mb, m, null);
			if (r is IEnumerator e) mb.StartCoroutine(e);
			return true;
		}

		internal static void DestroyObject(GameObject g)
		{
			foreach (Transform child in g.transform.children.ToArray()) DestroyObject(child.gameObject);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove(g);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		}

		internal static IEnumerable<Object> FindAll(Type type)
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType);
		}

		/// <summary>Copies an object tree; fields that point into the tree point into the copy.</summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(original, original.transform.parent, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
			if (copy.activeInHierarchy) AwakeTree(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			bool wasLoading = loading;
			loading = true;
			copy.SetActive(original.activeSelf);
			copy.transform.parent = parent;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components.Skip(1))
				map[c] = copy.AddComponent(c.GetType());
			loading = wasLoading;
			foreach (Transform child in original.transform.children.ToArray())
				CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || typeof(Events.UnityEvent).IsAssignableFrom(f.FieldType)) continue;
					object v = f.GetValue(from);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
					f.SetValue(to, v);
				}
			}
		}
	}

	public static class Time
	{
		static float now;
		public static float time { get { return now; } }
		public static float deltaTime { get; private set; }
		public static float timeScale = 1f;
		internal static void Advance(float step) { deltaTime = step * timeScale; now += deltaTime; }
		internal static void Reset() { now = 0; deltaTime = 0; timeScale = 1f; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1920 by 1080 in this stub, whereas Unity reports the real screen size.
		/// </summary>
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>The stand-in's way to press a key: it stays down for the next frame.</summary>
		public static void Press(KeyCode key) { down.Add(key); }
		internal static void Release() { down.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		/// <summary>
		/// Always false in this stub.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static bool quitRequested;
		/// <summary>
		/// Only logs the URL, whereas Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		/// <summary>
		/// Only logs and sets quitRequested, which the host loop and Engine.Run check, whereas
		/// Unity closes the player.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); quitRequested = true; }
		public static void LoadLevel(string sceneName) { SceneManagement.SceneManager.LoadScene(sceneName); }
	}

	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>The stand-in's listing of what is stored, for the host.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }
		static string file;
		/// <summary>The stand-in's reading of the host's --prefs FILE, where Save then writes.</summary>
		public static void Load(string path)
		{
			file = path;
			if (!System.IO.File.Exists(path)) return;
			foreach (var pair in System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, System.Text.Json.JsonElement>>(System.IO.File.ReadAllText(path)))
				values[pair.Key] = pair.Value.ValueKind == System.Text.Json.JsonValueKind.Number ? pair.Value.GetInt32() : (object)pair.Value.GetString();
		}
		public static void Save() { if (file != null) System.IO.File.WriteAllText(file, System.Text.Json.JsonSerializer.Serialize(values)); }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 1, so every run draws the same numbers, whereas Unity seeds its generator
		/// differently at each start.
		/// </summary>
		static System.Random random = new System.Random(1);
		public static void InitState(int seed) { random = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		/// <summary>
		/// The result here always stays below max, whereas Unity's float Range can return max
		/// itself.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();
		/// <summary>The art and sound prefabs aren't here: each name gives a blank placeholder prefab.</summary>
		public static Object Load(string path)
		{
			// Unity returns null for a path with no asset. Here a placeholder is made once per
			// path and is not placed in any scene.
			if (!loaded.TryGetValue(path, out GameObject prefab)) loaded[path] = prefab = new GameObject(path, false);
			return prefab;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class AudioSource : Behaviour
	{
		float level = 1f;
		/// <summary>Kept within 0..1, as Unity does.</summary>
		public float volume { get { return level; } set { level = Math.Clamp(value, 0f, 1f); } }
		public bool loop;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Sets isPlaying even on a disabled source and never clears it, whereas Unity plays the
		/// clip and refuses to play a disabled source.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public void SetInteger(string parameter, int value) { ints[parameter] = value; }
		public int GetInteger(string parameter) { return ints.TryGetValue(parameter, out int v) ? v : 0; }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public class Canvas : Behaviour { }

	public class Collider : Component { }

	public class Collision
	{
		public Collision(Collider other) { collider = other; }
		public Collider collider { get; private set; }
		public Transform transform { get { return collider.transform; } }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>A texture over downloaded bytes; a PNG header gives its size.</summary>
		public Texture2D(byte[] data)
		{
			if (data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			}
		}
	}

	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture.name }; }
	}

	public class Material : Object { }

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	/// <summary>A download: it finishes in its constructor, so runs repeat exactly.</summary>
	public class WWW
	{
		static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(2) };
		public string error { get; private set; }
		readonly byte[] bytes;
		readonly string url;

		public WWW(string url)
		{
			this.url = url;
			try
			{
				Uri uri = new Uri(url);
				bytes = uri.IsFile ? System.IO.File.ReadAllBytes(uri.LocalPath) : client.GetByteArrayAsync(uri).GetAwaiter().GetResult();
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
				bytes = new byte[0];
			}
		}

		public string text { get { return new System.IO.StreamReader(new System.IO.MemoryStream(bytes), System.Text.Encoding.UTF8).ReadToEnd(); } }
		public Texture2D texture { get { return new Texture2D(bytes) { name = url }; } }
	}

	/// <summary>The Android side is a host these machines lack: a static call is only logged.</summary>
	public class AndroidJavaClass
	{
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public void CallStatic(string methodName, params object[] args) { Debug.Log("AndroidJavaClass " + className + "." + methodName); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>Loads at the end of the current frame, as Unity does.</summary>
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
		public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
		public bool SetDestination(Vector3 target) { destination = target; return true; }
	}
}
