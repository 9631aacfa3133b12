using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is shared: the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	internal const float FrameTime = 1 / 60f;

	internal static void Run(float seconds) {
		for (int frame = 0; frame < Math.Round (seconds / FrameTime); frame++) Engine.Frame (FrameTime);
	}

	internal static void Tap() {
		Engine.Tap ();
		Engine.Frame (FrameTime);
	}

	// What the game prints while the action runs.
	internal static string Output(Action action) {
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	internal static List<Block> Blocks() {
		return LevelFactory.Instance.GetLevel ().GetPatterns ().SelectMany (pattern => pattern.GetBlocks ()).ToList ();
	}

	static Color GroundColor() {
		return GameObject.FindGameObjectWithTag ("StarterBlock").GetComponent<Renderer> ().sharedMaterial.color;
	}

	static void AssertColor(Color expected, Color actual) {
		Assert.Equal (expected.r, actual.r, 4);
		Assert.Equal (expected.g, actual.g, 4);
		Assert.Equal (expected.b, actual.b, 4);
	}

	[Fact]
	public void StartBuildsLevel1AStairOfThirtyStepsThatGrowInOneAfterAnother() {
		Scene.Build (1);
		Run (1);
		List<Block> blocks = Blocks ();
		Assert.Equal (new Vector3 (0, 0, 0), blocks [30].GetBlockGameObject ().transform.localScale);
		Run (6);

		Assert.Equal (31, blocks.Count);
		Assert.IsType<StarterBlock> (blocks [0]);
		for (int i = 1; i < blocks.Count; i++) {
			Vector3 previous = blocks [i - 1].GetPosition (), position = blocks [i].GetPosition ();
			Vector3 previousSize = blocks [i - 1].GetSize (), size = blocks [i].GetSize ();
			Assert.Equal (previous.y - previousSize.y / 2 - size.y / 2, position.y, 4);
			bool alongX = Math.Abs (previous.x - position.x - (previousSize.x + size.x) / 2) < 1e-4;
			bool alongZ = Math.Abs (previous.z - position.z - (previousSize.z + size.z) / 2) < 1e-4;
			Assert.True (alongX ^ alongZ, "step " + i + " stands against a side of the one before");
			Assert.True (i == 1 || size.x < previousSize.x, "step " + i + " is smaller");
			Assert.Equal (blocks [i].GetScale (), blocks [i].GetBlockGameObject ().transform.localScale);
		}
		Assert.Equal (GameStatus.BeforeGame, GameController.Instance.gameStatus);
		Assert.Equal (new Vector3 (0, 0.3f, 0), PlayerController.Instance.transform.position);
	}

	[Fact]
	public void FirstTapStartsTheBallAndEachLaterTapTurnsItFasterForAPoint() {
		Scene.Build (1);
		Run (0.5f);
		Tap ();
		Assert.Equal (GameStatus.InGame, GameController.Instance.gameStatus);
		Vector3 start = PlayerController.Instance.transform.position;
		Run (0.5f);
		Vector3 turn = PlayerController.Instance.transform.position;
		Assert.Equal (0, GameController.Instance.Score);
		Assert.Equal (start.z, turn.z);

		Tap ();
		Run (0.5f);
		Vector3 end = PlayerController.Instance.transform.position;
		Assert.Equal (1, GameController.Instance.Score);
		Assert.Equal (turn.x, end.x);
		Assert.True (turn.z - end.z > start.x - turn.x, "the speed rises with the turn");
	}

	[Fact]
	public void At25PointsTheColoursMoveToTheNextHueWithTheNextLevelSound() {
		Scene.Build (1);
		Run (2);
		Color first = GroundColor ();
		Tap ();
		string output = Output (() => {
			for (int i = 0; i < 24; i++) Tap ();
			Run (0.5f);
			AssertColor (first, GroundColor ());
			Tap ();
			Run (5);
		});

		// The score stays at 25 for more than two seconds: the colours move on once.
		Assert.Equal (25, GameController.Instance.Score);
		Assert.Single (output.Split ('\n'), line => line == "sound: next level");
		AssertColor (UnityEngine.Random.ColorHSV (2 / 12f, 2 / 12f, 1, 1, 0.7f, 0.7f), GroundColor ());
		Color background = GameObject.FindGameObjectWithTag ("background").GetComponent<SpriteRenderer> ().color;
		AssertColor (UnityEngine.Random.ColorHSV (2 / 12f, 2 / 12f, 0.6f, 0.6f, 1, 1), background);
	}

	[Fact]
	public void TheColourCycleWrapsToTheFirstHueAfterTheTwelfth() {
		Scene.Build (1);
		Run (0.5f);
		ColorTransition colorTransition = GameController.Instance.GetComponent<ColorTransition> ();
		List<Color> colours = new List<Color> { GroundColor () };
		for (int i = 0; i < 12; i++) {
			colorTransition.CreateNewTransition ();
			Run (0.5f);
			colours.Add (GroundColor ());
		}

		Assert.Equal (12, colours.Take (12).Select (c => (Math.Round (c.r, 3), Math.Round (c.g, 3), Math.Round (c.b, 3))).Distinct ().Count ());
		AssertColor (colours [0], colours [12]);
	}

	[Fact]
	public void FindPreviousBlockOfAndGetLastBlockCreatedAtTheirEdges() {
		Scene.Build (1);
		Run (0.1f);
		Level level = LevelFactory.Instance.GetLevel ();
		List<Block> blocks = Blocks ();

		Assert.Null (level.FindPreviousBlockOf (null));
		Assert.Null (level.FindPreviousBlockOf (blocks [0]));
		Assert.Same (blocks [0], level.FindPreviousBlockOf (blocks [1]));
		Assert.Same (blocks [29], level.FindPreviousBlockOf (blocks [30]));
		Assert.Null (level.FindPreviousBlockOf (BlockFactory.Instance.CreateNormalStep (new Vector3 (1, 1, 1))));

		Assert.Same (blocks [30], level.GetLastBlockCreated ());
		level.patterns.Add (new Pattern (level));
		Assert.Same (blocks [30], level.GetLastBlockCreated ());
		level.patterns.RemoveRange (0, level.patterns.Count - 1);
		Assert.Null (level.GetLastBlockCreated ());
		level.patterns.Clear ();
		Assert.Null (level.GetLastBlockCreated ());
	}

	[Fact]
	public void BlockSizesShrinkOnALogCurveToTheMinimum() {
		BlockSizeManager sizes = new BlockSizeManager (new Vector3 (1, 1, 1), new Vector3 (0.33f, 0.26f, 0.26f), 1, 7, 350);
		List<Vector3> curve = Enumerable.Range (0, 345).Select (n => sizes.GetBlockSize ()).ToList ();

		Assert.Equal (new Vector3 (1, 1, 1), curve [0]);
		float t = (float)(Math.Log (14 / 7.0) / Math.Log (350 / 7.0));
		Assert.Equal (1 - 0.67f * t, curve [7].x, 4);
		Assert.Equal (1 - 0.74f * t, curve [7].y, 4);
		for (int n = 1; n <= 343; n++) Assert.True (curve [n].x < curve [n - 1].x);
		Assert.Equal (0.33f, curve [343].x, 4);
		Assert.Equal (curve [343], curve [344]);
	}
}
