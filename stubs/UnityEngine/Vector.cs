// Stand-in for the Unity engine's math types (UnityEngine): vectors, rectangles, bounds and the few Mathf calls the scripts make.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public static readonly Vector2 up = new Vector2 (0, 1);

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator * (Vector2 a, float d)
		{
			return new Vector2 (a.x * d, a.y * d);
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		// A critically damped spring toward the target over about smoothTime; it stops on the target rather than pass it.
		public static Vector3 SmoothDamp (Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
		{
			// Unlike Unity's SmoothDamp, there is no floor on smoothTime, no maxSpeed and no
			// exponential step, only a plain Euler step of the spring, so a zero smoothTime breaks
			// the result.
			float omega = 2f / smoothTime;
			Vector3 offset = target - current;
			currentVelocity = currentVelocity + (offset * (omega * omega) - currentVelocity * (2f * omega)) * Time.deltaTime;
			Vector3 next = current + currentVelocity * Time.deltaTime;
			Vector3 left = target - next;
			if (offset.x * left.x + offset.y * left.y + offset.z * left.z <= 0) {
				currentVelocity = new Vector3 (0, 0, 0);
				return target;
			}
			return next;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Bounds
	{
		public Vector3 min, max;

		public Bounds (Vector3 center, Vector3 size)
		{
			min = center - size * 0.5f;
			max = center + size * 0.5f;
		}
	}

	public static class Mathf
	{
		public static float Abs (float f)
		{
			return System.Math.Abs (f);
		}
	}
}
