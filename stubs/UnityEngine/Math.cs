// Stand-in for the Unity engine (not the engine itself): the vector, quaternion, colour and
// rectangle math the scripts use.
using System;
using System.Globalization;

namespace UnityEngine {
	public static class Mathf {
		public const float Deg2Rad = (float)Math.PI / 180f;

		public static float Sin (float f) { return (float)Math.Sin (f); }
		public static float Cos (float f) { return (float)Math.Cos (f); }
		public static float Tan (float f) { return (float)Math.Tan (f); }
		public static float Acos (float f) { return (float)Math.Acos (f); }
		public static float Sqrt (float f) { return (float)Math.Sqrt (f); }
		/// <summary>Halves go to the even neighbour, as in Unity.</summary>
		public static float Round (float f) { return (float)Math.Round (f); }
		public static float Clamp01 (float f) { return Math.Max (0f, Math.Min (1f, f)); }
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float magnitude { get { return Mathf.Sqrt (Dot (this, this)); } }
		/// <summary>
		/// A zero vector divides by zero here and gives NaN components, unlike Unity, which returns
		/// a zero vector when the magnitude is tiny.
		/// </summary>
		public Vector3 normalized { get { return this / magnitude; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public static float Dot (Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		/// <summary>t is clamped to 0..1.</summary>
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp01 (t);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector4 {
		public float x, y, z, w;

		public static implicit operator Vector4 (Vector3 v) {
			return new Vector4 { x = v.x, y = v.y, z = v.z };
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		/// <summary>Degrees; turns about z, then x, then y, as Unity does.</summary>
		public static Quaternion Euler (float x, float y, float z) {
			float h = Mathf.Deg2Rad / 2;
			return new Quaternion (0, Mathf.Sin (y * h), 0, Mathf.Cos (y * h))
				* new Quaternion (Mathf.Sin (x * h), 0, 0, Mathf.Cos (x * h))
				* new Quaternion (0, 0, Mathf.Sin (z * h), Mathf.Cos (z * h));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
			return new Vector3 (r.x, r.y, r.z);
		}

		/// <summary>Spherical interpolation along the shorter arc; t is clamped to 0..1.</summary>
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01 (t);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) {
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f) {
				float angle = Mathf.Acos (dot);
				wa = Mathf.Sin (wa * angle) / Mathf.Sin (angle);
				wb = Mathf.Sin (wb * angle) / Mathf.Sin (angle);
			}
			Quaternion q = new Quaternion (wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
			float length = Mathf.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / length, q.y / length, q.z / length, q.w / length);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1); } }

		public static Color operator * (Color x, Color y) { return new Color (x.r * y.r, x.g * y.g, x.b * y.b, x.a * y.a); }
		public static Color operator * (Color c, float f) { return new Color (c.r * f, c.g * f, c.b * f, c.a * f); }

		/// <summary>t is clamped to 0..1.</summary>
		public static Color Lerp (Color x, Color y, float t) {
			t = Mathf.Clamp01 (t);
			return new Color (x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
}
