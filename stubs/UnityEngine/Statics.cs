// Stand-in for the Unity engine: time, the application, the screen, input, player prefs, resources, the GUI skin and
// the GUI event.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		// Scaled time since the start.
		public static float time;
		public static float deltaTime { get { return Host.FrameTime * timeScale; } }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel;

		// The scene switches at the end of the frame.
		public static void LoadLevel(string name) { Host.Load(name); }
		public static void LoadLevel(int index) { Host.Load(index); }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
		public static ScreenOrientation orientation;
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// Input as on a phone with mouse simulation: a tap is a touch that began and mouse button 0 down, for one frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool tapped;
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();

		public static bool GetMouseButtonDown(int button) { return button == 0 && tapped; }
		public static int touchCount { get { return tapped ? 1 : 0; } }
		public static Touch GetTouch(int index) { return new Touch { position = mousePosition, phase = TouchPhase.Began }; }
		public static bool GetKey(KeyCode key) { return held.ContainsKey(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool anyKey { get { return held.Count > 0 || tapped; } }

		// -1, 0 or 1 from the arrow keys held.
		public static float GetAxis(string axisName)
		{
			if (axisName == "Horizontal")
				return (GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) ? 1f : 0f);
			if (axisName == "Vertical")
				return (GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) ? 1f : 0f);
			return 0f;
		}

		internal static void EndFrame()
		{
			tapped = false;
			down.Clear();
			foreach (KeyCode key in held.Keys.ToList())
				if (--held[key] <= 0)
					held.Remove(key);
		}
	}

	// Kept in PlayerPrefs.txt in the working directory, one key=value line each, so they last between runs.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, string>();
					if (File.Exists(FileName))
						foreach (string line in File.ReadAllLines(FileName))
							if (line.Contains('='))
								prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			int result;
			return Prefs.TryGetValue(key, out value) && int.TryParse(value, out result) ? result : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Prefs.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}

		static void Save()
		{
			File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources
	{
		// The asset that the host registered under the name, else null.
		public static Object Load(string path)
		{
			Object asset;
			return path != null && Host.assets.TryGetValue(path, out asset) ? asset : null;
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		static GUISkin defaultSkin = new GUISkin();
		static GUISkin current = defaultSkin;
		public static Color color = Color.white;

		// Set to null, the skin falls back to the default one, as in the engine.
		public static GUISkin skin
		{
			get { return current; }
			set { current = value ?? defaultSkin; }
		}
	}

	// The event that OnGUI is called for.
	public class Event
	{
		public static Event current;
		public EventType type;
	}
}
