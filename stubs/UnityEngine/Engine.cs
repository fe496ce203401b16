// Stand-in for the Unity 4 engine's player (see Objects.cs): the player loop, scene loading from the
// host's build list, coroutines, PlayerPrefs, Time, Input and the console. Engine is the host's side:
// what a real player does from its build settings, its window and its devices.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; public int frame; }

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		internal static readonly HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static bool building;
		internal static string pendingLevel;

		/// <summary>The build list: index i is build index i.</summary>
		public static string[] levels = new string[0];
		/// <summary>The scene builders by scene name: each creates that scene's objects.</summary>
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		public static float step = 0.02f;
		public static int frameCount { get; private set; }
		public static string loadedLevelName { get; private set; }
		public static int loadedLevel { get; private set; }
		public static string absoluteURL = "";
		public static readonly List<string> openedURLs = new List<string>();
		/// <summary>Every script exception and error logged, as the console keeps them.</summary>
		public static readonly List<string> errors = new List<string>();
		public static string prefsFile;
		public static TextWriter output = Console.Out, console = Console.Error;

		/// <summary>Loads a scene at once, as the player does with its first scene.</summary>
		public static void LoadNow(string level)
		{
			if (Array.IndexOf(levels, level) < 0)
			{
				LogError("Level '" + level + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject g in scene.ToArray())
				if (!Root(g.transform).gameObject.kept)
					Kill(g);
			loadedLevel = Array.IndexOf(levels, level);
			loadedLevelName = level;
			output.WriteLine("scene: " + level);
			building = true;
			try { builders[level](); }
			finally { building = false; }
			foreach (GameObject g in scene.ToArray())
				Wake(g);
		}

		public static void Frame()
		{
			frameCount++;
			Time.time = frameCount * step;
			MonoBehaviour[] live = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour b in live)
				if (!b.started && Live(b))
				{
					b.started = true;
					Call(b, "Start", null);
				}
			foreach (MonoBehaviour b in live)
				if (b.started && Live(b))
					Call(b, "Update", null);
			foreach (Routine r in routines.ToArray())
				if (!r.owner.gameObject.activeInHierarchy || r.owner.destroyed)
					routines.Remove(r);
				else if (r.frame < frameCount && Time.time >= r.until - 0.0001f)
					Resume(r);
			// Bodies move by velocity alone, after Update and coroutines, with no gravity or
			// collisions; Unity steps physics before Update and applies Physics.gravity.
			foreach (Rigidbody body in scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody>())
				body.transform.position += body.velocity * step;
			foreach (MonoBehaviour b in live)
				if (b.started && Live(b))
					Call(b, "LateUpdate", null);
			foreach (KeyValuePair<Object, float> d in doomed.ToArray())
				if (Time.time >= d.Value - 0.0001f)
				{
					doomed.Remove(d);
					Kill(d.Key);
				}
			released.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadNow(level);
			}
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0; i--)
				Frame();
		}

		public static void Press(KeyCode key) { held.Add(key); }

		public static void Release(KeyCode key)
		{
			held.Remove(key);
			released.Add(key);
		}

		/// <summary>a and b collide (or part): the physics engine's collision messages to both.</summary>
		public static void Touch(GameObject a, GameObject b, bool enter)
		{
			if (a.collider != null && b.collider != null && (ignored.Contains(Tuple.Create(a.collider, b.collider)) || ignored.Contains(Tuple.Create(b.collider, a.collider))))
				return;
			string message = enter ? "OnCollisionEnter" : "OnCollisionExit";
			Send(a, message, new Collision(b));
			Send(b, message, new Collision(a));
		}

		/// <summary>Takes an object out of the scene as a prefab that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject g)
		{
			g.prefab = true;
			scene.Remove(g);
			foreach (Transform child in g.transform.children)
				Prefab(child.gameObject);
			return g;
		}

		/// <summary>Every active object, roots and children, in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects() { return scene.Where(g => g.activeInHierarchy).ToArray(); }

		public static IEnumerable<Component> Components(GameObject g) { return g.components.ToArray(); }

		/// <summary>Ends the session: every object, kept or not, the prefs, time, keys and logs.</summary>
		public static void Reset()
		{
			foreach (GameObject g in scene.ToArray())
				Kill(g);
			doomed.Clear(); routines.Clear(); held.Clear(); released.Clear(); prefs.Clear(); ignored.Clear();
			errors.Clear(); openedURLs.Clear();
			frameCount = 0;
			Time.time = 0;
			absoluteURL = "";
			pendingLevel = prefsFile = null;
		}

		public static void LoadPrefs(string file)
		{
			prefsFile = file;
			if (!File.Exists(file))
				return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] part = line.Split('\t');
				if (part.Length == 3)
					prefs[part[0]] = part[1] == "int" ? int.Parse(part[2], CultureInfo.InvariantCulture) : part[1] == "float" ? (object)float.Parse(part[2], CultureInfo.InvariantCulture) : part[2];
			}
		}

		public static IEnumerable<string> Prefs()
		{
			return prefs.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
		}

		/// <summary>Sends a message to every script on g; returns how many received it.</summary>
		public static int Send(GameObject g, string methodName, object value)
		{
			int received = 0;
			foreach (Component c in g.components.ToArray())
				if (Call(c, methodName, value))
					received++;
			return received;
		}

		internal static bool Call(Component c, string methodName, object value)
		{
			Tuple<Type, string> key = Tuple.Create(c.GetType(), methodName);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
			if (method == null)
				return false;
			try
			{
				object result = method.Invoke(c, method.GetParameters().Length == 1 ? new[] { value } : null);
				if (result is IEnumerator)
					StartRoutine((MonoBehaviour)c, (IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + c + "." + methodName + "\n" + e.InnerException.StackTrace);
			}
			return true;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Resume(r);
		}

		static void Resume(Routine r)
		{
			try
			{
				if (r.body.MoveNext())
				{
					WaitForSeconds wait = r.body.Current as WaitForSeconds;
					r.frame = frameCount;
					// Any yield other than WaitForSeconds, including a nested coroutine, waits
					// only one frame, while Unity waits for a yielded coroutine to finish. r.frame
					// stops the routine from resuming again in the frame it yielded.
					r.until = Time.time + (wait == null ? 0 : wait.seconds);
					return;
				}
			}
			catch (Exception e)
			{
				LogError(e.GetType().Name + ": " + e.Message + " in a coroutine of " + r.owner);
			}
			routines.Remove(r);
		}

		internal static void LogError(string message)
		{
			errors.Add(message);
			console.WriteLine("error: " + message);
		}

		static bool Live(Behaviour b) { return b.enabled && !b.destroyed && b.gameObject.components.Contains(b) && b.gameObject.activeInHierarchy; }

		internal static GameObject GameObjectOf(Object o) { return o as GameObject ?? ((Component)o).gameObject; }

		static Transform Root(Transform t) { return t.parent == null ? t : Root(t.parent); }

		/// <summary>Awake for each script of g and its children that is active and not yet awake.</summary>
		internal static void Wake(GameObject g)
		{
			if (building || !g.activeInHierarchy)
				return;
			foreach (Component c in g.components.ToArray())
				if (!c.awoken)
				{
					c.awoken = true;
					Call(c, "Awake", null);
				}
			foreach (Transform child in g.transform.children.ToArray())
				Wake(child.gameObject);
		}

		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject g = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			g.tag = original.tag;
			g.activeSelf = original.activeSelf;
			g.transform.position = original.transform.position;
			g.transform.rotation = original.transform.rotation;
			g.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Skip(1))
			{
				Component copy = c.Copy();
				copy.gameObject = g;
				copy.awoken = copy.started = false;
				g.components.Add(copy);
			}
			g.transform.parent = parent;
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, g.transform);
			return g;
		}

		static void Kill(Object o)
		{
			o.destroyed = true;
			GameObject g = o as GameObject;
			if (g == null)
			{
				((Component)o).gameObject.components.Remove((Component)o);
				return;
			}
			scene.Remove(g);
			g.transform.parent = null;
			foreach (Transform child in g.transform.children.ToArray())
				Kill(child.gameObject);
			foreach (Component c in g.components)
				c.destroyed = true;
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.levels.Length)
				Engine.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
			else
				Engine.pendingLevel = Engine.levels[index];
		}

		/// <summary>
		/// Unity loads in the background and returns an AsyncOperation; this only queues the same
		/// end-of-frame load as LoadLevel.
		/// </summary>
		public static void LoadLevelAsync(string name) { LoadLevel(name); }

		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static string loadedLevelName { get { return Engine.loadedLevelName; } }
		public static int levelCount { get { return Engine.levels.Length; } }
		public static string absoluteURL { get { return Engine.absoluteURL; } }

		/// <summary>
		/// The address is recorded and printed instead of being opened in a browser as in Unity.
		/// </summary>
		public static void OpenURL(string url)
		{
			Engine.openedURLs.Add(url);
			Engine.output.WriteLine("open: " + url);
		}
	}

	/// <summary>Kept in memory; Save writes the host's prefs file, if it named one.</summary>
	public static class PlayerPrefs
	{
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Engine.prefs[key] = value; }
		public static void SetFloat(string key, float value) { Engine.prefs[key] = value; }
		public static void SetString(string key, string value) { Engine.prefs[key] = value; }
		public static bool HasKey(string key) { return Engine.prefs.ContainsKey(key); }
		public static void DeleteAll() { Engine.prefs.Clear(); }

		/// <summary>
		/// Nothing is written unless LoadPrefs named a file; each line holds key, type and value
		/// separated by tabs, sorted by key.
		/// </summary>
		public static void Save()
		{
			if (Engine.prefsFile != null)
				File.WriteAllLines(Engine.prefsFile, Engine.Prefs());
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Engine.prefs.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}
	}

	public static class Time
	{
		/// <summary>
		/// This is always Engine.step, 0.02 s by default; in Unity it is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.step; } }
		public static float time { get; internal set; }
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return Engine.released.Contains(key); }
	}

	public static class Debug
	{
		/// <summary>
		/// Log lines go to Engine.console, which is standard error unless the host replaces it.
		/// </summary>
		public static void Log(object message) { Engine.console.WriteLine(message); }
		public static void LogWarning(object message) { Engine.console.WriteLine("warning: " + message); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
