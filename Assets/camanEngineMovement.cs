/*
 * Every physics step, applies the direction flags from camanInputManager as forces along this
 * Rigidbody's local axes. ForceMode.Acceleration ignores mass, and opposite flags set together
 * cancel.
 */
using UnityEngine;

[System.Serializable]
public class camanEngineMovement : MonoBehaviour {
	
	public camanInputManager cim;

	void FixedUpdate () {
		if (cim.forwards) GetComponent<Rigidbody>().AddForce (transform.forward * cim.movePower,ForceMode.Acceleration);
		if (cim.backwards) GetComponent<Rigidbody>().AddForce (-transform.forward * cim.movePower,ForceMode.Acceleration);
		if (cim.leftwards) GetComponent<Rigidbody>().AddForce (-transform.right * cim.movePower,ForceMode.Acceleration);
		if (cim.rightwards) GetComponent<Rigidbody>().AddForce (transform.right * cim.movePower, ForceMode.Acceleration);
		if (cim.upwards) GetComponent<Rigidbody>().AddForce (transform.up * cim.movePower, ForceMode.Acceleration);
		if (cim.downwards) GetComponent<Rigidbody>().AddForce (-transform.up * cim.movePower, ForceMode.Acceleration);
	}
}
