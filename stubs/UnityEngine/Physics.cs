// Stand-in for the Unity engine: rigidbodies moved by Physics.Simulate with no collision detection,
// and animations that are blank placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Impulse, Acceleration }

	public class Rigidbody : Component
	{
		internal static readonly List<Rigidbody> all = new List<Rigidbody> ();
		public bool useGravity = true;
		public Vector3 velocity, angularVelocity;
		public float drag, mass = 1;

		public Rigidbody () { all.Add (this); }

		public void AddForce (Vector3 force, ForceMode mode) {
			velocity += mode == ForceMode.Impulse ? force * (1 / mass) : force * Time.fixedDeltaTime;
		}

		public void AddForce (float x, float y, float z, ForceMode mode) { AddForce (new Vector3 (x, y, z), mode); }
	}

	public static class Physics
	{
		/// <summary>
		/// Moves every rigidbody by one step: gravity where used, drag, then position by velocity.
		/// </summary>
		public static void Simulate (float step) {
			foreach (Rigidbody body in Rigidbody.all)
			{
				if (body.useGravity)
					body.velocity.y -= 9.81f * step;
				body.velocity = body.velocity * Math.Max (0, 1 - body.drag * step);
				body.transform.position += body.velocity * step;
			}
		}
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public bool isPlaying;

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }

		public AnimationState this [string name] {
			get {
				if (!states.ContainsKey (name))
					states [name] = new AnimationState ();
				return states [name];
			}
		}
	}
}
