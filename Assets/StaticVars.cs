/*
 * Keeps one static scene number shared by all instances, starting at -1.
 */
using UnityEngine;
[System.Serializable]
public class StaticVars : MonoBehaviour
{
	public static int scene;

	public StaticVars()
	{
	}

	static StaticVars()
	{
		// Runs before the class is first used.
		scene = -1;
	}

	public virtual void Main()
	{
	}
}
