/*
 * Shows and hides the scene actors by moving them up or down whenever StaticVars.scene changes.
 * Awake stores the current scene and sinks every actor to the hide height. Each frame, Update
 * compares sceneCheck with StaticVars.scene and calls ManageAnies on a change; that method raises
 * the objects for the new scene and starts or stops their Animation components. Raising
 * helperRetriggerAnies above y 0 makes Update replay the current scene's setup.
 */
using UnityEngine;
[System.Serializable]
public class actors : MonoBehaviour {
	
	public engine en;
	public int sceneCheck;
	public GameObject audo, schmetterling, leute;
	public GameObject fussballer1, fussballer2, ball;
	/// <summary>
	/// Y value used to park actors out of view; only y changes, so x and z stay put.
	/// </summary>
	public int hide= -10;
	
	public Transform helperRetriggerAnies, helperStopEZ;
	
	void Awake () {
		// Seeding sceneCheck here means the first Update sees no change, so the starting scene is
		// not set up until it changes or is retriggered.
		sceneCheck = StaticVars.scene;
		HideActors ();
	}
	
	void Update () {
		
		if (sceneCheck != StaticVars.scene)
		{
			sceneCheck = StaticVars.scene;
			ManageAnies ();
		}
		
		// The retrigger is ignored in scene 0, so the helper keeps its height there.
		if (StaticVars.scene != 0)
			if (helperRetriggerAnies.position.y > 0)
		{
			helperRetriggerAnies.position = new Vector3 (helperRetriggerAnies.position.x, -1, helperRetriggerAnies.position.z);
			// Forces a mismatch, so ManageAnies reruns next frame unless the scene is 10; the
			// helper is lowered first so this fires once per raise.
			sceneCheck = 10;
		}
	}
	
	/// <summary>
	/// Each branch tests its own scene number, and any other number changes nothing. Only scene 0
	/// hides, so going from scene 2 to 3 leaves audo raised.
	/// </summary>
	public void ManageAnies () {
		if (StaticVars.scene == 0)
		{
			HideActors ();
			audo.GetComponent<Animation>().Stop();
			schmetterling.GetComponent<Animation>().Stop();
			leute.GetComponent<Animation>().Stop();
			// Scene 0 raises helperStopEZ to y 1, and this class never lowers it.
			helperStopEZ.position = new Vector3 (helperStopEZ.position.x, 1, helperStopEZ.position.z);
		}
		if (StaticVars.scene == 1)
		{
			fussballer1.transform.position = new Vector3 (fussballer1.transform.position.x, 0, fussballer1.transform.position.z);
			fussballer2.transform.position = new Vector3 (fussballer2.transform.position.x, 0, fussballer2.transform.position.z);
			// The ball starts at y 5 and falls, because ball.cs enables gravity only in scene 1.
			ball.transform.position = new Vector3 (ball.transform.position.x, 5, ball.transform.position.z);
		}
		if (StaticVars.scene == 2)
		{
			audo.transform.position = new Vector3 (audo.transform.position.x, 0, audo.transform.position.z);
			audo.GetComponent<Animation>().Play();
		}
		if (StaticVars.scene == 3)
		{
			schmetterling.GetComponent<Animation>().Play();
			leute.transform.position = new Vector3 (leute.transform.position.x, 0, leute.transform.position.z);
			leute.GetComponent<Animation>().Play();
		}
	}
	
	public void HideActors () {
		audo.transform.position = new Vector3 (audo.transform.position.x, hide, audo.transform.position.z);
		schmetterling.transform.position = new Vector3 (schmetterling.transform.position.x, hide, schmetterling.transform.position.z);
		leute.transform.position = new Vector3 (leute.transform.position.x, hide, leute.transform.position.z);
		fussballer1.transform.position = new Vector3 (fussballer1.transform.position.x, hide, fussballer1.transform.position.z);
		fussballer2.transform.position = new Vector3 (fussballer2.transform.position.x, hide, fussballer2.transform.position.z);
		ball.transform.position = new Vector3 (ball.transform.position.x, hide, ball.transform.position.z);

	}
}
