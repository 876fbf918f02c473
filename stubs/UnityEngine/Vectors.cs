// Stand-in for the Unity engine, which can't be had here: the vector math the scripts call.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	/// <summary>
	/// Declares no == operator, unlike Unity's Vector3, whose == tolerates tiny float differences.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 ClampMagnitude(Vector3 vector, float maxLength)
		{
			float length = Length(vector);
			return length > maxLength ? vector * (maxLength / length) : vector;
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return Length(a - b);
		}

		static float Length(Vector3 v)
		{
			return (float)System.Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
		}

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}
}
