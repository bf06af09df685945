/*
 * Drives Example argument by argument or frame by frame and checks what the scene scripts do
 * through positions, velocities, flags and animation states. Each test builds a fresh Example
 * through Start. Run picks a scene or input and then runs the given number of frames, and Frame
 * runs a single one. Place resets the ball so that the next frame's outcome comes only from that
 * frame. Scene, Input, the rigidbody list and waiting coroutines are static, so every test resets
 * the scene and none run side by side.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {

	// Each test starts as the program does, before a scene is chosen.
	static Example Start () {
		// The scene is static, so without this a scene left by an earlier test would reach the new
		// objects' Awake.
		StaticVars.scene = -1;
		return new Example ();
	}

	static Rigidbody Body (Component component) { return component.GetComponent<Rigidbody> (); }

	/// <summary>
	/// Zeroing the velocity means what the ball has after one Frame comes from the scripts plus a
	/// single physics step.
	/// </summary>
	static void Place (Example ex, Vector3 at) {
		ex.ball.transform.position = at;
		Body (ex.ball).velocity = new Vector3 (0, 0, 0);
	}

	[Fact]
	public void ChosenSceneStagesItsActors () {
		Example ex = Start ();
		actors a = ex.actors;
		// Before any scene, every actor is expected at y -10 while keeping its x and z, as audo
		// keeps (3, _, 3).
		Assert.All (new [] { a.audo, a.schmetterling, a.leute, a.fussballer1, a.fussballer2, a.ball }, o => Assert.Equal (-10, o.transform.position.y));
		Assert.Equal (new Vector3 (3, -10, 3), a.audo.transform.position);
		ex.Run ("1", 1);
		Assert.Equal (0, a.fussballer1.transform.position.y);
		Assert.Equal (5, a.ball.transform.position.y);
		ex.Run ("2", 1);
		Assert.Equal (0, a.audo.transform.position.y);
		Assert.True (a.audo.GetComponent<Animation> ().isPlaying);
		ex.Run ("3", 1);
		Assert.True (a.schmetterling.GetComponent<Animation> ().isPlaying);
		Assert.Equal (0, a.leute.transform.position.y);
		Assert.True (a.leute.GetComponent<Animation> ().isPlaying);
		// Scene 0 sends the actors back to -10, stops all three animations and raises helperStopEZ
		// to y 1.
		ex.Run ("0", 1);
		Assert.All (new [] { a.audo, a.leute, a.fussballer1, a.ball }, o => Assert.Equal (-10, o.transform.position.y));
		Assert.All (new [] { a.audo, a.schmetterling, a.leute }, o => Assert.False (o.GetComponent<Animation> ().isPlaying));
		Assert.Equal (1, a.helperStopEZ.position.y);
	}

	[Fact]
	public void ReplayStagesTheSceneAgainOnTheNextFrameButNotInSceneZero () {
		Example ex = Start ();
		Animation car = ex.actors.audo.GetComponent<Animation> ();
		ex.Run ("2", 1);
		car.Stop ();
		// The helper is back at -1 after the retrigger frame while the car is still stopped; it
		// plays only on the frame after. In scene 0 the helper stays raised.
		ex.Run ("retrigger", 1);
		Assert.Equal (-1, ex.actors.helperRetriggerAnies.position.y);
		Assert.False (car.isPlaying);
		ex.Frame ();
		Assert.True (car.isPlaying);
		ex.Run ("0", 1);
		ex.Run ("retrigger", 1);
		Assert.Equal (1, ex.actors.helperRetriggerAnies.position.y);
	}

	[Fact]
	public void BallIsKickedOnceWhenAPlayerIsNear () {
		Example ex = Start ();
		Rigidbody body = Body (ex.ball);
		ex.Run ("1", 1);
		Assert.True (body.useGravity);
		// Half a unit to the side of player1 is close enough for a kick.
		Vector3 near = ex.player1.transform.position + new Vector3 (0.5f, 0, 0);
		Place (ex, near);
		ex.Frame ();
		Assert.True (ex.ball.shooting);
		Assert.InRange (body.velocity.x, -ex.ball.ran, ex.ball.ran);
		Assert.InRange (body.velocity.y, 5, ex.ball.ranUp);
		Assert.InRange (body.velocity.z, -ex.ball.ran, ex.ball.ran);
		// No second kick while the first is under way; it ends after 1 s.
		Place (ex, near);
		ex.Frame ();
		// The ball placed at y 0 sinks in the physics step, and Frame's ground check zeroes
		// velocity.y. A zero therefore shows no second kick came.
		Assert.Equal (0, body.velocity.y);
		Place (ex, new Vector3 (0, 10, 0));
		// With the kick frame and the check frame these make 49 frames, 0.98 s at 0.02 s each,
		// still inside the 1 s. Two more take it past.
		ex.Run ("1", 47);
		Assert.True (ex.ball.shooting);
		ex.Run ("1", 2);
		Assert.False (ex.ball.shooting);
	}

	[Fact]
	public void BallIsFrozenOutsideSceneOneAndLiftedWhenItFallsThrough () {
		Example ex = Start ();
		Rigidbody body = Body (ex.ball);
		ex.Run ("1", 1);
		// Already below ground, the ball escapes Frame's ground check, so the lift to y 1 comes
		// from the ball's own script.
		ex.ball.transform.position = new Vector3 (0, -0.6f, 0);
		ex.Frame ();
		Assert.Equal (1, ex.ball.transform.position.y);
		// Spin is set so scene 2 can be seen to clear it along with velocity and gravity.
		body.angularVelocity = new Vector3 (1, 1, 1);
		ex.Run ("2", 1);
		Assert.False (body.useGravity);
		Assert.Equal (new Vector3 (0, 0, 0), body.velocity);
		Assert.Equal (new Vector3 (0, 0, 0), body.angularVelocity);
		// The 3 s safety timer clears a kick flag that nothing ends.
		ex.ball.shooting = true;
		// 140 frames are 2.8 s, short of 3 s; 20 more reach 3.2 s.
		ex.Run ("2", 140);
		Assert.True (ex.ball.shooting);
		ex.Run ("2", 20);
		Assert.False (ex.ball.shooting);
	}

	[Fact]
	public void MainPlayerPassesAfterTheExchangeTime () {
		Example ex = Start ();
		// 245 frames are 4.9 s with player1 still main; ten more reach 5.1 s, by which the role
		// has passed.
		ex.Run ("1", 245);
		Assert.True (ex.player1.mainPlayer);
		ex.Run ("1", 10);
		Assert.False (ex.player1.mainPlayer);
		Assert.True (ex.player2.mainPlayer);
		Assert.Contains (ex.ball.exchangeTime, new float [] { 6, 7, 8, 9 });
	}

	[Fact]
	public void PlayersChaseTheBallFacingItAndAnimate () {
		Example ex = Start ();
		Animation model = ex.player1.aniObject.GetComponent<Animation> ();
		ex.Run ("1", 1);
		Assert.True (model.isPlaying);
		Assert.Equal (1, model ["Take 001"].speed);
		// Scene 1 gives the main player smoothTime 0.5, and the other keeps the constructor's 1.
		Assert.Equal (0.5f, ex.player1.smoothTime);
		Assert.Equal (1, ex.player2.smoothTime);
		ex.Run ("1", 160);
		Assert.InRange (ex.player1.offsetX, float.Epsilon, 0.3f);
		Assert.InRange (ex.player1.offsetZ, float.Epsilon, 0.3f);
		Transform player = ex.player1.transform;
		Vector3 far = player.position + new Vector3 (3, 0, 3);
		// The ball is held 3 units above a point 3 across and 3 forward for 20 frames, 0.4 s,
		// which must bring the player within 3 units of that point.
		for (int i = 0; i < 20; i++)
		{
			Place (ex, far + new Vector3 (0, 3, 0));
			ex.Frame ();
		}
		Assert.Equal (0, player.position.y);
		Assert.True (Vector3.Distance (player.position, far) < 3);
		Vector3 toBall = ex.ball.transform.position - player.position;
		// Heading is atan2 (x, z) in degrees wrapped into 0..360, as Transform.LookAt measures y;
		// a ball straight along +x gives 90.
		Assert.Equal ((Math.Atan2 (toBall.x, toBall.z) * 180 / Math.PI + 360) % 360, player.eulerAngles.y, 0.01);
		Assert.Equal (new Vector3 (0, 0, 0), new Vector3 (player.eulerAngles.x, 0, player.eulerAngles.z));
		Assert.True (model ["Take 001"].speed > 1);
		Assert.Equal (ex.player1.posDistance * 2, model ["Take 001"].speed);
		ex.Run ("2", 1);
		Assert.False (model.isPlaying);
	}

	[Fact]
	public void ShadowFollowsTheBallOnTheGround () {
		Example ex = Start ();
		ex.Run ("1", 1);
		Place (ex, new Vector3 (1, 3, 2));
		ex.Frame ();
		Vector3 ball = ex.ball.transform.position;
		Assert.Equal (new Vector3 (ball.x, 0, ball.z), ex.objects.Find (o => o.name == "ballground").transform.position);
	}

	[Fact]
	public void WallsPushTheBallBackByTheirSide () {
		Example ex = Start ();
		Rigidbody body = Body (ex.ball);
		ex.Run ("1", 1);
		Vector3 [] push = { new Vector3 (4, 0, 0), new Vector3 (-4, 0, 0), new Vector3 (0, 0, 4), new Vector3 (0, 0, -4) };
		for (int i = 0; i < 4; i++)
		{
			// Scaling by -1.5 puts the ball 6 out on wall i's side, past field 5: for i = 0 it
			// sits at (-6, 3, 0). The height keeps the ground check out of it.
			Place (ex, push [i] * -1.5f + new Vector3 (0, 3, 0));
			ex.Frame ();
			// The collision message comes after the physics step, so x and z match the push
			// exactly; y may be up to 0.25 off upStrength.
			Assert.Equal (push [i].x, body.velocity.x);
			Assert.Equal (push [i].z, body.velocity.z);
			Assert.Equal (ex.walls [i].upStrength, body.velocity.y, 0.25);
		}
		// Side 5 matches no wall's seite, and with it the ball reaching wall 1 keeps zero x
		// velocity, leaving only gravity's pull on y.
		ex.walls [0].seite = 5;
		Place (ex, new Vector3 (-6, 3, 0));
		ex.Frame ();
		Assert.Equal (0, body.velocity.x);
		Assert.True (body.velocity.y < 0);
	}

	[Theory]
	[InlineData ("w+a", "forwards leftwards")]
	[InlineData ("down+right", "backwards rightwards")]
	[InlineData ("r", "upwards")]
	[InlineData ("f", "downwards")]
	[InlineData ("shift+w", "upwards")]
	[InlineData ("shift+down", "downwards")]
	public void KeysSetTheMovementFlags (string keys, string flags) {
		Example ex = Start ();
		ex.Run (keys, 1);
		string [] names = { "forwards", "backwards", "leftwards", "rightwards", "upwards", "downwards" };
		// Reads the six public bool fields by reflection and joins the set ones in this list's
		// order.
		Assert.Equal (flags, string.Join (" ", names.Where (name => (bool)typeof (camanInputManager).GetField (name).GetValue (ex.cim))));
	}

	[Fact]
	public void MouseGivesHeadingAndTiltInputAndTheBodyTakesDragAndGravity () {
		Example ex = Start ();
		Rigidbody body = ex.cim.physicalBody.GetComponent<Rigidbody> ();
		ex.cim.gravity = true;
		ex.Run ("mouse:2,1", 1);
		// Each mouse unit gives 15 degrees: X 2 gives heading 30 and Y 1 gives tilt 15; flipping
		// negates both.
		Assert.Equal (30, ex.cim.inputHeading);
		Assert.Equal (15, ex.cim.inputTilting);
		Assert.Equal (2, body.drag);
		Assert.True (body.useGravity);
		ex.cim.flipX = ex.cim.flipY = true;
		ex.Run ("mouse:2,1", 1);
		Assert.Equal (-30, ex.cim.inputHeading);
		Assert.Equal (-15, ex.cim.inputTilting);
		// With camera movement off, heading keeps its last -30 and w no longer sets forwards.
		ex.cim.allowCamMovement = false;
		ex.Run ("mouse:3,3", 1);
		ex.Run ("w", 1);
		Assert.Equal (-30, ex.cim.inputHeading);
		Assert.False (ex.cim.forwards);
	}

	[Fact]
	public void HeaderTurnsAndTiltIsHeldWithinSixtyDegrees () {
		Example ex = Start ();
		camanEngineDirection d = ex.direction;
		ex.Run ("mouse:2,1", 1);
		Assert.Equal (30, d.header.eulerAngles.y, 0.001);
		Assert.Equal (new Vector3 (0, 1.6f, -8), d.eyheightNode.position);
		Assert.InRange (d.headerSmoothed.eulerAngles.y, 0.1f, 29);
		// A 15 degree tilt shows as 345 because Transform wraps angles into 0..360; the smoothed
		// header is still partway toward 30 after one frame.
		Assert.Equal (345, d.tilter.eulerAngles.x, 0.001);
		ex.Run ("mouse:0,0", 100);
		Assert.Equal (30, d.headerSmoothed.eulerAngles.y, 0.1);
		Assert.Equal (345, d.tilterSmoothed.eulerAngles.x, 0.1);
		// Ten frames of 15 degrees would make 150, but rotationY stops at 60, which the tilter
		// shows as 300.
		ex.Run ("mouse:0,1", 10);
		Assert.Equal (60, d.rotationY);
		Assert.Equal (300, d.tilter.eulerAngles.x, 0.001);
		ex.Run ("mouse:0,-1", 10);
		Assert.Equal (-60, d.rotationY);
	}

	[Fact]
	public void BodyAcceleratesAlongItsOwnAxesAndOppositeKeysCancel () {
		Example ex = Start ();
		Rigidbody body = ex.cim.physicalBody.GetComponent<Rigidbody> ();
		ex.Run ("w+s+a+d+r+f", 1);
		// Each opposite pair cancels, and the velocity stays exactly zero, so no gravity acts on
		// the body here.
		Assert.Equal (new Vector3 (0, 0, 0), body.velocity);
		// At yaw 90 the body's forward turns from +z to +x, so w must move it along x and leave z
		// near 0.
		ex.cim.physicalBody.transform.eulerAngles = new Vector3 (0, 90, 0);
		ex.Run ("w", 1);
		Assert.True (body.velocity.x > 0);
		Assert.Equal (0, body.velocity.z, 0.0001);
		ex.Run ("r", 1);
		Assert.True (body.velocity.y > 0);
	}
}
