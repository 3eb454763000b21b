// Stand-in of the Unity engine's time, input, level, preferences, quality and GUI calls, not the
// engine: the host sets the input for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f;
	}

	public enum KeyCode { F2 }

	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static KeyCode? keyDown;

		public static float GetAxis(string axisName)
		{
			// An axis that was never set gives 0 here; Unity throws ArgumentException for a name
			// not defined in its input settings.
			axes.TryGetValue(axisName, out float value);
			return value;
		}

		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
	}

	public static class Application
	{
		public static string loadedLevelName;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();

		public static void SetString(string key, string value) { values[key] = value; }

		public static string GetString(string key) { return values.TryGetValue(key, out string value) ? value : ""; }
	}

	public static class QualitySettings
	{
		public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int level;

		public static int GetQualityLevel() { return level; }

		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
	}

	public static class GUILayout
	{
		public static string clicked;

		public static void BeginHorizontal() { }

		public static bool Button(string text) { return text == clicked; }

		public static void EndHorizontal() { }
	}
}
