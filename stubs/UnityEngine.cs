// Stand-in for the Unity engine (UnityEngine): not the engine, only the members that the game's
// scripts, the other stand-ins and the start program call, with plain working behaviour so that the
// scripts run on .NET. Host is the start program's entry to the scenes and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		internal virtual Object Copy () { var o = (Object)MemberwiseClone(); o.destroyed = false; return o; }

		public static T Instantiate<T> (T original) where T : Object { return (T)Place(original.Copy()); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var from = ((GameObject)original).transform;
			var go = (GameObject)original.Copy();
			var turn = rotation * Quaternion.Inverse(from.rotation);
			// The copy's children keep their places and turns relative to it.
			foreach (var t in go.Tree()) {
				t.position = position + turn * (t.position - from.position);
				t.rotation = turn * t.rotation;
			}
			return Place(go);
		}

		static Object Place (Object o)
		{
			o.name += "(Clone)";
			if (o is GameObject go) Host.Wake(go);
			return o;
		}

		public static void Destroy (Object obj, float t = 0)
		{
			double due, at = Host.now + t;
			if (obj is GameObject go && go && (!Host.doomed.TryGetValue(go, out due) || at < due)) Host.doomed[go] = at;
			else if (obj is Mesh) obj.destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, inScene = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was) Host.Wake(this);
		}

		public T GetComponent<T> () where T : Component { return (T)components.FirstOrDefault(c => c is T); }

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T();
			Attach(c);
			Host.Wake(this);
			return c;
		}

		internal void Attach (Component c) { c.gameObject = this; components.Add(c); }

		/// <summary>Its transform and those of all below it.</summary>
		internal IEnumerable<Transform> Tree () { return new[] { transform }.Concat(transform.children.SelectMany(c => c.gameObject.Tree())); }

		public static GameObject Find (string name) { return Host.Objects.FirstOrDefault(o => o.name == name); }

		public static GameObject FindGameObjectWithTag (string tag) { return Host.Objects.FirstOrDefault(o => o.tag == tag); }

		internal override Object Copy ()
		{
			var go = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			go.transform.position = transform.position;
			go.transform.rotation = transform.rotation;
			go.transform.localScale = transform.localScale;
			foreach (var c in components.Where(c => c != transform)) go.Attach(c.Clone());
			foreach (var child in transform.children) ((GameObject)child.gameObject.Copy()).transform.parent = go.transform;
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		internal virtual Component Clone () { return (Component)Copy(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component Clone ()
		{
			var b = (MonoBehaviour)base.Clone();
			b.awoken = b.started = false;
			return b;
		}

		public void Invoke (string methodName, float time) { InvokeRepeating(methodName, time, -1); }

		/// <summary>A rate below 0 calls it once.</summary>

		public void InvokeRepeating (string methodName, float time, float repeatRate) { Host.timers.Add(new Host.Timer { owner = this, method = methodName, due = Host.now + time, repeat = repeatRate }); }

		public void StartCoroutine (IEnumerator routine) { Host.Step(new Host.Timer { owner = this, routine = routine }); }

		internal bool Live { get { return gameObject.inScene && gameObject.activeInHierarchy && enabled; } }

		internal void Call (string method)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(this, null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
	}

	/// <summary>
	/// What the engine's player does around the scripts: builds a scene by its build index with the
	/// builder registered for it, wakes its scripts and runs frames of game time.
	/// </summary>
	public static class Host
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public float repeat;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly Dictionary<GameObject, double> doomed = new Dictionary<GameObject, double>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly HashSet<string> buttons = new HashSet<string>();
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		internal static double now;
		static bool building;
		static int? next;

		/// <summary>The build index of the loaded scene.</summary>
		public static int scene { get; private set; }
		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;

		/// <summary>The active objects of the loaded scene, in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => o.activeInHierarchy).ToList(); } }

		public static void Register (int index, Action build) { builders[index] = build; }

		/// <summary>Starts the game afresh, as a launch on the phone: time 0, stored prefs read again.</summary>
		public static void Boot (int index)
		{
			now = 0;
			Time.timeScale = 1;
			quit = false;
			keys.Clear();
			buttons.Clear();
			PlayerPrefs.Reload();
			Load(index);
		}

		/// <summary>Takes an object made by a builder out of the scene, to serve as a prefab.</summary>
		public static GameObject Asset (GameObject go)
		{
			Remove(go);
			return go;
		}

		/// <summary>The phone's key, down for the next frame.</summary>
		public static void Press (KeyCode key) { keys.Add(key); }

		/// <summary>Holds or lets go of an input button such as "Fire1".</summary>
		public static void Hold (string button, bool down)
		{
			if (down) buttons.Add(button);
			else buttons.Remove(button);
		}

		/// <summary>Runs one frame of the given length in real seconds; true when it ended by loading a scene.</summary>
		public static bool Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			// A script made live by another's Start starts in the same frame.
			List<MonoBehaviour> live;
			while ((live = Live()).Any(b => !b.started)) {
				foreach (var b in live.Where(b => !b.started && b.Live)) { b.started = true; b.Call("Start"); }
			}
			foreach (var b in live.Where(b => b.started && b.Live)) b.Call("FixedUpdate");
			foreach (var b in live.Where(b => b.started && b.Live)) b.Call("Update");
			foreach (var t in timers.ToList()) {
				if (!t.owner.gameObject.inScene) timers.Remove(t);
				else if (t.due <= now && t.routine != null) Step(t);
				else if (t.due <= now) {
					if (t.repeat < 0) timers.Remove(t);
					else t.due += t.repeat;
					t.owner.Call(t.method);
				}
			}
			foreach (var body in Objects.Select(o => o.GetComponent<Rigidbody>()).Where(r => r))
				body.transform.position += body.velocity * Time.deltaTime;
			Camera.current = Objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
			foreach (var b in live.Where(b => b.Live)) b.Call("OnWillRenderObject");
			Camera.current = null;
			keys.Clear();
			foreach (var d in doomed.Where(d => d.Value <= now).ToList()) {
				doomed.Remove(d.Key);
				Remove(d.Key);
				Kill(d.Key);
			}
			if (next == null) return false;
			Load(next.Value);
			return true;
		}

		static List<MonoBehaviour> Live () { return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.Live).ToList(); }

		internal static void LoadNext (int index) { next = index; }

		static void Load (int index)
		{
			foreach (var o in objects.ToList()) Kill(o);
			objects.Clear();
			timers.Clear();
			doomed.Clear();
			next = null;
			building = true;
			builders[index]();
			building = false;
			scene = index;
			foreach (var o in objects.ToList()) Wake(o);
		}

		/// <summary>Awake, once, for the scripts of an object that is active in the scene, and of its children.</summary>
		internal static void Wake (GameObject go)
		{
			if (building || !go.inScene || !go.activeInHierarchy) return;
			foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList()) {
				b.awoken = true;
				b.Call("Awake");
			}
			foreach (var child in go.transform.children.ToList()) Wake(child.gameObject);
		}

		internal static void Step (Timer t)
		{
			try {
				if (!t.routine.MoveNext()) { timers.Remove(t); return; }
				var wait = t.routine.Current as WaitForSeconds;
				t.due = now + (wait != null ? wait.seconds : 0);
				if (!timers.Contains(t)) timers.Add(t);
			}
			catch (Exception e) {
				timers.Remove(t);
				Debug.LogException(e);
			}
		}

		static void Remove (GameObject go)
		{
			foreach (var t in go.Tree()) {
				t.gameObject.inScene = false;
				objects.Remove(t.gameObject);
			}
		}

		static void Kill (GameObject go)
		{
			foreach (var t in go.Tree()) {
				t.gameObject.destroyed = true;
				foreach (var c in t.gameObject.components) c.destroyed = true;
				foreach (var b in t.gameObject.components.OfType<MonoBehaviour>().Where(b => b.awoken)) b.Call("OnDestroy");
			}
		}
	}

	public static class Time
	{
		public static float time { get { return (float)Host.now; } }
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public static class Mathf
	{
		public static int Min (int a, int b) { return Math.Min(a, b); }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Host.keys.Contains(key); }
		public static bool GetButton (string buttonName) { return Host.buttons.Contains(buttonName); }
	}

	/// <summary>Stored in a small text file, "key=value" a line, named by PLAYERPREFS_FILE.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string path;

		static Dictionary<string, int> Values {
			get {
				var p = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
				if (values == null || p != path) {
					path = p;
					values = File.Exists(p) ? File.ReadAllLines(p).Select(l => l.Split('=')).ToDictionary(f => f[0], f => int.Parse(f[1])) : new Dictionary<string, int>();
				}
				return values;
			}
		}

		internal static void Reload () { values = null; }

		public static int GetInt (string key)
		{
			int value;
			Values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value));
		}
	}

	public static class Application
	{
		public static void LoadLevel (int index) { Host.LoadNext(index); }
		public static void OpenURL (string url) { Debug.Log("Opens " + url); }
		public static void Quit () { Debug.Log("The game quits"); Host.quit = true; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogException (Exception exception) { Console.WriteLine(exception.GetType().Name + ": " + exception.Message); }
	}

	public static class Handheld
	{
		public static void Vibrate () { Debug.Log("The phone vibrates"); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
