// Stand-in for the Unity engine: time, scene loading, saved preferences, screen, quality and input.
// Preferences are kept in memory for the run.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>Drops the current scene now; the level loads at the next frame.</summary>
		public static void LoadLevel (int index) {
			Host.Load(index);
		}

		public static void LoadLevel (string name) {
			Host.Load(name);
		}

		public static void Quit () {
			Console.WriteLine("[app] quit");
			Host.quit = true;
		}

		public static void OpenURL (string url) {
			Console.WriteLine("[app] open " + url);
		}
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt (string key) {
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static string GetString (string key) {
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : string.Empty;
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	/// <summary>Six levels, 0 to 5; a step past either end leaves the level as it is.</summary>
	public static class QualitySettings {
		internal const int defaultLevel = 3;
		internal static int level = defaultLevel;

		public static void IncreaseLevel () {
			level = Math.Min(level + 1, 5);
		}

		public static void DecreaseLevel () {
			level = Math.Max(level - 1, 0);
		}

		public static int GetQualityLevel () {
			return level;
		}
	}

	public enum KeyCode {
		Escape
	}

	public enum TouchPhase {
		Began,
		Moved,
		Ended
	}

	public struct Touch {
		public TouchPhase phase { get; set; }
		public Vector2 deltaPosition { get; set; }
	}

	/// <summary>Keys and touches are what the host gave for the current frame.</summary>
	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Host.keys.Contains(key);
		}

		public static int touchCount {
			get { return Host.touches.Count; }
		}

		public static Touch GetTouch (int index) {
			return Host.touches[index];
		}
	}
}
