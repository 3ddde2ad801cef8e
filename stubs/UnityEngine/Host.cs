// Stand-in for the Unity engine: the player loop that loads the scenes of the build list and sends
// the scripts their messages. The start and the tests drive it; nothing here renders or simulates.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		public const float frameLength = 0.1f;
		public static bool quit;
		static string[] scenes = new string[0];
		static Action<string> builder;
		static List<GameObject> objects = new List<GameObject>();
		static List<Invocation> invokes = new List<Invocation>();
		static int pendingLevel = -1;
		internal static double time;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static List<Touch> touches = new List<Touch>();

		class Invocation {
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
		}

		/// <summary>
		/// Forgets everything from an earlier run, takes the scene names in build order and the
		/// builder of a scene's objects, and loads scene 0 at the next frame.
		/// </summary>
		public static void Start (string[] sceneNames, Action<string> build) {
			scenes = sceneNames;
			builder = build;
			quit = false;
			time = 0;
			keys.Clear();
			touches.Clear();
			PlayerPrefs.values.Clear();
			Time.timeScale = 1;
			AudioListener.volume = 1;
			QualitySettings.level = QualitySettings.defaultLevel;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			Camera.current = null;
			Terrain.activeTerrain = null;
			Load(0);
		}

		/// <summary>The loaded scene's objects, active or not.</summary>
		public static IReadOnlyList<GameObject> Objects {
			get { return objects; }
		}

		public static void Press (KeyCode key) {
			keys.Add(key);
		}

		public static void Touch (Touch touch) {
			touches.Add(touch);
		}

		/// <summary>Runs frames of frameLength until the given seconds have passed.</summary>
		public static void Wait (float seconds) {
			int frames = (int)Math.Round(seconds / frameLength);
			for (int i = 0; i < frames && !quit; i++)
				Frame(frameLength);
		}

		public static void Frame (float seconds) {
			if (pendingLevel >= 0) {
				Application.loadedLevel = pendingLevel;
				Application.loadedLevelName = scenes[pendingLevel];
				pendingLevel = -1;
				Console.WriteLine("[scene] " + Application.loadedLevelName + " loaded");
				builder(Application.loadedLevelName);
			}
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			// Awake for every behaviour that is not awake yet, then Start; repeated for objects that
			// those calls make active.
			bool woken = true;
			while (woken) {
				woken = false;
				foreach (MonoBehaviour b in Live().Where(b => !b.awake)) {
					b.awake = woken = true;
					Call(b, "Awake");
				}
				foreach (MonoBehaviour b in Live().Where(b => b.awake && !b.started)) {
					b.started = woken = true;
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in Live().Where(b => b.started))
				Call(b, "Update");
			RunInvokes();
			foreach (MonoBehaviour b in Live().Where(b => b.started))
				Call(b, "LateUpdate");
			keys.Clear();
			touches.Clear();
		}

		static List<MonoBehaviour> Live () {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static void Call (MonoBehaviour b, string method) {
			if (!b.gameObject.alive || !b.gameObject.activeInHierarchy || !b.enabled)
				return;
			MethodInfo m = Find(b.GetType(), method, 0);
			if (m != null)
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		/// <summary>The named instance method, public or private, of the type or its bases.</summary>
		internal static MethodInfo Find (Type type, string method, int parameters) {
			for (; type != null; type = type.BaseType) {
				foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == method && m.GetParameters().Length == parameters)
						return m;
			}
			return null;
		}

		static void RunInvokes () {
			while (true) {
				Invocation next = invokes.Where(i => i.due <= time).OrderBy(i => i.due).FirstOrDefault();
				if (next == null)
					return;
				if (next.rate > 0)
					next.due += next.rate;
				else
					invokes.Remove(next);
				MethodInfo m = Find(next.target.GetType(), next.method, 0);
				m.Invoke(next.target, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		internal static void Invoke (MonoBehaviour target, string method, float delay, float rate) {
			invokes.Add(new Invocation { target = target, method = method, due = time + delay, rate = rate });
		}

		internal static void Add (GameObject gameObject) {
			objects.Add(gameObject);
		}

		/// <summary>
		/// Drops the scene's objects and their pending invokes now; the level loads at the next
		/// frame.
		/// </summary>
		internal static void Load (int level) {
			foreach (GameObject o in objects)
				o.alive = false;
			objects = new List<GameObject>();
			invokes.Clear();
			pendingLevel = level;
		}

		internal static void Load (string level) {
			int index = Array.IndexOf(scenes, level);
			if (index < 0)
				throw new ArgumentException("Level '" + level + "' is not in the build list");
			Load(index);
		}
	}
}
