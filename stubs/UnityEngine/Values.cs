// Stand-in for Unity's value types and maths (Vector3, Vector4, Quaternion, Color, Mathf, Random).
// Rotations are handed to System.Numerics, whose Euler order (z, then x, then y) is Unity's.
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3(float x, float y, float z = 0){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		/// <summary>
		/// Any index other than 0 or 1 gives z, where Unity's throws for an index outside 0 to 2;
		/// Unity's also has a setter, which this lacks.
		/// </summary>
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 operator /(Vector3 a, float d){ return new Vector3(a.x / d, a.y / d, a.z / d); }

		// Approximate, as in Unity.
		public static bool operator ==(Vector3 a, Vector3 b){ Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f; }

		public static bool operator !=(Vector3 a, Vector3 b){ return !(a == b); }

		public override bool Equals(object o){ return o is Vector3 v && this == v; }

		public override int GetHashCode(){ return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

		public override string ToString(){ return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }

		public static Vector3 Scale(Vector3 a, Vector3 b){ return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		public static float Distance(Vector3 a, Vector3 b){ return (a - b).magnitude; }

		public static float Angle(Vector3 from, Vector3 to){
			float m = from.magnitude * to.magnitude;
			if(m < 1e-15f) return 0;
			return Mathf.Acos(Mathf.Clamp((from.x * to.x + from.y * to.y + from.z * to.z) / m, -1, 1)) * Mathf.Rad2Deg;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t){ return a + (b - a) * Mathf.Clamp01(t); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float max_distance){
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= max_distance || m == 0 ? target : current + d / m * max_distance;
		}
	}

	public struct Vector4 {

		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w){
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static implicit operator Color(Vector4 v){ return new Color(v.x, v.y, v.z, v.w); }
	}

	public struct Color {

		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1); } }

		public static Color red { get { return new Color(1, 0, 0); } }

		/// <summary>
		/// Exact per channel, whereas Unity's compares colours as Vector4 values, approximately, so
		/// two colours a rounding error apart are unequal here but equal in Unity.
		/// </summary>
		public static bool operator ==(Color x, Color y){ return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }

		public static bool operator !=(Color x, Color y){ return !(x == y); }

		public override bool Equals(object o){ return o is Color c && this == c; }

		public override int GetHashCode(){ return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
	}

	public struct Quaternion {

		N.Quaternion q;

		public static Quaternion identity { get { return new Quaternion { q = N.Quaternion.Identity }; } }

		public static Quaternion Euler(float x, float y, float z){
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad) };
		}

		public static Quaternion Inverse(Quaternion r){ return new Quaternion { q = N.Quaternion.Inverse(r.q) }; }

		public static Quaternion operator *(Quaternion a, Quaternion b){ return new Quaternion { q = a.q * b.q }; }

		public static Vector3 operator *(Quaternion r, Vector3 v){
			N.Vector3 t = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), r.q);
			return new Vector3(t.X, t.Y, t.Z);
		}

		// In degrees from 0 to 360, as Unity gives them.
		public Vector3 eulerAngles {
			get {
				float x = Mathf.Asin(Mathf.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
				float y = System.MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				float z = System.MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3(degrees(x), degrees(y), degrees(z));
			}
		}

		static float degrees(float radians){
			float d = radians * Mathf.Rad2Deg % 360;
			return d < 0 ? d + 360 : d;
		}
	}

	public static class Mathf {

		public const float PI = System.MathF.PI;

		public const float Deg2Rad = PI / 180;

		public const float Rad2Deg = 180 / PI;

		public static float Sin(float f){ return System.MathF.Sin(f); }

		public static float Asin(float f){ return System.MathF.Asin(f); }

		public static float Acos(float f){ return System.MathF.Acos(f); }

		public static float Atan2(float y, float x){ return System.MathF.Atan2(y, x); }

		public static float Sqrt(float f){ return System.MathF.Sqrt(f); }

		public static float Abs(float f){ return System.MathF.Abs(f); }

		public static float Clamp(float value, float min, float max){ return value < min ? min : value > max ? max : value; }

		public static float Clamp01(float value){ return Clamp(value, 0, 1); }

		public static float Lerp(float a, float b, float t){ return a + (b - a) * Clamp01(t); }

		public static float MoveTowards(float current, float target, float max_delta){
			return Abs(target - current) <= max_delta ? target : current + System.MathF.Sign(target - current) * max_delta;
		}

		// Along the shorter way round; the target itself once within max_delta.
		public static float MoveTowardsAngle(float current, float target, float max_delta){
			float delta = ((target - current) % 360 + 540) % 360 - 180;
			return Abs(delta) <= max_delta ? target : MoveTowards(current, current + delta, max_delta);
		}
	}

	public static class Random {

		static System.Random generator = new System.Random();

		// The maximum is excluded.
		public static int Range(int min, int max){ return max <= min ? min : generator.Next(min, max); }

		// The maximum is included.
		public static float Range(float min, float max){ return min + (float)generator.NextDouble() * (max - min); }
	}
}
