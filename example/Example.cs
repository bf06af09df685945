// Plays the engine's part: creates the objects that a scene would hold, wires their fields, takes
// the user's choices and runs frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

public class Example {

	public const string usage = "usage: example [scene number | retrigger | key[+key...] | mouse:X,Y] ...\n"
		+ "keys: w a s d up down left right r f shift; each argument is followed by one second of frames";
	/// <summary>
	/// Run accepts only these names as keys, and it holds "shift" as "left shift" because
	/// Input.GetKey (KeyCode.LeftShift) looks up that name.
	/// </summary>
	static readonly string[] keyNames = { "w", "a", "s", "d", "up", "down", "left", "right", "r", "f", "shift" };
	// The walls stand this far from the middle, each pushing the ball inward along its own axis.
	public const float field = 5;
	/// <summary>
	/// Entry i belongs to wall i: the wall stands at -inward [i] * field, so for i = 1 the vector
	/// (-1, 0, 0) puts wall 2 at x 5, pushing toward -x.
	/// </summary>
	static readonly Vector3[] inward = { new Vector3 (1, 0, 0), new Vector3 (-1, 0, 0), new Vector3 (0, 0, 1), new Vector3 (0, 0, -1) };

	public readonly List<GameObject> objects = new List<GameObject> ();
	public actors actors;
	public ball ball;
	public fussballer player1, player2;
	public wand[] walls = new wand [4];
	/// <summary>
	/// Keeps, per wall, whether the ball was past it after the last frame. OnCollisionEnter is then
	/// sent only on the frame the ball crosses, not on every frame it stays out.
	/// </summary>
	bool[] touching = new bool [4];
	public camanInputManager cim;
	public camanEngineDirection direction;

	/// <summary>
	/// Builds every object and wires the references between them first. Awake and OnEnable go out
	/// last, so each script sees its fields already set when those run.
	/// </summary>
	public Example () {
		engine en = Add ("engine", 0, 0, 0).AddComponent<engine> ();
		actors = Add ("actors", 0, 0, 0).AddComponent<actors> ();
		actors.en = en;
		actors.audo = Animated ("audo", 3, 0, 3);
		actors.schmetterling = Animated ("schmetterling", -3, 2, 3);
		actors.leute = Animated ("leute", 0, 0, 4);
		actors.helperRetriggerAnies = Add ("helperRetriggerAnies", 0, -1, 0).transform;
		actors.helperStopEZ = Add ("helperStopEZ", 0, -1, 0).transform;

		GameObject ballObject = Add ("ball", 0, 0, 0);
		Rigidbody body = ballObject.AddComponent<Rigidbody> ();
		body.drag = 0.5f;
		ball = ballObject.AddComponent<ball> ();
		ball.en = en;
		ball.ran = 2;
		ball.ranUp = 7;
		actors.ball = ballObject;
		// The "ballground" object gets the ball's transform to follow; each player receives it as
		// its ballground.
		Transform shadow = Add ("ballground", 0, 0, 0).transform;
		shadow.gameObject.AddComponent<ballground> ().ball = ballObject.transform;

		player1 = Player ("fussballer1", -2, shadow);
		player2 = Player ("fussballer2", 2, shadow);
		player1.mainPlayer = true;
		actors.fussballer1 = player1.gameObject;
		actors.fussballer2 = player2.gameObject;
		ball.fussballer1 = player1.transform;
		ball.fussballer2 = player2.transform;

		for (int i = 0; i < 4; i++)
		{
			// For i = 0, inward is (1, 0, 0), so the wall goes to (-5, 0, 0); seite runs 1 to 4 in
			// the same order.
			Vector3 at = -inward [i] * field;
			walls [i] = Add ("wand" + (i + 1), at.x, 0, at.z).AddComponent<wand> ();
			walls [i].ball = body;
			walls [i].seite = i + 1;
			walls [i].strength = 4;
			walls [i].upStrength = 2;
		}

		GameObject rig = Add ("caman", 0, 0, -8);
		cim = rig.AddComponent<camanInputManager> ();
		direction = rig.AddComponent<camanEngineDirection> ();
		direction.cim = cim;
		cim.drag = 2;
		cim.physicalBody = Add ("caman body", 0, 1, -8);
		cim.physicalBody.AddComponent<Rigidbody> ();
		cim.physicalBody.AddComponent<camanEngineMovement> ().cim = cim;
		direction.header = Add ("header", 0, 1, -8).transform;
		direction.eyheightNode = Add ("eyheight", 0, 1, -8).transform;
		direction.headerSmoothed = Add ("header smoothed", 0, 1, -8).transform;
		direction.tilter = Add ("tilter", 0, 1, -8).transform;
		direction.tilterSmoothed = Add ("tilter smoothed", 0, 1, -8).transform;

		// Messages reach objects in the order Add stored them, so the engine and actors come
		// before the ball, players, walls and camera rig.
		Send ("Awake");
		Send ("OnEnable");
	}

