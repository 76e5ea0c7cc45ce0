// Stand-in for the Unity engine, not the engine itself: the player loop that the host steps,
// with the lifecycle, Invoke and coroutines of Unity 3, and the host-facing calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 0.02f;
		public static TextWriter Out = Console.Out;
		public static bool quit;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static int frame;
		internal static Vector3 mouse;
		internal static bool button, buttonBefore;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string levelToLoad;
		static bool building;
		static List<Call> invokes = new List<Call>();
		static List<Call> routines = new List<Call>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		class Call
		{
			public MonoBehaviour target;
			public string method;
			public IEnumerator body;
			public float due;
		}

		public static GameObject[] Objects { get { return objects.ToArray(); } }

		public static void Print(string line)
		{
			Out.WriteLine(line);
		}

		public static void RegisterScene(string name, Action builder)
		{
			scenes[name] = builder;
		}

		public static void LoadScene(string name)
		{
			levelToLoad = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.kept)
					Drop(go);
			Application.loadedLevelName = name;
			Print("-- scene " + name + " --");
			building = true;
			try { scenes[name](); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray())
				if (go.active)
					foreach (MonoBehaviour b in go.Behaviours())
						Awake(b);
			foreach (GameObject go in objects.ToArray())
				foreach (MonoBehaviour b in go.Behaviours())
					Refresh(b);
		}

		// The host sets the pointer for the next step: its position in pixels and the left button's state.
		public static void SetMouse(Vector3 position, bool down)
		{
			mouse = position;
			button = down;
		}

		public static void PressKey(KeyCode key)
		{
			keys.Add(key);
		}

		/// <summary>
		/// Each step runs FixedUpdate once and then Update once for every live behaviour, at one
		/// Time.time; Unity runs FixedUpdate zero or more times per frame, as its fixed timestep
		/// needs.
		/// </summary>
		public static void Step()
		{
			frame++;
			foreach (MonoBehaviour b in Live())
				Start(b);
			foreach (MonoBehaviour b in Live())
				if (Start(b))
					Invoke(b, "FixedUpdate");
			foreach (MonoBehaviour b in Live())
				if (Start(b))
					Invoke(b, "Update");
			float time = Time.time + 0.0001f;
			foreach (Call c in invokes.Where(c => c.due <= time).ToList())
			{
				invokes.Remove(c);
				if (!c.target.gameObject.dropped)
					Invoke(c.target, c.method);
			}
			foreach (Call c in routines.ToList())
			{
				if (!routines.Contains(c))
					continue;
				if (!c.target.gameObject.active || c.target.gameObject.dropped)
					routines.Remove(c);
				else if (c.due <= time)
					Advance(c);
			}
			buttonBefore = button;
			keys.Clear();
			if (levelToLoad != null)
				LoadScene(levelToLoad);
		}

		internal static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.ToArray().SelectMany(go => go.Behaviours()).Where(b => b.live);
		}

		static bool Start(MonoBehaviour b)
		{
			if (b.live && !b.started)
			{
				b.started = true;
				Invoke(b, "Start");
			}
			return b.live;
		}

		static void Awake(MonoBehaviour b)
		{
			if (b.awoken)
				return;
			b.awoken = true;
			Invoke(b, "Awake");
		}

		// Awake on first activation, then OnEnable or OnDisable where the object's or the behaviour's state changed.
		internal static void Activated(GameObject go)
		{
			if (building || go.dropped)
				return;
			if (go.active)
				foreach (MonoBehaviour b in go.Behaviours())
					Awake(b);
			foreach (MonoBehaviour b in go.Behaviours())
				Refresh(b);
			if (!go.active)
				routines.RemoveAll(c => c.target.gameObject == go);
		}

		internal static void Refresh(MonoBehaviour b)
		{
			bool live = b.awoken && b.enabled && b.gameObject.active && !b.gameObject.dropped;
			if (live == b.live)
				return;
			b.live = live;
			Invoke(b, live ? "OnEnable" : "OnDisable");
		}

		static void Drop(GameObject go)
		{
			go.dropped = true;
			foreach (MonoBehaviour b in go.Behaviours())
				Refresh(b);
			objects.Remove(go);
			invokes.RemoveAll(c => c.target.gameObject == go);
			routines.RemoveAll(c => c.target.gameObject == go);
		}

		// Calls a magic method by name, whatever its visibility; an exception is printed and the loop goes on.
		internal static object Invoke(MonoBehaviour b, string name)
		{
			string key = b.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			if (m == null)
				return null;
			try
			{
				return m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				PrintException(e.InnerException, b.GetType().Name + "." + name);
				return null;
			}
		}

		static void PrintException(Exception e, string where)
		{
			string frame = (e.StackTrace ?? "").Split('\n')[0].Trim();
			Print(e.GetType().Name + ": " + e.Message + " (in " + where + ") " + frame);
		}

		internal static void AddInvoke(MonoBehaviour b, string method, float delay)
		{
			invokes.Add(new Call { target = b, method = method, due = Time.time + delay });
		}

		internal static void CancelInvoke(MonoBehaviour b, string method)
		{
			invokes.RemoveAll(c => c.target == b && c.method == method);
		}

		internal static void StartCoroutine(MonoBehaviour b, string method)
		{
			IEnumerator body = Invoke(b, method) as IEnumerator;
			if (body == null)
				return;
			Call c = new Call { target = b, method = method, body = body };
			routines.Add(c);
			Advance(c);
		}

		internal static void StopCoroutine(MonoBehaviour b, string method)
		{
			routines.RemoveAll(c => c.target == b && c.method == method);
		}

		static void Advance(Call c)
		{
			try
			{
				if (!c.body.MoveNext())
				{
					routines.Remove(c);
					return;
				}
			}
			catch (Exception e)
			{
				routines.Remove(c);
				PrintException(e, c.target.GetType().Name + "." + c.method);
				return;
			}
			WaitForSeconds wait = c.body.Current as WaitForSeconds;
			// Only WaitForSeconds delays a coroutine; any other yielded value resumes it at the
			// next step, where Unity would, for example, wait for a yielded WWW to finish.
			c.due = Time.time + (wait != null ? wait.seconds : step / 2);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Moves only when the host calls Step, 0.02 per step, and timeScale is never read; Unity's
		/// time follows the real clock, scaled by timeScale.
		/// </summary>
		public static float time { get { return Engine.frame * Engine.step; } }
		/// <summary>
		/// Always 0.02, where Unity's follows the measured frame times.
		/// </summary>
		public static float smoothDeltaTime { get { return Engine.step; } }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool multiTouchEnabled;
		public static Vector3 mousePosition { get { return Engine.mouse; } }

		/// <summary>
		/// Only the left button, 0, can read as down; Unity also reports the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButton(int button)
		{
			return button == 0 && Engine.button;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Engine.button && !Engine.buttonBefore;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && !Engine.button && Engine.buttonBefore;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keys.Contains(key);
		}
	}

	public struct Resolution
	{
		public int width;
		public int height;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static int sleepTimeout;

		public static Resolution[] GetResolution
		{
			get { return new Resolution[] { new Resolution { width = width, height = height } }; }
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum SystemLanguage { English, German, Polish }

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string loadedLevelName = "";
		/// <summary>
		/// Fixed answers, never the editor and never online, unlike Unity, which reports the real
		/// ones.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }

		public static void LoadLevel(string name)
		{
			Engine.LoadLevel(name);
		}

		public static void Quit()
		{
			Engine.Print("-- quit --");
			Engine.quit = true;
		}
	}

	public static class iPhoneSettings
	{
		/// <summary>
		/// The same fixed identifier on every run, unlike Unity, which gave the device's own.
		/// </summary>
		public static string uniqueIdentifier { get { return "standin-device-0001"; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print(message == null ? "Null" : message.ToString());
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Does nothing here; Unity frees assets that nothing references any more.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}
	}

	// Kept in memory; the host loads them from and saves them to a file of lines "key<TAB>i|s<TAB>value".
	public static class PlayerPrefs
	{
		static SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteKey(string key)
		{
			values.Remove(key);
		}

		public static void Load(string path)
		{
			values.Clear();
			if (path == null || !File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] f = line.Split('\t');
				if (f.Length == 3)
					values[f[0]] = f[1] == "i" ? (object)int.Parse(f[2]) : f[2];
			}
		}

		public static void Write(TextWriter to)
		{
			foreach (KeyValuePair<string, object> v in values)
				to.WriteLine(v.Key + "\t" + (v.Value is int ? "i" : "s") + "\t" + v.Value);
		}

		public static void Save(string path)
		{
			using (StreamWriter w = new StreamWriter(path))
				Write(w);
		}
	}
}
