/*
 * On any collision, gives the ball an upward impulse of upStrength plus a push set by seite: 1 is
 * +x, 2 is -x, 3 is +z, 4 is -z. Any other value does nothing.
 */
using UnityEngine;
[System.Serializable]
public class wand : MonoBehaviour {
	
	public Rigidbody ball;
	public int seite;
	public float strength = 50, upStrength = 50;
	
	void OnCollisionEnter (Collision collision) {
		if (seite == 1)
			ball.AddForce (strength, upStrength, 0, ForceMode.Impulse);
		
		if (seite == 2)
			ball.AddForce (-strength, upStrength, 0, ForceMode.Impulse);
		
		if (seite == 3)
			ball.AddForce (0, upStrength, strength, ForceMode.Impulse);
		
		if (seite == 4)
			ball.AddForce (0, upStrength, -strength, ForceMode.Impulse);

	}
}
