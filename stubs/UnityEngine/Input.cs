// Stand-in for the Unity engine, which can't be had here: input, screen, time and platform,
// set by whatever plays the engine's part.
namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public enum TouchPhase { Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public int fingerId;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		/// <summary>
		/// Whether the left button went down, or up, in this frame.
		/// </summary>
		public static bool mouseButtonDown, mouseButtonUp;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseButtonDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseButtonUp;
		}
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Application
	{
		public static RuntimePlatform platform;
	}
}
