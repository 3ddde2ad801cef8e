// Stand-in for the Unity engine: the vector and colour values the scripts use.
namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;
		public static readonly Vector2 zero = new Vector2(0, 0);

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) {
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator * (Vector2 a, float d) {
			return new Vector2(a.x * d, a.y * d);
		}
	}

	/// <summary>
	/// Unity's Vector3 has approximate == and != operators; this stub defines neither, so only
	/// Equals can compare two values.
	/// </summary>
	public struct Vector3 {
		public float x;
		public float y;
		public float z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return (float)System.Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;
		public static readonly Color cyan = new Color(0, 1, 1, 1);
		public static readonly Color white = new Color(1, 1, 1, 1);

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}
}
