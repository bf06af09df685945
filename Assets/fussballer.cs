/*
 * In scene 1, each frame moves this player over the ground toward the ball plus a small random
 * offset, turns it to face the ball, and plays "Take 001" faster the further it moves. In other
 * scenes the animation stops. The mainPlayer flag, toggled by ball.cs, halves smoothTime, so the
 * main player follows more closely.
 */
using UnityEngine;
[System.Serializable]
public class fussballer : MonoBehaviour {
	
	public engine en;
	public bool mainPlayer;
	public Transform ball, ballground;
	public GameObject aniObject;
	public float ballDistance, aniSpeed, frame;
	float frameMax = 0.1f;
	public Vector3 pos1, pos2;
	public float posDistance, changetime;
	public float smoothTime, offsetX, offsetZ;
	float xVelocity = 0.0f, zVelocity = 0.0f;
	
	void Update () {
		if (StaticVars.scene == 1)
		{
			Soccer_ai ();
			
			aniObject.GetComponent<Animation>().Play();
			
			if (frame < frameMax)
				frame += Time.deltaTime;
			else
			{
				// Every 0.1 s, measures the distance moved since the last sample. Moving 0.8 gives
				// aniSpeed 1.6; anything under 0.5 is held at speed 1.
				frame = 0;
				pos2 = transform.position;
				posDistance = Vector3.Distance (pos1, pos2);
				pos1 = transform.position;
			}
			
			aniSpeed = (posDistance * 2);
			if (aniSpeed < 1f)
				aniSpeed = 1f;
			
			aniObject.GetComponent<Animation>()["Take 001"].speed = aniSpeed;
		}
		else
			aniObject.GetComponent<Animation>().Stop();
	}
	
	public void Soccer_ai () {
		float newPositionX = Mathf.SmoothDamp(transform.position.x, ball.position.x + offsetX, ref xVelocity, smoothTime);
		float newPositionZ = Mathf.SmoothDamp(transform.position.z, ball.position.z + offsetZ, ref zVelocity, smoothTime);
		transform.position = new Vector3 (newPositionX, 0, newPositionZ);
		transform.LookAt (ball);
		// Keeps only yaw, so a high ball does not tip the player over.
		transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
		
		if (changetime <= 3)
			changetime += Time.deltaTime;
		else
		{
			changetime = 0;
			// New offsets between 0 and 0.3 are picked after about 3 seconds.
			offsetX = Random.Range (0, 0.3f);
			offsetZ = Random.Range (0, 0.3f);
		}
		
		if (mainPlayer)
			smoothTime = 0.5f;
		else
			smoothTime = 1f;
		      
	}
	
}
