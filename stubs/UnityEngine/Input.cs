// Stand-in for Unity's Time, Screen, Input, PlayerPrefs (kept in a file in the data folder),
// Application, Debug and Gizmos. The host sets the screen size, the input of each frame and the
// data folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float fixedDeltaTime = Engine.FrameTime;
		public static float timeScale = 1f;
		public static int frameCount;
		internal static float levelStart;
		internal static bool inFixedStep;

		public static float timeSinceLevelLoad
		{
			get { return time - levelStart; }
		}

		internal static void BeginFrame()
		{
			frameCount++;
			// Each frame lasts FrameTime times timeScale, not the measured time that Unity uses.
			deltaTime = Engine.FrameTime * timeScale;
			time += deltaTime;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum KeyCode
	{
		None,
		Backspace,
		Return,
		Escape,
		Space,
		LeftShift,
		UpArrow,
		DownArrow,
		LeftArrow,
		RightArrow,
		A,
		D,
		I,
		S,
		W
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly bool[] buttonsDown = new bool[3];
		static readonly bool[] buttonsHeld = new bool[3];
		static readonly List<Touch> fingers = new List<Touch>();
		static float scroll;
		public static Vector3 mousePosition;
		public static bool eatKeyPressOnTextFieldFocus = true;

		/// <summary>Keys pressed for the next frame; they count as down that frame and held while listed.</summary>
		public static readonly List<KeyCode> pressNext = new List<KeyCode>();
		public static readonly HashSet<KeyCode> holdKeys = new HashSet<KeyCode>();
		public static int clickNext = -1;
		public static float scrollNext;
		public static readonly List<Touch> touchesNext = new List<Touch>();

		internal static void BeginFrame()
		{
			down.UnionWith(pressNext);
			foreach (KeyCode k in holdKeys)
				if (!held.Contains(k))
					down.Add(k);
			held.Clear();
			held.UnionWith(pressNext);
			held.UnionWith(holdKeys);
			pressNext.Clear();
			if (clickNext >= 0)
			{
				buttonsDown[clickNext] = true;
				buttonsHeld[clickNext] = true;
				clickNext = -1;
			}
			scroll = scrollNext;
			scrollNext = 0f;
			fingers.Clear();
			fingers.AddRange(touchesNext);
			for (int i = 0; i < touchesNext.Count; i++)
			{
				Touch t = touchesNext[i];
				if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved)
					t.phase = TouchPhase.Stationary;
				touchesNext[i] = t;
			}
			touchesNext.RemoveAll(t => t.phase == TouchPhase.Ended);
		}

		internal static void EndFrame()
		{
			down.Clear();
			// A click stays held for one frame only, so GetMouseButton is false again on the frame
			// after clickNext; in Unity it stays true for as long as the button is down.
			for (int i = 0; i < 3; i++)
			{
				buttonsDown[i] = false;
				buttonsHeld[i] = false;
			}
		}

		internal static bool Pressed(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return buttonsDown[button];
		}

		public static bool GetMouseButton(int button)
		{
			return buttonsHeld[button];
		}

		public static float GetAxis(string axisName)
		{
			// Keys give -1, 0 or 1 at once; Unity's default axes ease towards these values through
			// the input manager's sensitivity and gravity.
			switch (axisName)
			{
				case "Horizontal":
					return (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1f : 0f);
				case "Vertical":
					return (GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow) ? 1f : 0f);
				case "Mouse ScrollWheel":
					return scroll;
			}
			throw new ArgumentException("Input Axis " + axisName + " is not setup.");
		}

		public static int touchCount
		{
			get { return fingers.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return fingers[index];
		}
	}

	/// <summary>Kept in PlayerPrefs.txt in persistentDataPath, a line a key: name, i or s, value.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		/// <summary>The values, read from the data folder's file the first time they are needed there.</summary>
		static Dictionary<string, object> Values
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (path == file)
					return values;
				file = path;
				values.Clear();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						string[] p = line.Split(new[] { '\t' }, 3);
						values[p[0]] = p[1] == "i" ? (object)int.Parse(p[2]) : p[2];
					}
				return values;
			}
		}

		/// <summary>Reads the values again at their next use, from the data folder the host set.</summary>
		internal static void Reload()
		{
			file = null;
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> v in values)
				lines.Add(v.Key + "\t" + (v.Value is int ? "i" : "s") + "\t" + v.Value);
			Directory.CreateDirectory(Application.persistentDataPath);
			// Each set writes the whole file at once; Unity writes PlayerPrefs to disk on
			// PlayerPrefs.Save or when the application quits.
			File.WriteAllLines(file, lines);
		}

		public static int GetInt(string key)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int i ? i : 0;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static float GetFloat(string key)
		{
			object v;
			// Only ints and strings are ever stored, so GetFloat gives 0 for every key here.
			return Values.TryGetValue(key, out v) && v is float f ? f : 0f;
		}

		public static string GetString(string key)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string s ? s : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = string.Empty;
		public static string persistentDataPath = System.IO.Path.GetTempPath();

		public static void LoadLevel(string name)
		{
			Engine.RequestLevel(name);
		}

		public static void LoadLevel(int index)
		{
			Engine.RequestLevel(Engine.LevelName(index));
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}
}
