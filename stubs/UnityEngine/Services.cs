// Stand-in for the Unity engine: time, input, application, PlayerPrefs, screen and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount { get; private set; }

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			realtimeSinceStartup += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0; timeScale = 1; frameCount = 0; }
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		static Touch? touch;
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static int touchCount => touch.HasValue ? 1 : 0;
		/// <summary>
		/// Any index gives the one stored touch here, and with no touch set the Value read throws,
		/// while Unity rejects only an index at or past touchCount.
		/// </summary>
		public static Touch GetTouch(int index) => touch.Value;
		public static bool GetKey(KeyCode key) => down.Contains(key);
		/// <summary>
		/// Both key checks read the same set until EndFrame clears it, so a pressed key counts as
		/// both held and just pressed; in Unity GetKey stays true while a key is held and
		/// GetKeyDown only in the frame it went down.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		/// <summary>Host: the one touch of the coming frame.</summary>
		public static void SetTouch(TouchPhase phase, Vector2 position, Vector2 delta) =>
			touch = new Touch { phase = phase, position = position, deltaPosition = delta };
		public static void ClearTouch() => touch = null;
		/// <summary>Host: a key pressed for the coming frame.</summary>
		public static void PressKey(KeyCode key) => down.Add(key);
		internal static void EndFrame() => down.Clear();
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static int targetFrameRate = -1;
		/// <summary>Host: the levels of the build, by index.</summary>
		public static string[] levelNames = new string[0];
		/// <summary>Host: set once Quit was called.</summary>
		public static bool quitRequested { get; private set; }
		/// <summary>Host: the URLs opened, for the host to show.</summary>
		public static readonly List<string> openedURLs = new List<string>();

		public static void LoadLevel(int index) => Engine.RequestLevel(index);
		public static void LoadLevel(string name) => Engine.RequestLevel(Array.IndexOf(levelNames, name));
		public static void Quit() => quitRequested = true;
		public static void OpenURL(string url) => openedURLs.Add(url);
		internal static void Reset() { quitRequested = false; openedURLs.Clear(); targetFrameRate = -1; loadedLevel = 0; }
	}

	/// <summary>Kept in a file (one "type key value" a line), so a later start sees what an earlier one saved.</summary>
	public static class PlayerPrefs
	{
		public static string filePath = Path.Combine(Path.GetTempPath(), "darts-playerprefs.txt");
		static Dictionary<string, (char type, string value)> prefs;

		static Dictionary<string, (char type, string value)> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, (char, string)>();
				if (File.Exists(filePath))
					foreach (var line in File.ReadAllLines(filePath))
					{
						string[] p = line.Split('\t');
						if (p.Length == 3) prefs[p[1]] = (p[0][0], p[2]);
					}
				return prefs;
			}
		}

		internal static void Reload() => prefs = null;
		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) && v.type == 'i' ? int.Parse(v.value) : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out var v) && v.type == 's' ? v.value : defaultValue;
		public static void SetInt(string key, int value) => Set(key, 'i', value.ToString());
		public static void SetString(string key, string value) => Set(key, 's', value);

		/// <summary>
		/// Each set rewrites the whole file at once, while Unity keeps changes in memory until Save
		/// is called or the application quits.
		/// </summary>
		static void Set(string key, char type, string value)
		{
			Prefs[key] = (type, value);
			Save();
		}
		public static void Save() => File.WriteAllLines(filePath, Prefs.Select(p => p.Value.type + "\t" + p.Key + "\t" + p.Value.value));
	}

	public static class Debug
	{
		/// <summary>Host: the errors and exceptions logged, as Unity's console would show them.</summary>
		public static readonly List<string> errors = new List<string>();
		public static bool echo = Environment.GetEnvironmentVariable("DARTS_LOG") == "1";
		public static void Log(object message) { if (echo) Console.Error.WriteLine(message); }
		public static void LogError(object message) { errors.Add("" + message); Log(message); }
		public static void LogException(Exception e) { errors.Add(e.ToString()); Log(e); }
	}
}
