/*
 * Drives the ball in scene 1. It turns on gravity, kicks the ball with a random impulse when a
 * fussballer is close and the ball is low, and periodically swaps which fussballer is mainPlayer.
 * In other scenes it freezes the Rigidbody. The shooting flag stops repeated kicks; Shoot clears
 * it after one second.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class ball : MonoBehaviour {
	
	public engine en;
	public Transform fussballer1, fussballer2;
	public float currentExchangeTime;
	public float exchangeTime= 5;
	public float ran, ranUp;
	/// <summary>
	/// Failsafe timer: if shooting stays true for 3 s, for example because the Shoot coroutine
	/// stopped when the object was disabled, Update clears it.
	/// </summary>
	public float currentSecurityTime;
	public bool shooting;
	
	void OnEnable () {
		shooting = false;
	}
	
	void Update () {
		
		if (shooting)
		{
			if (currentSecurityTime < 3)
				currentSecurityTime += Time.deltaTime;
			else
				shooting = false;
		}
		else
			currentSecurityTime = 0;
		
		if (StaticVars.scene == 1)
		{
			gameObject.GetComponent<Rigidbody>().useGravity = true;
			Ball_ai ();
		}
		else
		{
			gameObject.GetComponent<Rigidbody>().useGravity = false;
			gameObject.GetComponent<Rigidbody>().velocity = new Vector3 (0, 0, 0);
			gameObject.GetComponent<Rigidbody>().angularVelocity = new Vector3 (0, 0, 0);
		}
	}
	
	public void Ball_ai () {
		// A ball that falls below y -0.5 is put back at y 1, keeping its x and z.
		if (transform.position.y < -0.5f)
		{
			transform.position = new Vector3 (transform.position.x, 1, transform.position.z);
		}
		
		float d1 = Vector3.Distance (fussballer1.position, transform.position);
		float d2 = Vector3.Distance (fussballer2.position, transform.position);
		
		//SHOOTED?
		if ((d1 < 0.9f && transform.position.y < 2) || (d2 < 0.9f && transform.position.y < 2))
		{
			// Without this check a new Shoot coroutine would start every frame while a player is
			// in range.
			if (!shooting)
				StartCoroutine(Shoot ());	
		}
		//EXCHANGE MAIN PLAYER
		if (currentExchangeTime < exchangeTime) {
			currentExchangeTime += Time.deltaTime;
		}
		else
		{
			if (fussballer1.GetComponent<fussballer>().mainPlayer)
			{
				fussballer1.GetComponent<fussballer>().mainPlayer = false;
				fussballer2.GetComponent<fussballer>().mainPlayer = true;
			}
			else
			{
				fussballer1.GetComponent<fussballer>().mainPlayer = true;
				fussballer2.GetComponent<fussballer>().mainPlayer = false;
			}
			
			currentExchangeTime = 0;
			// Integer Random.Range excludes its maximum, so the next swap comes after 6 to 9 whole
			// seconds.
			exchangeTime = Random.Range (6, 10);
		}
	}
	
	public IEnumerator Shoot ()
	{
		shooting = true;
		// The sideways parts are uniform in [-ran, ran] and the upward part is in [5, ranUp]; an
		// impulse changes velocity at once, scaled by mass.
		GetComponent<Rigidbody>().AddForce (Random.Range(-ran, ran), Random.Range (5, ranUp), Random.Range (-ran, ran), ForceMode.Impulse);
		yield return new WaitForSeconds (1);
		shooting = false;
	}
}
