// Stand-in for the Unity engine: device tilt, the Horizontal axis, mouse and touches, set by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 acceleration;
		public static float horizontal;
		public static Vector3 mousePosition;
		// Left button: 0 up, 1 went down this frame, 2 held, 3 went up this frame.
		public static int mouse;
		public static List<Touch> touches = new List<Touch>();

		public static float GetAxis(string axisName) { return axisName == "Horizontal" ? horizontal : 0; }
		public static bool GetMouseButton(int button) { return mouse == 1 || mouse == 2; }
		public static bool GetMouseButtonDown(int button) { return mouse == 1; }
		public static bool GetMouseButtonUp(int button) { return mouse == 3; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		// One-frame states move on: down becomes held, up released, Began Stationary, Ended gone.
		internal static void NextFrame()
		{
			mouse = mouse == 1 ? 2 : mouse == 3 ? 0 : mouse;
			touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touches.Count; i++)
				touches[i] = new Touch { position = touches[i].position, phase = TouchPhase.Stationary };
		}
	}
}
