/*
 * Rides the ball down a seeded stair through the shared GameTests harness and checks what its
 * scripted taps lead to: steps falling behind the ball and growing in ahead, the bonus from a gem,
 * and the end of the run after a fall. StartRun resets the static target and turns before each
 * ride, and Ride steers frame by frame until a condition holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameTests;

public class RideTests {

	/// <summary>
	/// Index into Blocks() of the step being steered for; Ride moves it on once the ball has passed
	/// that step.
	/// </summary>
	static int target;
	static int turns;

	static void StartRun(int seed) {
		Scene.Build (seed);
		Run (0.5f);
		Tap ();
		target = 1;
		turns = 0;
	}

	// Taps as a player would: the ball heads for the centre of the next step, first across, then
	// along the side of the step before that it stands against.
	static void Ride(Func<bool> until) {
		// The ride is capped at 3600 frames, and the assertion after the loop fails the test if
		// the condition never became true.
		for (int frame = 0; frame < 3600 && !until (); frame++) {
			List<Block> blocks = Blocks ();
			Vector3 ball = PlayerController.Instance.transform.position;
			Vector3 from = blocks [target - 1].GetPosition (), to = blocks [target].GetPosition ();
			// True when the step offset is larger in x than in z, for example from (0,0,0) to
			// (-1,0,-0.2) gives 1 > 0.2.
			bool alongX = from.x - to.x > from.z - to.z;
			bool headingX = GameController.Instance.Score % 2 == 0;
			// Passing the target in both x and z counts as reaching it.
			if (ball.x <= to.x && ball.z <= to.z) {
				target++;
			} else if (headingX != (alongX ? ball.z <= to.z : ball.x > to.x)) {
				Engine.Tap ();
				turns++;
			}
			Engine.Frame (FrameTime);
		}
		Assert.True (until ());
	}

	static int StandingSteps() {
		// A step counts as standing while its rigidbody is still kinematic.
		return Blocks ().Count (block => block is NormalStep && block.GetBlockGameObject ().GetComponent<Rigidbody> ().isKinematic);
	}

	[Fact]
	public void LeavingAStepDropsTheOneBeforeAndANewStepGrowsInAtTheEnd() {
		StartRun (1);
		Block first = Blocks () [1];
		float height = first.GetPosition ().y;
		Ride (() => target == 3);
		int standing = StandingSteps ();
		Assert.True (first.GetBlockGameObject ().GetComponent<Rigidbody> ().isKinematic);

		Ride (() => target == 4);
		Run (0.3f);
		Assert.False (first.GetBlockGameObject ().GetComponent<Rigidbody> ().isKinematic);
		Assert.True (first.GetPosition ().y < height - 0.1f);
		// An unchanged count means one step fell while another was added.
		Assert.Equal (standing, StandingSteps ());
		Block last = Blocks ().Last ();
		Assert.Equal (last.GetScale (), last.GetBlockGameObject ().transform.localScale);
		Assert.Equal (GameStatus.InGame, GameController.Instance.gameStatus);

		// Unity reports a destroyed object as equal to null.
		Ride (() => first.GetBlockGameObject () == null);
		Assert.Equal (GameStatus.InGame, GameController.Instance.gameStatus);
	}

	[Fact]
	public void RunningIntoAGemPlaysTheBonusAndAddsTwoPoints() {
		string output = Output (() => {
			StartRun (1);
			Ride (() => GameController.Instance.Score > turns);
		});

		Assert.Equal (turns + 2, GameController.Instance.Score);
		Assert.Single (output.Split ('\n'), line => line == "sound: bonus");
	}

	[Fact]
	public void TheRunEndsWhenTheBallFallsBelowTheStair() {
		Scene.Build (1);
		Run (0.5f);
		Tap ();
		// With no steering taps, four seconds is enough for the ball to leave the stair.
		Run (4);

		Assert.Equal (GameStatus.AfterGame, GameController.Instance.gameStatus);
		Vector3 ball = PlayerController.Instance.transform.position;
		Assert.True (ball.y < Blocks ().Last ().GetPosition ().y);
		Run (3);
		// After the fall the ball no longer moves along x.
		Assert.Equal (ball.x, PlayerController.Instance.transform.position.x);
		Assert.Equal (new Vector3 (0, 0, 0), Blocks ().Last ().GetBlockGameObject ().transform.localScale);
	}
}
