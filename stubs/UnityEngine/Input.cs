// Stand-in for the Unity engine: input that answers from the mouse axes and held keys that the
// example sets.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public enum KeyCode { LeftShift, RightShift }

	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static readonly HashSet<string> heldKeys = new HashSet<string> ();

		public static float GetAxis (string axisName) {
			float value;
			return axes.TryGetValue (axisName, out value) ? value : 0;
		}

		public static bool GetKey (string name) { return heldKeys.Contains (name); }

		/// <summary>
		/// KeyCode.LeftShift is the key named "left shift".
		/// </summary>
		public static bool GetKey (KeyCode key) { return GetKey (Regex.Replace (key.ToString (), "(?<=.)(?=[A-Z])", " ").ToLower ()); }
	}
}
