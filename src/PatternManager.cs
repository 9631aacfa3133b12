/*
 * Scene singleton that adds patterns to a level: either one holding the starter block or a stair
 * of normal steps. Each pattern joins the level before its blocks, so the first step's placement
 * falls back to the previous pattern's last block.
 */
using UnityEngine;
using System;

public class PatternManager : MonoBehaviour {

	public static PatternManager Instance;

	void Awake() {
		if (Instance == null) {
			Instance = this;
		} else if (Instance != this) {
			Destroy (gameObject);
		}
	}

	public void AddStarterBlock(Level level) {
		Pattern P0 = new Pattern (level);
		level.patterns.Add (P0);

		P0.AddBlock (BlockFactory.Instance.GetStarterBlock (), NextBlockPosition.Identical);
	}

	public void AddRandomZigZagStair(Level level, int numberBlock) {
		Pattern P1 = new Pattern (level);
		level.patterns.Add (P1);

		// The first step uses an edge-aligned offset and later steps a centred one, picking left
		// or right on a coin flip; each step takes the next, smaller size.
		for (int i = 0; i < numberBlock; i++) {
			if (i == 0) {
				if (UnityEngine.Random.value > 0.5) {
					P1.AddBlock (BlockFactory.Instance.CreateNormalStep(level.GetBlockSizeManager().GetBlockSize()), NextBlockPosition.LeftSideBottomRight);
				} else {
					P1.AddBlock (BlockFactory.Instance.CreateNormalStep(level.GetBlockSizeManager().GetBlockSize()), NextBlockPosition.RightSideBottomLeft);
				}
			} else {
				if (UnityEngine.Random.value > 0.5) {
					P1.AddBlock (BlockFactory.Instance.CreateNormalStep(level.GetBlockSizeManager().GetBlockSize()), NextBlockPosition.LeftSideBottomMiddle);
				} else {
					P1.AddBlock (BlockFactory.Instance.CreateNormalStep(level.GetBlockSizeManager().GetBlockSize()), NextBlockPosition.RightSideBottomMiddle);
				}
			}
		}
	}
}
