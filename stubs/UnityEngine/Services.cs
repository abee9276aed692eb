// Stands in for the Unity engine: input, scenes, saved preferences and random numbers.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Ended }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static bool escapeDown, escapeUp;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) { return touches[index]; }

		public static bool GetMouseButtonDown (int button) {
			return touchCount > 0 && touches[0].phase == TouchPhase.Began;
		}

		/// <summary>
		/// The key is ignored, so any key reads the escape flags that the host sets.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) { return escapeDown; }
		public static bool GetKeyUp (KeyCode key) { return escapeUp; }
	}

	public static class Application {
		static List<string> levels = new List<string>();
		static List<Action> builders = new List<Action>();
		public static int loadedLevel;
		public static bool quit;
		static int pending = -1;

		public static string loadedLevelName { get { return levels[loadedLevel]; } }

		public static void AddLevel (string name, Action build) {
			levels.Add(name);
			builders.Add(build);
		}

		public static void LoadLevel (string name) { pending = levels.IndexOf(name); }
		public static void LoadLevel (int index) { pending = index; }
		public static void Quit () { quit = true; }

		internal static void LoadPending () {
			if (pending < 0)
				return;
			loadedLevel = pending;
			pending = -1;
			Engine.Clear();
			builders[loadedLevel]();
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> prefs;

		static string file { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

		static Dictionary<string, int> Prefs () {
			if (prefs == null) {
				prefs = new Dictionary<string, int>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file)) {
						string[] pair = line.Split('=');
						prefs[pair[0]] = int.Parse(pair[1]);
					}
			}
			return prefs;
		}

		public static int GetInt (string key) {
			int value;
			Prefs().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt (string key, int value) { Prefs()[key] = value; }

		public static void Save () {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Prefs())
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range (int min, int max) { return random.Next(min, max); }
		public static float Range (float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}
}
