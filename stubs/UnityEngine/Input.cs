// Stand-in for the Unity engine (UnityEngine): Input (keys, axes, mouse), set by the start program each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, D = 100, I = 105, J, K, O = 111, P, Q, R, S, T, U, W = 119, X, Y,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static bool mouseHeld;
		static bool mouseWasHeld;

		public static Vector3 mousePosition { get; private set; }

		// Host side
		public static void KeyDown(KeyCode key)
		{
			if (held.Add(key))
			{
				pressed.Add(key);
			}
		}

		public static void KeyUp(KeyCode key)
		{
			held.Remove(key);
		}

		public static void SetMouse(float x, float y, bool down)
		{
			mousePosition = new Vector3(x, y, 0);
			mouseHeld = down;
		}

		internal static void EndFrame()
		{
			pressed.Clear();
			mouseWasHeld = mouseHeld;
		}

		internal static void Clear()
		{
			held.Clear();
			EndFrame();
			mouseHeld = false;
			mouseWasHeld = false;
			mousePosition = Vector3.zero;
		}

		// Game side
		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			// Only the left button (0) is tracked, so buttons 1 and 2 always read false here,
			// unlike Unity.
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseHeld && !mouseWasHeld;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && !mouseHeld && mouseWasHeld;
		}

		public static bool GetButtonDown(string buttonName)
		{
			return buttonName == "Fire1" && GetMouseButtonDown(0);
		}

		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				case "Horizontal":
					// Axes jump straight to -1, 0 or 1 with no smoothing, and an unknown axis name
					// gives 0, whereas Unity smooths GetAxis and throws for an axis that is not
					// set up.
					return Direction(KeyCode.RightArrow, KeyCode.D) - Direction(KeyCode.LeftArrow, KeyCode.A);
				case "Vertical":
					return Direction(KeyCode.UpArrow, KeyCode.W) - Direction(KeyCode.DownArrow, KeyCode.S);
				default:
					return 0f;
			}
		}

		static float Direction(KeyCode arrow, KeyCode letter)
		{
			return held.Contains(arrow) || held.Contains(letter) ? 1f : 0f;
		}
	}
}
