using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the game at 60 frames a second. Each line read is a tap; the line "toggle" clicks the
/// scene's toggle.
/// </summary>
public static class Program {

	const float FrameTime = 1 / 60f;

	public static void Main() {
		CustomToggle toggle = Scene.Build (Environment.TickCount).toggle;
		toggle.OnToggleEnabled += () => Console.WriteLine ("toggle: enabled");
		toggle.OnToggleDisabled += () => Console.WriteLine ("toggle: disabled");

		ConcurrentQueue<string> lines = new ConcurrentQueue<string> ();
		bool inputEnded = false;
		new Thread (() => {
			string line;
			while ((line = Console.ReadLine ()) != null) lines.Enqueue (line);
			inputEnded = true;
		}) { IsBackground = true }.Start ();

		Stopwatch clock = Stopwatch.StartNew ();
		float nextReport = 0;
		while (true) {
			if (lines.TryDequeue (out string line)) {
				if (line.Trim () == "toggle") {
					toggle.GetComponent<Button> ().onClick.Invoke ();
				} else {
					Engine.Tap ();
				}
			}
			Engine.Frame (FrameTime);

			GameController game = GameController.Instance;
			if (Time.time >= nextReport) {
				Level level = LevelFactory.Instance.GetLevel ();
				Console.WriteLine ("{0,5:F1}s  {1}  score {2}  ball {3}  steps {4}", Time.time, game.gameStatus, game.Score,
					PlayerController.Instance.transform.position, level.GetPatterns ().Sum (pattern => pattern.GetBlocks ().Count (block => block is NormalStep && block.GetBlockGameObject ().GetComponent<Rigidbody> ().isKinematic)));
				nextReport += 1;
			}
			if (game.gameStatus == GameStatus.AfterGame) {
				Console.WriteLine ("Game over: final score {0}", game.Score);
				return;
			}
			if (inputEnded && lines.IsEmpty && game.gameStatus == GameStatus.BeforeGame) {
				Console.WriteLine ("No tap: the game did not start.");
				return;
			}

			int wait = (int)(Time.time * 1000 - clock.ElapsedMilliseconds);
			if (wait > 0) Thread.Sleep (wait);
		}
	}
}
