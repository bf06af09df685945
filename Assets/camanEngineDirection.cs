/*
 * Turns the mouse deltas from camanInputManager into heading and tilt. header yaws by inputHeading
 * and places eyheightNode; tilter holds an accumulated, clamped pitch. headerSmoothed and
 * tilterSmoothed trail them through SmoothDampAngle, which takes the short way across the 0/360
 * wrap.
 */
using UnityEngine;

[System.Serializable]
public class camanEngineDirection : MonoBehaviour {

	#region La Razon
	
	public camanInputManager cim;
	public Transform header;
	public Transform eyheightNode;
	public Transform headerSmoothed;
	float yVelocity = 0.0F;

	public Transform tilter;
	float minimumY = -60F;
	float maximumY = 60F;
	public float rotationY = 0F;
	public Transform tilterSmoothed;
	float xVelocity = 0.0F;
	#endregion
	void Update () {
		//Head ----------------------------------------------------------------
		header.Rotate(0, cim.inputHeading, 0);
		// The node sits eyheight - 1 above header; with the default 1.6 that is 0.6 higher.
		eyheightNode.position = new Vector3 (header.position.x, header.position.y + (cim.eyheight - 1), header.position.z);
		float headerAngle = Mathf.SmoothDampAngle(headerSmoothed.eulerAngles.y, header.eulerAngles.y, ref yVelocity, cim.smoothTimeHeading);
		Vector3 headerEuler = headerSmoothed.eulerAngles;
		headerEuler.y = headerAngle;
		headerSmoothed.eulerAngles = headerEuler;
		
		//Tilt ----------------------------------------------------------------
		rotationY += cim.inputTilting;
		// Clamps the summed pitch to ±60 degrees; it is negated below because a negative local x
		// rotation looks up.
		rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
		tilter.localEulerAngles = new Vector3(-rotationY, 0, 0);
		float tilterAngle = Mathf.SmoothDampAngle(tilterSmoothed.eulerAngles.x, tilter.eulerAngles.x, ref xVelocity, cim.smoothTimeTilting);
		Vector3 tilterEuler = tilterSmoothed.eulerAngles;
		tilterEuler.x = tilterAngle;
		tilterSmoothed.eulerAngles = tilterEuler;
	}
}
