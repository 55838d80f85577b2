// Stand-in for the Unity engine (not Unity's code): vectors, rotations, rectangles and colours.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }

		/// <summary>
		/// Prints up to two decimals with trailing zeros dropped, e.g. (1.5, 2), where Unity prints
		/// a fixed number of decimals.
		/// </summary>
		public override string ToString () { return string.Format ("({0:0.##}, {1:0.##})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt (sqrMagnitude); } }

		public Vector3 normalized {
			get {
				float m = magnitude;
				return m > 1e-5f ? this / m : zero;
			}
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 delta = target - current;
			float distance = delta.magnitude;
			if (distance <= maxDistanceDelta || distance == 0)
				return target;
			return current + delta / distance * maxDistanceDelta;
		}

		public static Vector3 ClampMagnitude (Vector3 vector, float maxLength)
		{
			float length = vector.magnitude;
			return length > maxLength ? vector / length * maxLength : vector;
		}

		public static Vector3 Reflect (Vector3 direction, Vector3 normal) { return direction - 2 * Dot (direction, normal) * normal; }

		public override string ToString () { return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}

		internal Quaternion Normalized ()
		{
			float m = (float)Math.Sqrt (x * x + y * y + z * z + w * w);
			return m < 1e-6f ? identity : new Quaternion (x / m, y / m, z / m, w / m);
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		static Quaternion AxisAngle (Vector3 axis, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (half));
		}

		/// <summary>Z, then X, then Y, as Unity applies Euler angles.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return AxisAngle (Vector3.up, y) * AxisAngle (new Vector3 (1, 0, 0), x) * AxisAngle (Vector3.forward, z);
		}

		public static Quaternion Euler (Vector3 angles) { return Euler (angles.x, angles.y, angles.z); }

		public Vector3 eulerAngles {
			get {
				Quaternion q = Normalized ();
				double sinX = Math.Max (-1, Math.Min (1, 2 * (q.w * q.x - q.y * q.z)));
				double ex = Math.Asin (sinX);
				double ey = Math.Atan2 (2 * (q.w * q.y + q.x * q.z), 1 - 2 * (q.x * q.x + q.y * q.y));
				double ez = Math.Atan2 (2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.x * q.x + q.z * q.z));
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}

		static float Degrees (double radians)
		{
			double d = radians * 180 / Math.PI;
			return (float)(d < 0 ? d + 360 : d);
		}

		public static Quaternion LookRotation (Vector3 forward) { return LookRotation (forward, Vector3.up); }

		public static Quaternion LookRotation (Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized;
			if (f.sqrMagnitude < 1e-10f)
				return identity;
			Vector3 r = Vector3.Cross (up, f).normalized;
			if (r.sqrMagnitude < 1e-10f)
				r = new Vector3 (1, 0, 0);
			Vector3 u = Vector3.Cross (f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt (trace + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float)Math.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float s2 = (float)Math.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / s2, (f.y + u.z) / s2, s2 / 4, (r.y - u.x) / s2);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Math.Max (0, Math.Min (1, t));
			a = a.Normalized ();
			b = b.Normalized ();
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) {
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f) {
				double angle = Math.Acos (dot), sin = Math.Sin (angle);
				wa = (float)(Math.Sin ((1 - t) * angle) / sin);
				wb = (float)(Math.Sin (t * angle) / sin);
			}
			return new Quaternion (wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w).Normalized ();
		}
	}

	public static class Mathf
	{
		/// <summary>
		/// Only an int Min is given, unlike Unity's Mathf, which has many float functions too.
		/// </summary>
		public static int Min (int a, int b) { return Math.Min (a, b); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }

		public bool Contains (Vector3 p) { return Contains ((Vector2)p); }

		/// <summary>
		/// Prints whole numbers as (x, y, width, height), e.g. (10, 20, 100, 50), unlike Unity's
		/// labelled form with decimals.
		/// </summary>
		public override string ToString () { return string.Format ("({0:0}, {1:0}, {2:0}, {3:0})", x, y, width, height); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color green { get { return new Color (0, 1, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }

		/// <summary>
		/// Gives a colour name, not Unity's RGBA numbers: red when r is 1 and g is 0, green when r
		/// is 0 and g is 1, and white for every other colour, black included.
		/// </summary>
		public override string ToString () { return r == 1 && g == 0 ? "red" : r == 0 && g == 1 ? "green" : "white"; }
	}
}
