// Stand-in for UnityEngine.Input, Screen and the old iPhoneInput: keys, mouse, touches and tilt as fed by the host for each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		static readonly List<Touch> touches = new List<Touch>();
		static bool mouseHeld, mouseDown, mouseUp;
		static Collider pressedCollider;
		public static Vector3 mousePosition;
		public static Vector3 acceleration = new Vector3(0f, 0f, -1f);

		public static bool GetKey (KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains(key); }
		/// <summary>
		/// Only the left button (0) is ever reported here; any other index gives false, whereas
		/// Unity tracks the other mouse buttons too.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches[index]; }

		// What the host feeds.
		public static void Hold (KeyCode key) { if (held.Add(key)) down.Add(key); }
		public static void Release (KeyCode key) { if (held.Remove(key)) up.Add(key); }
		/// <summary>Down this frame, up the next.</summary>
		public static void Press (KeyCode key) { Hold(key); pressed.Add(key); }
		public static void SetMouseButton (bool isDown)
		{
			if (isDown && !mouseHeld) mouseDown = true;
			if (!isDown && mouseHeld) mouseUp = true;
			mouseHeld = isDown;
		}
		public static void AddTouch (Touch touch) { touches.Add(touch); }

		/// <summary>OnMouseDown/OnMouseUp on the collider under the mouse, as the engine sends them.</summary>
		internal static void ProcessMouseMessages ()
		{
			if (mouseDown) {
				Camera cam = Camera.main;
				pressedCollider = null;
				// The mask -1 includes colliders on the Ignore Raycast layer, which Unity leaves
				// out of OnMouseDown and OnMouseUp.
				if (cam != null && Physics.Raycast(cam.ScreenPointToRay(mousePosition), out RaycastHit hit, Mathf.Infinity, -1)) pressedCollider = hit.collider;
				if (pressedCollider != null) pressedCollider.gameObject.SendMessage("OnMouseDown");
			}
			if (mouseUp && pressedCollider != null) {
				if (pressedCollider) pressedCollider.gameObject.SendMessage("OnMouseUp");
				pressedCollider = null;
			}
		}

		internal static void EndFrame ()
		{
			down.Clear();
			up.Clear();
			foreach (KeyCode k in pressed) if (held.Remove(k)) up.Add(k);
			pressed.Clear();
			mouseDown = mouseUp = false;
			touches.Clear();
		}

		internal static void Reset ()
		{
			held.Clear(); down.Clear(); up.Clear(); pressed.Clear(); touches.Clear();
			mouseHeld = mouseDown = mouseUp = false;
			pressedCollider = null;
			mousePosition = Vector3.zero;
			acceleration = new Vector3(0f, 0f, -1f);
			Microphone.level = 0f;
		}
	}

	public enum iPhoneTouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct iPhoneTouch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public iPhoneTouchPhase phase;
	}

	public static class iPhoneInput
	{
		public static int touchCount { get { return Input.touchCount; } }

		public static iPhoneTouch GetTouch (int index)
		{
			Touch t = Input.GetTouch(index);
			return new iPhoneTouch { fingerId = t.fingerId, position = t.position, deltaPosition = t.deltaPosition, phase = (iPhoneTouchPhase)t.phase };
		}

		public static Vector3 acceleration { get { return Input.acceleration; } }
	}

	public static class Screen
	{
		/// <summary>
		/// These stay fixed at 960 by 640 unless the host assigns them, while Unity reports the
		/// real screen size.
		/// </summary>
		public static int width = 960;
		public static int height = 640;
	}
}
