// Stand-in for the Unity engine's vector, rotation and colour types (namespace UnityEngine).
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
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

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public void Normalize ()
		{
			float m = magnitude;
			this = m > 1e-5f ? this / m : zero;
		}

		public static Vector3 Scale (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		/// <summary>
		/// Compares components exactly, unlike Unity, whose == also counts vectors as equal when
		/// the squared length of their difference is below about 1e-10.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4 (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z + w * w); } }

		public void Normalize ()
		{
			float m = magnitude;
			this = m > 1e-5f ? this / m : new Vector4();
		}

		public static Vector4 operator + (Vector4 a, Vector4 b) { return new Vector4(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w); }
		public static Vector4 operator - (Vector4 a, Vector4 b) { return new Vector4(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w); }
		public static Vector4 operator * (Vector4 a, float d) { return new Vector4(a.x * d, a.y * d, a.z * d, a.w * d); }
		public static Vector4 operator / (Vector4 a, float d) { return new Vector4(a.x / d, a.y / d, a.z / d, a.w / d); }
	}

	public struct Quaternion
	{
		/// <summary>
		/// Identity is the struct's default value and has no components, unlike Unity's identity,
		/// which is (0, 0, 0, 1) rather than all zeros.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }

		public static Color operator + (Color x, Color y) { return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a); }
		public static Color operator - (Color x, Color y) { return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a); }
		public static Color operator * (Color x, float d) { return new Color(x.r * d, x.g * d, x.b * d, x.a * d); }
		public static Color operator / (Color x, float d) { return new Color(x.r / d, x.g / d, x.b / d, x.a / d); }
	}
}
