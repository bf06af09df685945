/*
 * Reads the mouse and keyboard every physics step into public fields that camanEngineDirection and
 * camanEngineMovement read, and pushes the drag and gravity settings onto physicalBody. AxisSwitch
 * runs first so flip changes apply in the same step. While allowCamMovement is false, nothing
 * updates, so every input field keeps its last value.
 */
using UnityEngine;

[System.Serializable]
public class camanInputManager : MonoBehaviour {

	#region La Razon
	public bool allowCamMovement = true;
	public float eyheight = 1.6f;
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	public float smoothTimeHeading = 0.2F;
	public float smoothTimeTilting = 0.2F;
	public float inputHeading;
	public float inputTilting;
	
	//Physics
	public GameObject physicalBody;
	public float movePower = 30;
	public bool gravity;
	public float drag;
	public bool forwards = false;
	public bool backwards = false;
	public bool leftwards = false;
	public bool rightwards = false;
	/// <summary>
	/// opt is true while either Shift key is held. It turns up/w and down/s from forwards and
	/// backwards into upwards and downwards; r and f move vertically either way, and left/right
	/// ignore it.
	/// </summary>
	public bool opt;
	public bool upwards;
	public bool downwards;
	public bool flipX = false;
	public bool flipY = false;
	/// <summary>
	/// ±1 multipliers rebuilt from flipX and flipY each step.
	/// </summary>
	float HeadDir = 1, TiltDir = 1;
	#endregion
	
	void FixedUpdate () {
		
		AxisSwitch ();
		
		//MOUSE CONTROLS
		if (allowCamMovement) {
			// Example: a Mouse X of 0.2 times 15 gives a 3 degree heading turn, or -3 when
			// flipped.
			inputHeading = Input.GetAxis ("Mouse X") * sensitivityX * HeadDir;
			inputTilting = Input.GetAxis ("Mouse Y") * sensitivityY * TiltDir;	
			
			//PHYSICS ---------------------------------------------------------------
			physicalBody.GetComponent<Rigidbody>().drag = drag;
			// These are copied every step, so changing drag or gravity in the inspector takes
			// effect at once.
			physicalBody.GetComponent<Rigidbody>().useGravity = gravity;
			
			//KEYBOARD CONTROLS -----------------------------------------------------
			if (Input.GetKey (KeyCode.LeftShift) || Input.GetKey (KeyCode.RightShift)) 
				opt = true; else opt = false;
			
			//FORWARDS
			if (Input.GetKey("up") && !opt || Input.GetKey("w") && !opt) 
				forwards = true; else forwards = false;
			
			//BACKWARDS
			if (Input.GetKey("down") && !opt || Input.GetKey("s") && !opt) 
				backwards = true; else backwards = false;
			
			//LEFTWARDS
			if (Input.GetKey("left") || Input.GetKey("a")) 
				leftwards = true; else leftwards = false;
			
			//RIGHTWARDS
			if (Input.GetKey("right") || Input.GetKey("d")) 
				rightwards = true; else rightwards = false;
			
			//UPWARDS ------------------------------------------------------------------
			if (Input.GetKey("up") && opt || Input.GetKey("w") && opt || Input.GetKey("r"))
				upwards = true; else upwards = false;
			
			//downwards ------------------------------------------------------------------
			if (Input.GetKey("down") && opt || Input.GetKey("s") && opt || Input.GetKey("f"))
				downwards = true; else downwards = false;

		}
		
	}
	
	/// <summary>
	/// Maps each flip flag to a sign: true gives -1, false gives 1.
	/// </summary>
	public void AxisSwitch () {
		if (flipX)
			HeadDir = -1;
		else
			HeadDir = 1;

		if (flipY)
			TiltDir = -1;
		else
			TiltDir = 1;
	}

}
