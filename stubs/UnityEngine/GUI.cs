// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, Graphics.DrawTexture, GUISkin,
// GUIStyle, Event) and for textures, which are blank named placeholders. Nothing is drawn: each
// control of the frame is recorded with its kind, rect and text or texture name, a Button or
// Toggle answers this frame's click, and a focused TextField takes the typed text.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public bool wordWrap;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
		public GUIStyle box = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
		public GUIStyle toggle = new GUIStyle();
	}

	public enum EventType
	{
		MouseDown,
		MouseUp,
		KeyDown,
		Repaint,
		Layout
	}

	public class Event
	{
		public EventType type = EventType.Repaint;
		public static Event current = new Event();
	}

	/// <summary>One control drawn in a frame.</summary>
	public class GuiRecord
	{
		public string kind;
		public Rect rect;
		public string text;

		public override string ToString()
		{
			return kind + " " + rect + (string.IsNullOrEmpty(text) ? string.Empty : " " + text);
		}
	}

	public class GUILayoutOption
	{
		internal float width = -1f;
		internal float height = -1f;
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;

		/// <summary>The controls of the last frame, in drawing order.</summary>
		public static List<GuiRecord> records = new List<GuiRecord>();
		/// <summary>Text typed for the next frame into the focused field.</summary>
		public static string typeNext = string.Empty;
		static List<GuiRecord> current = new List<GuiRecord>();
		static bool clickTaken;
		static int fieldIndex;
		static int focused = -1;
		static string typed = string.Empty;
		internal static readonly List<Rect> areas = new List<Rect>();
		internal static readonly List<float> cursors = new List<float>();

		internal static void BeginFrame()
		{
			current = new List<GuiRecord>();
			clickTaken = false;
			fieldIndex = 0;
			typed = typeNext;
			typeNext = string.Empty;
			areas.Clear();
			cursors.Clear();
			// Every OnGUI call sees Event.current.type as Repaint, so code that waits for Layout,
			// MouseDown or KeyDown events never sees them; Unity calls OnGUI once for each event,
			// each time with that event's type.
			Event.current.type = EventType.Repaint;
		}

		internal static void EndFrame()
		{
			records = current;
		}

		internal static Rect Place(Rect r)
		{
			if (areas.Count == 0)
				return r;
			Rect area = areas[areas.Count - 1];
			return new Rect(area.x + r.x, area.y + r.y, r.width, r.height);
		}

		internal static void Record(string kind, Rect r, string text)
		{
			current.Add(new GuiRecord { kind = kind, rect = r, text = text });
		}

		internal static string Name(Texture t)
		{
			return t == null ? "[none]" : "[" + t.name + "]";
		}

		internal static bool Clicked(Rect placed)
		{
			Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (clickTaken || !Input.GetMouseButtonDown(0) || !placed.Contains(mouse))
				return false;
			clickTaken = true;
			return true;
		}

		public static void Box(Rect position, string text)
		{
			Record("Box", Place(position), text);
		}

		public static void Box(Rect position, Texture image)
		{
			Record("Box", Place(position), Name(image));
		}

		public static void Label(Rect position, string text)
		{
			Record("Label", Place(position), text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			// The style is ignored here; Unity draws the text with the style's font size, wrapping
			// and colour.
			Label(position, text);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("DrawTexture", Place(position), Name(image));
		}

		public static bool Button(Rect position, string text)
		{
			Rect placed = Place(position);
			Record("Button", placed, text);
			return Clicked(placed);
		}

		public static bool Button(Rect position, Texture image)
		{
			Rect placed = Place(position);
			Record("Button", placed, Name(image));
			return Clicked(placed);
		}

		public static bool Toggle(Rect position, bool value, string text)
		{
			Rect placed = Place(position);
			bool result = Clicked(placed) ? !value : value;
			Record("Toggle", placed, (result ? "[x] " : "[ ] ") + text);
			return result;
		}

		internal static string Field(string kind, Rect placed, string text, int maxLength, string shown)
		{
			int index = fieldIndex++;
			if (Clicked(placed))
				focused = index;
			if (focused == index)
			{
				if (Input.Pressed(KeyCode.Backspace) && text.Length > 0)
					text = text.Substring(0, text.Length - 1);
				text += typed;
				typed = string.Empty;
				if (maxLength >= 0 && text.Length > maxLength)
					text = text.Substring(0, maxLength);
			}
			Record(focused == index ? kind + "*" : kind, placed, shown ?? text);
			return text;
		}

		public static string TextField(Rect position, string text)
		{
			return Field("TextField", Place(position), text, -1, null);
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			return Field("TextField", Place(position), text, maxLength, null);
		}

		public static string PasswordField(Rect position, string password, char maskChar, int maxLength)
		{
			string result = Field("PasswordField", Place(position), password, maxLength, string.Empty);
			current[current.Count - 1].text = new string(maskChar, result.Length);
			return result;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Rect placed = Place(clientRect);
			Record("Window", placed, text);
			areas.Add(placed);
			cursors.Add(0f);
			func(id);
			areas.RemoveAt(areas.Count - 1);
			cursors.RemoveAt(cursors.Count - 1);
			return clientRect;
		}
	}

	public static class GUILayout
	{
		const float LineHeight = 22f;

		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption { width = width };
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption { height = height };
		}

		static Rect Next(GUILayoutOption[] options)
		{
			Rect area = GUI.areas.Count > 0 ? GUI.areas[GUI.areas.Count - 1] : new Rect(0f, 0f, Screen.width, Screen.height);
			float y = GUI.cursors.Count > 0 ? GUI.cursors[GUI.cursors.Count - 1] : 0f;
			float width = area.width;
			float height = LineHeight;
			foreach (GUILayoutOption o in options)
			{
				if (o.width >= 0f)
					width = o.width;
				if (o.height >= 0f)
					height = o.height;
			}
			// Outside BeginArea or a window there is no cursor, so every layout control lands at
			// the top left; Unity stacks each one below the last.
			if (GUI.cursors.Count > 0)
				GUI.cursors[GUI.cursors.Count - 1] = y + height;
			return new Rect(area.x, area.y + y, width, height);
		}

		public static void BeginArea(Rect screenRect)
		{
			BeginArea(screenRect, string.Empty);
		}

		public static void BeginArea(Rect screenRect, string text)
		{
			GUI.areas.Add(GUI.Place(screenRect));
			GUI.cursors.Add(0f);
		}

		public static void EndArea()
		{
			GUI.areas.RemoveAt(GUI.areas.Count - 1);
			GUI.cursors.RemoveAt(GUI.cursors.Count - 1);
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			// The position comes back unchanged and the content is neither clipped nor shifted;
			// Unity scrolls the content by this position.
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}

		public static void Label(string text, params GUILayoutOption[] options)
		{
			GUI.Record("Label", Next(options), text);
		}

		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.Record("Label", Next(options), text);
		}

		public static void Box(string text, params GUILayoutOption[] options)
		{
			GUI.Record("Box", Next(options), text);
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			Rect r = Next(options);
			GUI.Record("Button", r, text);
			return GUI.Clicked(r);
		}
	}

	public static class Graphics
	{
		public static void DrawTexture(Rect screenRect, Texture texture)
		{
			GUI.Record("DrawTexture", screenRect, GUI.Name(texture));
		}
	}
}
