// Stand-in for the Unity engine (not the engine itself): input, time and screen. The host sets the
// mouse, keys and touches before each frame; presses and releases are the changes between frames.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		Escape,
		P
	}

	public struct Touch
	{
		public Vector2 position;
		public int tapCount;
	}

	public static class Input
	{
		static Vector3 mouse;
		static bool held, heldBefore;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
		static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !heldBefore; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && heldBefore; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		/// <summary>Host: where the mouse is and whether button 0 is held in the next frame.</summary>
		public static void SetMouse(Vector3 position, bool buttonHeld)
		{
			mouse = position;
			held = buttonHeld;
		}

		/// <summary>Host: whether a key is held in the next frame.</summary>
		public static void SetKey(KeyCode key, bool keyHeld)
		{
			if (keyHeld)
				keys.Add(key);
			else
				keys.Remove(key);
		}

		/// <summary>Host: the touches of the next frame.</summary>
		public static void SetTouches(params Touch[] frameTouches) { touches = frameTouches; }

		internal static void EndFrame()
		{
			heldBefore = held;
			keysBefore.Clear();
			keysBefore.UnionWith(keys);
		}

		internal static void Forget()
		{
			held = heldBefore = false;
			keys.Clear();
			keysBefore.Clear();
			touches = new Touch[0];
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>Every frame lasts 1/60 s.</summary>
		public static float deltaTime { get { return 1 / 60f; } }
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}
}
