// Stand-in for the Unity engine's components, input and services (UnityEngine): plain orthographic cameras,
// 2D box colliders that only have bounds, muted or paused sound, touches and a mouse position that the host sets,
// frame time, a screen size, and a log on the console.
namespace UnityEngine
{
	public class Camera : Component
	{
		public float orthographicSize = 5f;
		public Rect rect = new Rect (0, 0, 1, 1);

		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects) {
					if (go.activeSelf && go.tag == "MainCamera") {
						return go.GetComponent<Camera> ();
					}
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			float height = orthographicSize * 2f;
			float width = height * Screen.width / Screen.height;
			return transform.position + new Vector3 ((position.x / Screen.width - 0.5f) * width, (position.y / Screen.height - 0.5f) * height, position.z);
		}

		public Vector3 WorldToViewportPoint (Vector3 position)
		{
			float height = orthographicSize * 2f;
			float width = height * Screen.width / Screen.height;
			Vector3 offset = position - transform.position;
			return new Vector3 (offset.x / width + 0.5f, offset.y / height + 0.5f, offset.z);
		}
	}

	public class BoxCollider2D : Component
	{
		public Vector2 size;

		public Bounds bounds {
			get {
				// Only position and size count here; Unity also applies offset and scale.
				return new Bounds (transform.position, size);
			}
		}
	}

	public class AudioSource : Component
	{
		public bool mute;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Ended
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;

		public static int touchCount {
			get {
				return touches.Length;
			}
		}

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 480 by 800; Unity reports the real screen.
		/// </summary>
		public static int width = 480;
		public static int height = 800;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			System.Console.WriteLine (message);
		}
	}
}
