// A plain stand-in for the Unity engine, not Unity: vectors, rotations, colours, maths and random
// numbers.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public static Vector3 Scale (Vector3 a, Vector3 b) => new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01 (t);

		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Quaternion {

		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		// Turns around z, then x, then y, by angles in degrees.
		internal static Quaternion Euler (Vector3 angles) => Around (angles.y, 0, 1, 0) * Around (angles.x, 1, 0, 0) * Around (angles.z, 0, 0, 1);

		static Quaternion Around (float degrees, float x, float y, float z) {
			double half = degrees * Math.PI / 360;
			float sin = (float)Math.Sin (half);
			return new Quaternion (x * sin, y * sin, z * sin, (float)Math.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp (Color a, Color b, float t) {
			t = Mathf.Clamp01 (t);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Mathf {

		public static float Log (float f) => (float)Math.Log (f);

		public static float Abs (float f) => Math.Abs (f);

		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp01 (t);

		internal static float Clamp01 (float t) => t < 0 ? 0 : t > 1 ? 1 : t;
	}

	public static class Random {

		static System.Random generator = new System.Random ();

		public static float value => (float)generator.NextDouble ();

		public static void InitState (int seed) {
			generator = new System.Random (seed);
		}

		// A colour whose hue, saturation and value are drawn from their ranges.
		public static Color ColorHSV (float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax) {
			float hue = Mathf.Lerp (hueMin, hueMax, value) * 6;
			float s = Mathf.Lerp (saturationMin, saturationMax, value);
			float v = Mathf.Lerp (valueMin, valueMax, value);
			float f = hue - (int)hue;
			float p = v * (1 - s), q = v * (1 - s * f), t = v * (1 - s * (1 - f));
			switch ((int)hue % 6) {
			case 0: return new Color (v, t, p);
			case 1: return new Color (q, v, p);
			case 2: return new Color (p, v, t);
			case 3: return new Color (p, q, v);
			case 4: return new Color (t, p, v);
			default: return new Color (v, p, q);
			}
		}
	}
}
