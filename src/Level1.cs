/*
 * First level: a starter block, 30 random zigzag steps, and ZigZag set as the ball action.
 */
using UnityEngine;

public sealed class Level1 : Level {

	protected override void InitLevelName() {
		this.levelName = "Level 1";
	}

	protected override void InitPatterns() {
		base.InitPatterns ();
		PatternManager.Instance.AddRandomZigZagStair(this, 30);

		PlayerController.Instance.ballAction = ZigZag.Instance;
	}
}
