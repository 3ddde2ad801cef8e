// Stand-in for the Unity engine: Transform and RectTransform, with real position and rotation math
// (left-handed, y up, z forward as in Unity) and no parents.
using N = System.Numerics;

namespace UnityEngine {
	public class Transform : Component {
		public Vector3 position;
		N.Quaternion rotation = N.Quaternion.Identity;

		public Vector3 localPosition {
			get { return position; }
			set { position = value; }
		}

		/// <summary>The object's own z axis in world space.</summary>
		public Vector3 forward {
			get { return Direction(0, 0, 1); }
		}

		Vector3 Direction (float x, float y, float z) {
			N.Vector3 v = N.Vector3.Transform(new N.Vector3(x, y, z), rotation);
			return new Vector3(v.X, v.Y, v.Z);
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate (float x, float y, float z) {
			position = position + Direction(x, y, z);
		}

		/// <summary>Turns by Euler angles in degrees about the object's own z, x and y axes.</summary>
		public void Rotate (Vector3 eulers) {
			const float radians = (float)System.Math.PI / 180;
			rotation = rotation * N.Quaternion.CreateFromYawPitchRoll(eulers.y * radians, eulers.x * radians, eulers.z * radians);
		}

		public void LookAt (Transform target) {
			LookAt(target.position);
		}

		/// <summary>Turns the forward axis toward the point, keeping the object upright.</summary>
		public void LookAt (Vector3 worldPosition) {
			N.Vector3 d = new N.Vector3(worldPosition.x - position.x, worldPosition.y - position.y, worldPosition.z - position.z);
			if (d == N.Vector3.Zero)
				return;
			d = N.Vector3.Normalize(d);
			rotation = N.Quaternion.CreateFromYawPitchRoll((float)System.Math.Atan2(d.X, d.Z), -(float)System.Math.Asin(d.Y), 0);
		}
	}

	public class RectTransform : Transform {
		/// <summary>The x and y of the position.</summary>
		public Vector2 anchoredPosition {
			get { return new Vector2(position.x, position.y); }
			set { position = new Vector3(value.x, value.y, position.z); }
		}
	}
}