	/// <summary>
	/// Every object must come through here to land in objects; Send, Frame's messages and Print
	/// reach nothing else.
	/// </summary>
	GameObject Add (string name, float x, float y, float z) {
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, z);
		objects.Add (o);
		return o;
	}

	// Animation clips are art that the project lacks: each is a blank placeholder.
	GameObject Animated (string name, float x, float y, float z) {
		GameObject o = Add (name, x, y, z);
		o.AddComponent<Animation> ();
		return o;
	}

	fussballer Player (string name, float x, Transform shadow) {
		fussballer player = Add (name, x, 0, -2).AddComponent<fussballer> ();
		player.en = actors.en;
		player.ball = ball.transform;
		player.ballground = shadow;
		player.aniObject = Animated (name + " model", x, 0, -2);
		player.smoothTime = 1;
		return player;
	}

	void Send (string message) {
		foreach (GameObject o in objects)
			o.SendMessage (message);
	}

	/// <summary>
	/// One frame: FixedUpdate, a physics step, the collisions that the stand-in lacks, Update, then
	/// the waiting coroutines.
	/// </summary>
	public void Frame () {
		// FixedUpdate runs before the physics step, so velocity a script sets there moves the ball
		// in the same frame.
		Send ("FixedUpdate");
		Rigidbody body = ball.GetComponent<Rigidbody> ();
		// The height is taken before the step, so only a ball that drops from 0 or above to below
		// 0 in this step is stopped. A ball already under the ground falls on.
		float above = ball.transform.position.y;
		Physics.Simulate (Time.fixedDeltaTime);
		Vector3 p = ball.transform.position;
		// The ground at y 0 stops a falling ball.
		if (above >= 0 && p.y < 0)
		{
			ball.transform.position = new Vector3 (p.x, 0, p.z);
			body.velocity.y = 0;
		}
		// A wall gets OnCollisionEnter once as the ball reaches it.
		for (int i = 0; i < 4; i++)
		{
			// Measures the position along the wall's inward axis: for wall 1 this is p.x, and a
			// ball at x -6 gives -6 <= -5, so it counts as reached.
			bool reached = p.x * inward [i].x + p.z * inward [i].z <= -field;
			if (reached && !touching [i])
				walls [i].gameObject.SendMessage ("OnCollisionEnter", new Collision ());
			touching [i] = reached;
		}
		// Update follows the collisions. ResumeCoroutines comes last and counts each wait down by
		// Time.deltaTime, 0.02 s a frame.
		Send ("Update");
		MonoBehaviour.ResumeCoroutines ();
	}

	/// <summary>
	/// Takes one argument as the user's choice, then runs that many frames (one second at 50 a
	/// second); false for an argument it does not know.
	/// </summary>
	public bool Run (string arg, int frames = 50) {
		int scene;
		// Accepts signed whole or decimal numbers; "mouse:2,1" sets Mouse X to 2 and Mouse Y to 1.
		Match mouse = Regex.Match (arg, @"^mouse:(-?\d+(?:\.\d+)?),(-?\d+(?:\.\d+)?)$");
		// The number test comes first, so any integer, negative ones too, picks a scene rather
		// than a key.
		if (int.TryParse (arg, out scene))
			StaticVars.scene = scene;
		else if (arg == "retrigger")
		{
			Vector3 p = actors.helperRetriggerAnies.position;
			actors.helperRetriggerAnies.position = new Vector3 (p.x, 1, p.z);
		}
		else if (mouse.Success)
		{
			Input.axes ["Mouse X"] = float.Parse (mouse.Groups [1].Value, CultureInfo.InvariantCulture);
			Input.axes ["Mouse Y"] = float.Parse (mouse.Groups [2].Value, CultureInfo.InvariantCulture);
		}
		else if (Array.TrueForAll (arg.Split ('+'), key => Array.IndexOf (keyNames, key) >= 0))
			foreach (string key in arg.Split ('+'))
				Input.heldKeys.Add (key == "shift" ? "left shift" : key);
		else
			return false;

		for (int i = 0; i < frames; i++)
			Frame ();
		// Keys and mouse axes last only for this argument's frames; the next argument starts from
		// none.
		Input.heldKeys.Clear ();
		Input.axes.Clear ();
		return true;
	}

	public void Print () {
		foreach (GameObject o in objects)
		{
			Animation animation = o.GetComponent<Animation> ();
			Console.WriteLine ("  {0,-22}{1}{2}", o.name, o.transform.position, animation == null ? "" : animation.isPlaying ? " playing" : " stopped");
		}
		// The player whose mainPlayer flag is set is named, preferring player1 if both are.
		Console.WriteLine ("  main player: {0}", (player1.mainPlayer ? player1 : player2).gameObject.name);
		Console.WriteLine ("  camera body {0}, velocity {1}, heading {2:F1}, tilt {3:F1}", cim.physicalBody.transform.position,
			cim.physicalBody.GetComponent<Rigidbody> ().velocity, direction.header.eulerAngles.y, direction.rotationY);
	}

	/// <summary>
	/// Stops with 1 at the first unknown argument, after the arguments before it have already run
	/// and printed.
	/// </summary>
	static int Main (string[] args) {
		Example example = new Example ();
		if (args.Length == 0)
			Console.WriteLine (usage);
		foreach (string arg in args)
		{
			if (!example.Run (arg))
			{
				Console.WriteLine ("unknown argument: " + arg + "\n" + usage);
				return 1;
			}
			Console.WriteLine ("after " + arg + " (scene " + StaticVars.scene + "):");
			example.Print ();
		}
		return 0;
	}
}
