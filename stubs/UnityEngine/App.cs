// Stand-in for the Unity engine (not Unity's code): the application, saved preferences, time, input,
// random numbers, logging and the handheld device.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11, BlackBerryPlayer = 22 }

	public static class Application
	{
		/// <summary>
		/// Always Android, unlike Unity, which reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static int loadedLevel { get { return Engine.sceneIndex; } }

		public static void LoadLevel (int index) { Engine.pendingScene = index; }

		public static void LoadLevel (string name) { LoadLevel (Engine.SceneIndex (name)); }

		public static AsyncOperation LoadLevelAsync (string name)
		{
			AsyncOperation operation = new AsyncOperation { sceneIndex = Engine.SceneIndex (name) };
			Engine.loading.Add (operation);
			return operation;
		}

		public static void Quit ()
		{
			PlayerPrefs.Save ();
			Engine.quit = true;
		}

		/// <summary>
		/// Prints the URL, unlike Unity, which opens it in a browser.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("[url] " + url); }
	}

	/// <summary>Kept in a file: PLAYERPREFS_FILE, else playerprefs.txt in the working folder.</summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Ints only, unlike Unity's PlayerPrefs, which also stores floats and strings.
		/// </summary>
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		static string FilePath { get { return Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

		internal static void Load ()
		{
			values.Clear ();
			if (!File.Exists (FilePath))
				return;
			foreach (string line in File.ReadAllLines (FilePath)) {
				string[] parts = line.Split ('\t');
				if (parts.Length == 2)
					values [parts [0]] = int.Parse (parts [1]);
			}
		}

		public static void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, int> pair in values)
				lines.Add (pair.Key + "\t" + pair.Value);
			File.WriteAllLines (FilePath, lines);
		}

		public static bool HasKey (string key) { return values.ContainsKey (key); }

		public static int GetInt (string key) { return GetInt (key, 0); }

		public static int GetInt (string key, int defaultValue)
		{
			int value;
			return values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) { values [key] = value; }
	}

	/// <summary>60 frames a real second; deltaTime is timeScale / 60 and time is scaled time.</summary>
	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float deltaTime { get { return timeScale / 60; } }
	}

	public enum KeyCode { None = 0, Escape = 27, R = 114 }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Engine.keyDown == key; }

		public static bool GetKeyUp (KeyCode key) { return Engine.keyUp == key; }

		public static bool GetMouseButton (int button) { return button == 0 && Engine.tap.HasValue; }

		public static Vector3 mousePosition { get { return Engine.tap ?? new Vector2 (0, 0); } }

		public static int touchCount { get { return Engine.tap.HasValue ? 1 : 0; } }

		/// <summary>
		/// Ignores the index and returns the one tap, unlike Unity, which returns the touch at that
		/// index.
		/// </summary>
		public static Touch GetTouch (int index) { return new Touch { position = Engine.tap.Value }; }
	}

	/// <summary>Seeded at each start, so runs repeat.</summary>
	public static class Random
	{
		static System.Random generator = new System.Random (1);

		internal static void Seed (int seed) { generator = new System.Random (seed); }

		public static int Range (int min, int max) { return min >= max ? min : generator.Next (min, max); }

		public static float Range (float min, float max) { return min + (float)generator.NextDouble () * (max - min); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }

		/// <summary>
		/// Draws nothing, unlike Unity, which shows the line in the editor's Scene view.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }

		public static void DrawRay (Vector3 start, Vector3 direction, Color color) { }
	}

	public enum AndroidActivityIndicatorStyle { Large = 0 }

	public static class Handheld
	{
		public static void Vibrate () { Console.WriteLine ("[vibrate]"); }

		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) { }

		public static void StartActivityIndicator () { }
	}
}
