// Stand-in for the Unity engine: vectors, maths, random numbers and frame time, with only the
// members that the scripts and the example call.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max) { return Math.Min (Math.Max (value, min), max); }

		/// <summary>
		/// A critically damped spring toward target over about smoothTime, stepped by Time.deltaTime.
		/// </summary>
		public static float SmoothDamp (float current, float target, ref float currentVelocity, float smoothTime) {
			float omega = 2 / Math.Max (0.0001f, smoothTime);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * Time.deltaTime;
			float decay = (float)Math.Exp (-omega * Time.deltaTime);
			currentVelocity = (currentVelocity - omega * temp) * decay;
			return target + (change + temp) * decay;
		}

		/// <summary>
		/// SmoothDamp in degrees, the shorter way round 360.
		/// </summary>
		public static float SmoothDampAngle (float current, float target, ref float currentVelocity, float smoothTime) {
			float delta = (target - current) % 360;
			if (delta > 180) delta -= 360;
			if (delta < -180) delta += 360;
			return SmoothDamp (current, current + delta, ref currentVelocity, smoothTime);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		/// <summary>
		/// The maximum is excluded.
		/// </summary>
		public static int Range (int min, int max) { return random.Next (min, max); }

		/// <summary>
		/// Both ends are included.
		/// </summary>
		public static float Range (float min, float max) { return min + (max - min) * random.Next (0x1000001) / 0x1000000; }
	}

	public static class Time
	{
		public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
	}
}
