/*
 * Base for a level: holds the ordered patterns whose blocks form the path, and the size manager
 * for new blocks. The constructor runs the Init hooks in a fixed order (name, ball speed, size
 * manager, patterns), so blocks made in InitPatterns can take sizes. It then starts a coroutine on
 * GameController that scales the existing blocks in, one after another. The lookups walk patterns
 * and blocks in insertion order as one sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class Level {

	public List<Pattern> patterns = new List<Pattern> ();
	protected string levelName;
	protected float blockAnimationTime = 0.2f;

	protected BlockSizeManager blockSizeManager;
	private GameObject levelController;

	protected Level(){
		levelController = new GameObject ("Level Controller");

		InitLevelName ();
		InitBallSpeed ();
		InitBlockSizeManager ();
		InitPatterns ();

		GameController.Instance.StartCoroutine (AnimationCreationEnvironmentCoroutine());
	}

	protected virtual void InitLevelName() {
		this.levelName = "Level undefined";
	}

	protected virtual void InitBallSpeed() {
		ZigZag.Instance.SetSpeedVariables (1, 2, 1, 7, 160);
	}

	protected virtual void InitBlockSizeManager() {
		blockSizeManager = new BlockSizeManager (new Vector3 (1.0f, 1.0f, 1.0f), new Vector3 (0.33f, 0.26f, 0.26f), 1, 7, 350);
	}

	protected virtual void InitPatterns() {
		// 1. On ajoute le premier bloc qui va servir d'entrée dans le jeu
		PatternManager.Instance.AddStarterBlock(this);
	}

	IEnumerator AnimationCreationEnvironmentCoroutine() {

		// Works on array copies, so blocks added while it waits are not animated by this
		// coroutine.
		Pattern[] patternsClone = patterns.ToArray ();

		foreach (Pattern pattern in patternsClone) {
			Block[] blocksClone = pattern.GetBlocks ().ToArray ();

			foreach (Block block in blocksClone) {

				// The break leaves only this pattern's loop, but every later pattern breaks on its
				// first block too, so no more blocks animate.
				if (GameController.Instance.gameStatus == GameStatus.AfterGame) {
					break;
				}

				if (block.GetBlockGameObject ().GetComponent<AnimationScaleTo> () != null) {
					block.GetBlockGameObject ().GetComponent<AnimationScaleTo> ().StartAnimation (blockAnimationTime, block.GetScale());
					// Each block waits out the previous block's full animation time, so blocks
					// appear one at a time.
					yield return new WaitForSeconds (blockAnimationTime);
				}

			}
		}
	}

	public Block FindPreviousBlockOf(Block block_repere) {

		if (block_repere == null) {
			return null;
		}

		Block previousBlock = null;
		Pattern[] patternsClone = patterns.ToArray ();

		foreach (Pattern pattern in patternsClone) {
			Block[] blocksClone = pattern.GetBlocks ().ToArray ();

			foreach (Block block in blocksClone) {

				// Returns null both when the block is first overall and when it is not found.
				if (block.Equals (block_repere)) {
					return previousBlock;
				}

				previousBlock = block;
			}
		}

		return null;
	}

	public Block FindBlockWithGameObject(GameObject gameObject) {
		Pattern[] patternsClone = patterns.ToArray ();

		foreach (Pattern pattern in patternsClone) {
			Block[] blocksClone = pattern.GetBlocks ().ToArray ();

			foreach (Block block in blocksClone) {

				if (block.GetBlockGameObject ().Equals (gameObject)) {
					return block;
				}

			}
		}

		return null;
	}

	public Block GetLastBlockCreated() {
		if (patterns.Count == 0) {
			return null;
		}

		Pattern lastPattern = patterns [patterns.Count - 1];

		// si on vient d'ajouter le patern qui est vide
		if (lastPattern.GetBlocks().Count == 0 && patterns.Count == 1) {
			return null;
		}

		Block lastBlock;

		if (lastPattern.GetBlocks ().Count == 0) {
			// An empty newest pattern, as right after AddRandomZigZagStair adds one, falls back to
			// the last block of the pattern before it, which must then have blocks.
			lastBlock = patterns [patterns.Count - 2].GetBlocks () [patterns [patterns.Count - 2].GetBlocks().Count - 1];
		} else {
			lastBlock = lastPattern.GetBlocks () [lastPattern.GetBlocks ().Count - 1];
		}

		return lastBlock;
	}

	public BlockSizeManager GetBlockSizeManager() {
		return this.blockSizeManager;
	}

	public List<Pattern> GetPatterns() {
		return this.patterns;
	}

	public float GetBlockAnimationTime() {
		return this.blockAnimationTime;
	}
}
