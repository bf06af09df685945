/*
 * Keeps this object under the ball each frame, copying its x and z with y fixed at 0.
 */
using UnityEngine;
[System.Serializable]
public class ballground : MonoBehaviour {
	
	public Transform ball;
	
	#region unv
	void Update () {
		transform.position = ball.position;
		transform.position = new Vector3 (transform.position.x, 0, transform.position.z);
	}
	#endregion
}
