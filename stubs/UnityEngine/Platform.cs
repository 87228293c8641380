// Stand-in for the Unity engine (not Unity itself): input, time, application, saves, screen and camera.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Return, Escape, Space, UpArrow, DownArrow, LeftArrow, RightArrow, LeftControl, LeftAlt, Mouse0,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> before = new HashSet<KeyCode>();
		static float wheel;
		static Dictionary<string, KeyCode> buttons;

		internal static void NextFrame(KeyCode[] keys, float wheelMovement)
		{
			before = held;
			held = new HashSet<KeyCode>(keys);
			wheel = wheelMovement;
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && before.Contains(key); }
		public static bool anyKey { get { return held.Count > 0; } }
		public static bool anyKeyDown { get { return held.Any(k => !before.Contains(k)); } }
		/// <summary>
		/// Only the scroll wheel axis has a value in this stub and any other axis gives 0, whereas
		/// Unity reads such axes from the input settings.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? wheel : 0; }

		// the button's key comes from the project's input settings
		public static bool GetButton(string buttonName)
		{
			KeyCode key;
			// An unknown button name gives false in this stub; Unity throws an ArgumentException
			// for a button that is not set up.
			return Buttons().TryGetValue(buttonName, out key) && GetKey(key);
		}

		static Dictionary<string, KeyCode> Buttons()
		{
			if (buttons != null) return buttons;
			buttons = new Dictionary<string, KeyCode>();
			string name = null;
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "InputManager.asset")))
			{
				string[] pair = line.Trim().TrimStart('-', ' ').Split(new[] { ':' }, 2);
				if (pair.Length < 2) continue;
				string value = pair[1].Trim();
				if (pair[0] == "m_Name") name = value;
				if (pair[0] == "positiveButton" && value != "")
				{
					if (value == "up" || value == "down" || value == "left" || value == "right") value += "Arrow";
					buttons[name] = (KeyCode)Enum.Parse(typeof(KeyCode), value, true);
				}
			}
			return buttons;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Every frame counts as exactly 1/60 of a second in this stub; Unity measures the real
		/// time since the last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 60; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float fixedDeltaTime { get; set; }
		internal static int frameCount { get; set; }
		public static float time { get { return frameCount * deltaTime; } }
	}

	public static class Application
	{
		static readonly List<string> levels = new List<string>();
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get { return levels.IndexOf(loadedLevelName); } }

		internal static void Reset(string level)
		{
			levels.Clear();
			levels.Add(level);
			loadedLevelName = level;
		}

		// at the end of the frame; a level's index is its place in the order first loaded
		public static void LoadLevel(string name)
		{
			if (!levels.Contains(name)) levels.Add(name);
			Engine.pendingLevel = name;
		}
		public static void LoadLevel(int index) { LoadLevel(levels[index]); }

		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.QuitRequested = true;
		}

		public static void OpenURL(string url) { Engine.OpenedURL = url; }
	}

	// kept in a plain text file in the current folder, read back on first use
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FileName)
						? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
						: new Dictionary<string, int>();
				return values;
			}
		}

		internal static void Reset() { values = null; }
		public static int GetInt(string key) { int v; return Values.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void Save() { File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen { get; set; }
		public static bool showCursor { get; set; }

		internal static void Reset()
		{
			SetResolution(1280, 720, false);
			showCursor = true;
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	// orthographic, looking along +z
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / (2 * HalfWidth) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (v.x - 0.5f) * 2 * HalfWidth, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
		}
	}
}
