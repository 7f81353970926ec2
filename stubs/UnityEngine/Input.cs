// Stands in for the Unity engine: input, time, screen and the immediate-mode GUI, with only the
// members the scripts call. The host holds keys, buttons and axes; GUI calls are recorded as text.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		B, C, E, H, K, L, O, P, Q, X, Y, Comma, Period, Tab, Escape, LeftShift, RightShift
	}

	public static class Input
	{
		/// <summary>
		/// The keys (by KeyCode name) and buttons held for this frame, and the axes with their values.
		/// </summary>
		public static readonly HashSet<string> held = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> heldBefore = new HashSet<string>();

		public static bool GetKey(KeyCode key) { return GetButton(key.ToString()); }
		public static bool GetKeyDown(KeyCode key) { return GetButtonDown(key.ToString()); }
		public static bool GetButton(string name) { return held.Contains(name); }
		// True on the first frame held.
		public static bool GetButtonDown(string name) { return held.Contains(name) && !heldBefore.Contains(name); }

		public static float GetAxis(string name)
		{
			float value;
			return axes.TryGetValue(name, out value) ? value : 0;
		}

		/// <summary>
		/// Lets go of everything, so the next key held is pressed anew.
		/// </summary>
		public static void Release()
		{
			held.Clear();
			axes.Clear();
			heldBefore.Clear();
		}

		internal static void EndFrame()
		{
			heldBefore.Clear();
			heldBefore.UnionWith(held);
		}
	}

	public static class Time
	{
		public static int frameCount;
		public static float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static bool showCursor = true;
	}

	public static class GUI
	{
		/// <summary>
		/// What OnGUI drew in the last frame, one line a call.
		/// </summary>
		public static readonly List<string> drawn = new List<string>();

		public static void Label(Rect position, string text) { drawn.Add("Label " + position + " " + text); }
		public static void Label(Rect position, Texture image) { drawn.Add("Label " + position + " [" + (image ? image.name : "no texture") + "]"); }
		public static void Box(Rect position, string text) { drawn.Add("Box " + position + " " + text); }
	}
}
