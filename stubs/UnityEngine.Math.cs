// Stand-in for the engine's value types and Mathf, as far as the game's scripts use them.
// Rotations are worked out with System.Numerics.
using System;
using N = System.Numerics;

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
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		/// <summary>
		/// This stub trims trailing zeros, so 1.50 prints as 1.5. Unity's own Vector3 prints a
		/// fixed count of decimals.
		/// </summary>
		public override string ToString()
		{
			return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }

		static N.Quaternion Numeric(Quaternion q)
		{
			return new N.Quaternion(q.x, q.y, q.z, q.w);
		}

		static Quaternion FromNumeric(N.Quaternion q)
		{
			return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
		}

		// Degrees, applied about z, then x, then y, as the engine's Euler angles are.
		public static Quaternion Euler(float x, float y, float z)
		{
			const float toRadians = (float)(Math.PI / 180);
			return FromNumeric(N.Quaternion.CreateFromYawPitchRoll(y * toRadians, x * toRadians, z * toRadians));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return FromNumeric(Numeric(a) * Numeric(b));
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), Numeric(q));
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		/// <summary>
		/// This stub prints bare numbers, while Unity labels each value as x:, y:, width: and
		/// height:.
		/// </summary>
		public override string ToString()
		{
			return string.Format("({0}, {1}, {2}, {3})", x, y, width, height);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color yellow { get { return new Color { r = 1, g = 0.92f, b = 0.016f, a = 1 }; } }
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		/// <summary>
		/// Math.Clamp throws when min exceeds max, while Unity's Mathf.Clamp returns a value
		/// instead.
		/// </summary>
		public static float Clamp(float value, float min, float max)
		{
			return Math.Clamp(value, min, max);
		}
	}
}
