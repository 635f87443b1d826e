// Stand-in for Unity's immediate-mode GUI: it draws nothing, but a click (press and release) that
// ends inside a button's rect makes that GUI.Button true once. OnGUI runs once for each event of
// the frame, Layout then Repaint, as in Unity, and the last pass is listed.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin
	{
		public GUIStyle button = new GUIStyle { name = "button" };
	}

	public enum EventType { Layout, Repaint }

	public class Event
	{
		public static Event current = new Event();
		public EventType type;
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static int depth;
		internal static List<string> drawn = new List<string>();
		static List<string> pass = new List<string>();
		static bool click;

		public static bool Button(Rect position, string text)
		{
			pass.Add("GUI.Button " + skin.button.name + " " + position);
			if (!click || !position.Contains(Input.touch)) return false;
			click = false;
			return true;
		}
		public static void DrawTexture(Rect position, Texture image) { pass.Add("GUI.DrawTexture " + image?.name + " " + position); }
		/// <summary>Listed with the colour of a texture's first pixel, as a fade overlay shows it.</summary>
		public static void Label(Rect position, Texture image, GUIStyle style)
		{
			pass.Add("GUI.Label " + image?.name + " " + position + (image is Texture2D t ? " " + t.GetPixel(0, 0) : ""));
		}

		internal static void Begin() { click = Input.touchReleased; }
		internal static void Pass(EventType type) { Event.current.type = type; pass = new List<string>(); }
		internal static void End() { drawn = pass; }
		internal static void Clear() { drawn = new List<string>(); skin = new GUISkin(); }
	}
}
