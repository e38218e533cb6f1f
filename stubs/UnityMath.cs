// Stand-in for Unity's math types and clock: the plain part that the plug-in calls.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0f, 0f, 0f);

		public static Vector3 down => new Vector3(0f, -1f, 0f);

		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public float magnitude => (float)Math.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z);

		public Vector3 normalized => this.magnitude > 1E-05f ? this * (1f / this.magnitude) : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static bool operator ==(Vector3 a, Vector3 b) {
			// Exact comparison here, while Unity's == counts vectors as equal when their
			// difference is shorter than about 1e-5.
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}

		public static bool operator !=(Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return other is Vector3 vector && this == vector;
		}

		public override int GetHashCode() {
			return this.x.GetHashCode() ^ this.y.GetHashCode() ^ this.z.GetHashCode();
		}
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		/// <summary>
		/// The rotation that turns forward (0, 0, 1) to the given direction, with up kept upward:
		/// a yaw about y after a pitch about x.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward) {
			Vector3 direction = forward.normalized;
			double yaw = Math.Atan2(direction.x, direction.z) / 2;
			double pitch = -Math.Asin(direction.y) / 2;
			return new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
		}
	}

	public struct Ray {
		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 origin { get; }

		public Vector3 direction { get; }
	}

	public struct LayerMask {
		public int value;
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}

		public static float Clamp01(float value) {
			return Clamp(value, 0f, 1f);
		}

		public static float Lerp(float a, float b, float t) {
			return a + (b - a) * Clamp01(t);
		}
	}

	/// <summary>
	/// A fixed step of 0.02 s: the host ticks the state machines once a step.
	/// </summary>
	public static class Time {
		public static float fixedDeltaTime => 0.02f;

		/// <summary>
		/// Fixed at 0.02 s here, while Unity's deltaTime changes from frame to frame.
		/// </summary>
		public static float deltaTime => 0.02f;
	}
}
