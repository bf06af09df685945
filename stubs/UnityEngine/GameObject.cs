// Stand-in for the Unity engine: objects, components, scripts and their coroutines, with only the
// members that the scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public Transform transform;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.Find (typeof (T).IsInstanceOfType);
		}

		/// <summary>
		/// Calls the named method, public or not, on each component that has it, as the engine sends
		/// Awake, Update or OnCollisionEnter.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray ())
			{
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (method != null)
					method.Invoke (component, method.GetParameters ().Length == 0 ? null : new [] { value });
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component
	{
		class Waiting { public IEnumerator routine; public float seconds; }
		static readonly List<Waiting> waiting = new List<Waiting> ();

		/// <summary>
		/// Runs the coroutine to its first yield at once; a WaitForSeconds makes it wait for
		/// ResumeCoroutines.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Step (new Waiting { routine = routine });
		}

		/// <summary>
		/// Called by the player of the engine's part after Update: counts down each wait by the frame
		/// time and runs the coroutines whose wait is over.
		/// </summary>
		public static void ResumeCoroutines () {
			foreach (Waiting entry in waiting.ToArray ())
			{
				entry.seconds -= Time.deltaTime;
				if (entry.seconds <= 0)
				{
					waiting.Remove (entry);
					Step (entry);
				}
			}
		}

		static void Step (Waiting entry) {
			if (!entry.routine.MoveNext ())
				return;
			WaitForSeconds wait = entry.routine.Current as WaitForSeconds;
			entry.seconds = wait == null ? 0 : wait.seconds;
			waiting.Add (entry);
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Collision
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		Vector3 angles;

		/// <summary>
		/// No parenting: world and local angles are the same, kept within 0..360.
		/// </summary>
		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }

		public Vector3 forward { get { return Turn (0, 0, 1); } }
		public Vector3 right { get { return Turn (1, 0, 0); } }
		public Vector3 up { get { return Turn (0, 1, 0); } }

		public void Rotate (float x, float y, float z) {
			eulerAngles = new Vector3 (angles.x + x, angles.y + y, angles.z + z);
		}

		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			eulerAngles = new Vector3 (-Degrees (d.y, (float)Math.Sqrt (d.x * d.x + d.z * d.z)), Degrees (d.x, d.z), 0);
		}

		// The engine turns about z, then x, then y, as CreateFromYawPitchRoll does.
		Vector3 Turn (float x, float y, float z) {
			float toRadians = (float)Math.PI / 180;
			System.Numerics.Vector3 v = System.Numerics.Vector3.Transform (new System.Numerics.Vector3 (x, y, z),
				System.Numerics.Quaternion.CreateFromYawPitchRoll (angles.y * toRadians, angles.x * toRadians, angles.z * toRadians));
			return new Vector3 (v.X, v.Y, v.Z);
		}

		static float Degrees (float y, float x) { return (float)(Math.Atan2 (y, x) * 180 / Math.PI); }
		static float Wrap (float angle) { angle %= 360; return angle < 0 ? angle + 360 : angle; }
	}
}
