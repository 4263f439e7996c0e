// Stand-in for Unity's platform services (Screen, PlayerPrefs kept in memory, Application, Debug,
// Time, Input, Social's Game Center): the device and the player are not rebuilt. Addresses that
// would open in a browser and log lines are printed; Game Center answers "not signed in".
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor,
		OSXPlayer,
		WindowsPlayer,
		OSXWebPlayer,
		WindowsWebPlayer,
		WindowsEditor,
		IPhonePlayer,
		Android
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 640 by 960 here, while Unity reports the actual screen.
		/// </summary>
		public static int width
		{
			get { return 640; }
		}

		public static int height
		{
			get { return 960; }
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return s_Values.ContainsKey(key) && s_Values[key] is int ? (int)s_Values[key] : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			s_Values[key] = value;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return s_Values.ContainsKey(key) && s_Values[key] is float ? (float)s_Values[key] : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			s_Values[key] = value;
		}

		public static string GetString(string key, string defaultValue)
		{
			return s_Values.ContainsKey(key) && s_Values[key] is string ? (string)s_Values[key] : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			s_Values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return s_Values.ContainsKey(key);
		}

		/// <summary>
		/// This writes nothing anywhere, unlike Unity, which stores the prefs on disk.
		/// </summary>
		public static void Save()
		{
		}

		public static void DeleteAll()
		{
			s_Values.Clear();
		}
	}

	public static class Application
	{
		public static readonly List<string> OpenedURLs = new List<string>();

		/// <summary>
		/// This is settable here, unlike Unity's read-only property.
		/// </summary>
		public static RuntimePlatform platform { get; set; }

		public static bool HasQuit { get; private set; }

		public static void OpenURL(string url)
		{
			OpenedURLs.Add(url);
			Console.WriteLine("Open URL: " + url);
		}

		public static void Quit()
		{
			HasQuit = true;
			Console.WriteLine("Application quit");
		}

		internal static void Reset()
		{
			OpenedURLs.Clear();
			platform = RuntimePlatform.WindowsEditor;
			HasQuit = false;
		}
	}

	public static class Debug
	{
		public static readonly List<string> History = new List<string>();

		public static void Log(object message)
		{
			History.Add(message.ToString());
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		static readonly List<KeyCode> s_Down = new List<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return s_Down.Contains(key);
		}

		/// <summary>
		/// Holds key down for the next frame (the host's keyboard).
		/// </summary>
		public static void PressKey(KeyCode key)
		{
			s_Down.Add(key);
		}

		internal static void EndFrame()
		{
			s_Down.Clear();
		}
	}

	public static class Social
	{
		public static readonly List<string> Reported = new List<string>();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Reported.Add(achievementID);
			callback(false);
		}
	}
}
