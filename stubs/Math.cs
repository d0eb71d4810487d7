// Stand-in for the Unity engine: vectors, colours, rects, Mathf and Random.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// In this stub any index other than 0 reads or writes y, whereas Unity throws
		/// IndexOutOfRangeException.
		/// </summary>
		public float this [int index] {
			get { return index == 0 ? x : y; }
			set { if (index == 0) x = value; else y = value; }
		}

		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public float sqrMagnitude { get { return x * x + y * y; } }
		public float magnitude { get { return (float)Math.Sqrt (sqrMagnitude); } }
		public Vector2 normalized { get { return magnitude > 0 ? this / magnitude : zero; } }

		public static float Dot (Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator / (Vector2 a, float d) { return new Vector2 (a.x / d, a.y / d); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 back { get { return new Vector3 (0, 0, -1); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt (sqrMagnitude); } }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp01 (t);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black { get { return new Color (0, 0, 0); } }
		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color cyan { get { return new Color (0, 1, 1); } }

		public static Color operator * (Color a, Color b) { return new Color (a.r * b.r, a.g * b.g, a.b * b.b, a.a * b.a); }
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

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "(x:{0:0.###}, y:{1:0.###}, width:{2:0.###}, height:{3:0.###})", x, y, width, height);
		}
	}

	public static class Mathf
	{
		public static float Min (float a, float b) { return Math.Min (a, b); }
		public static float Max (float a, float b) { return Math.Max (a, b); }
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Sign (float f) { return f >= 0 ? 1 : -1; }
		public static float Clamp01 (float f) { return Math.Clamp (f, 0, 1); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }
		public static int RoundToInt (float f) { return (int)Math.Round (f, MidpointRounding.ToEven); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		/// <summary>
		/// In this stub the result runs from min up to but not including max, whereas Unity's float
		/// Range can also return max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
		public static int Range (int min, int max) { return random.Next (min, max); }
	}
}
