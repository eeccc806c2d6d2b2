// A stand-in for the Unity engine: vectors, rotations, colours, rectangles, bounds and the maths helpers.
namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

		public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }

		public void Normalize () {
			float m = magnitude;
			this = m > 1e-5f ? this * (1 / m) : zero;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x; this.y = y;
		}

		public float magnitude { get { return Mathf.Sqrt(x * x + y * y); } }

		public void Normalize () {
			float m = magnitude;
			if (m > 1e-5f) { x /= m; y /= m; } else { x = 0; y = 0; }
		}

		public static float Dot (Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }
	}

	/// <summary>
	/// An all-zero quaternion, as `new Quaternion()` gives, counts as no rotation.
	/// </summary>
	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		internal static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		internal Quaternion normal {
			get {
				float m = Mathf.Sqrt(x * x + y * y + z * z + w * w);
				return m < 1e-6f ? identity : new Quaternion(x / m, y / m, z / m, w / m);
			}
		}

		internal Quaternion inverse { get { Quaternion q = normal; return new Quaternion(-q.x, -q.y, -q.z, q.w); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			axis.Normalize();
			float h = angle * Mathf.PI / 360, s = Mathf.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, Mathf.Cos(h));
		}

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));
		}

		public static Quaternion Euler (Vector3 e) { return Euler(e.x, e.y, e.z); }

		public Vector3 eulerAngles {
			get {
				Quaternion q = normal;
				float m02 = 2 * (q.x * q.z + q.w * q.y), m22 = 1 - 2 * (q.x * q.x + q.y * q.y);
				float m12 = 2 * (q.y * q.z - q.w * q.x), m10 = 2 * (q.x * q.y + q.w * q.z), m11 = 1 - 2 * (q.x * q.x + q.z * q.z);
				float s = Mathf.Min(1, Mathf.Abs(m12)) * (m12 < 0 ? -1 : 1);
				float ex = (float)System.Math.Asin(-s), ey, ez = 0;
				if (Mathf.Abs(s) < 0.9999f) {
					ey = Mathf.Atan2(m02, m22);
					ez = Mathf.Atan2(m10, m11);
				} else {
					ey = Mathf.Atan2(-2 * (q.x * q.z - q.w * q.y), 1 - 2 * (q.y * q.y + q.z * q.z));
				}
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees (float radians) {
			float d = radians * 180 / Mathf.PI % 360;
			return d < 0 ? d + 360 : d;
		}

		/// <summary>
		/// Both factors are normalized first, an all-zero one turning into identity, so the product
		/// has unit length; Unity multiplies the quaternions as given.
		/// </summary>
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			a = a.normal; b = b.normal;
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		/// <summary>
		/// The rotation is normalized before use, so a scaled quaternion still rotates v without
		/// stretching it; Unity applies the quaternion as given.
		/// </summary>
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			q = q.normal;
			Vector3 t = new Vector3(q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x) * 2;
			return v + t * q.w + new Vector3(q.y * t.z - q.z * t.y, q.z * t.x - q.x * t.z, q.x * t.y - q.y * t.x);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	public struct Bounds {
		internal Vector3 center;
		public Vector3 extents;

		internal bool Contains (Vector3 p) {
			return Mathf.Abs(p.x - center.x) <= extents.x && Mathf.Abs(p.y - center.y) <= extents.y && Mathf.Abs(p.z - center.z) <= extents.z;
		}

		/// <summary>
		/// The comparisons are strict, so boxes whose faces only touch do not intersect here, while
		/// Unity's Intersects counts touching boxes as intersecting.
		/// </summary>
		internal bool Intersects (Bounds o) {
			return Mathf.Abs(center.x - o.center.x) < extents.x + o.extents.x
				&& Mathf.Abs(center.y - o.center.y) < extents.y + o.extents.y
				&& Mathf.Abs(center.z - o.center.z) < extents.z + o.extents.z;
		}
	}

	public static class Mathf {
		public const float PI = (float)System.Math.PI;
		public static float Sin (float f) { return (float)System.Math.Sin(f); }
		public static float Cos (float f) { return (float)System.Math.Cos(f); }
		public static float Atan2 (float y, float x) { return (float)System.Math.Atan2(y, x); }
		public static float Sqrt (float f) { return (float)System.Math.Sqrt(f); }
		public static float Abs (float f) { return System.Math.Abs(f); }
		public static float Min (float a, float b) { return a < b ? a : b; }
	}

	public static class Random {
		static System.Random random = new System.Random();

		/// <summary>An int from min up to max, max excluded.</summary>
		public static int Range (int min, int max) { return random.Next(min, max); }
	}
}
