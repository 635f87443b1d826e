// Stand-in for Unity's runtime statics: Time, Application (scenes), PlayerPrefs (in memory),
// Input and Screen (set by the host), Debug and Gizmos.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The frame's time multiplied by timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Host.RequestLoad(Host.SceneIndex(name)); }
		public static void LoadLevel(int index) { Host.RequestLoad(index); }
		public static AsyncOperation LoadLevelAsync(int index) { return Host.RequestLoad(index); }
		public static void Quit() { Host.quitCalled = true; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public enum KeyCode { None, Tab, Escape }

	public static class Input
	{
		internal static readonly bool[] buttons = new bool[3];
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>The touch, in pixels from the top left, as the UI toolkit reads it.</summary>
		internal static Vector2 touch;
		internal static bool touchDown, touchReleased;

		public static bool GetMouseButton(int button) { return buttons[button]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static float GetAxisRaw(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }

		internal static void Press(float x, float y) { touch = new Vector2(x, y); touchDown = true; buttons[0] = true; }
		internal static void Release() { touchDown = false; touchReleased = true; buttons[0] = false; }
		internal static void EndFrame() { keysDown.Clear(); touchReleased = false; }
		internal static void Clear() { EndFrame(); axes.Clear(); touchDown = false; System.Array.Clear(buttons); }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
		/// <summary>
		/// Draws nothing here, whereas Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		/// <summary>
		/// Only logs here, whereas Unity pauses the editor.
		/// </summary>
		public static void Break() { Log("Debug.Break"); }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
