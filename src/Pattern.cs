/*
 * An ordered group of blocks within a level. AddBlock places each new block relative to the
 * level's latest block, using both blocks' scaled sizes, then records it here.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pattern {

	private Level level;
	private NextBallAction nextBallAction;
	private List<Block> blocks = new List<Block>();

	public Pattern(Level level) {
		this.level = level;
	}


	/* Must call by pattern container */
	public void AddBlock(Block block, NextBlockPosition nextBlockPosition) {

		// The starter block keeps its own position, which is how the first block goes in when the
		// level has none.
		if (block.GetType () == typeof(StarterBlock)) {
			block.AssignPattern (this);
			blocks.Add (block);
			return;
		}

		// Read before this block is added, so it may come from an earlier pattern.
		Block lastBlockInserted = level.GetLastBlockCreated ();
		Vector3 position = lastBlockInserted.GetPosition ();

		switch (nextBlockPosition) {
		case NextBlockPosition.LeftSideBottomMiddle: 
			{
				// Lowers the block so its top meets the previous block's bottom; a previous height
				// of 0.5 and a new one of 0.4 move it down by 0.45.
				position.y += -lastBlockInserted.GetSize().y / 2 - block.GetSize().y / 2;
				position.x += -lastBlockInserted.GetSize().x / 2 - block.GetSize().x / 2;
				break;
			}
		case NextBlockPosition.RightSideBottomMiddle: 
			{
				position.y += -lastBlockInserted.GetSize().y / 2 - block.GetSize().y / 2;
				position.z += -lastBlockInserted.GetSize().z / 2 - block.GetSize().z / 2;
				break;
			}
		case NextBlockPosition.LeftSideBottomRight: 
			{
				position.y += -lastBlockInserted.GetSize().y / 2 - block.GetSize().y / 2; 
				position.x += -lastBlockInserted.GetSize().x / 2 - block.GetSize().x / 2;
				// On z the two blocks' low edges are aligned instead of the blocks sitting side by
				// side.
				position.z += -lastBlockInserted.GetSize().z / 2 + block.GetSize().z / 2;
				break;
			}
		case NextBlockPosition.RightSideBottomLeft: 
			{
				position.y += -lastBlockInserted.GetSize().y / 2 - block.GetSize().y / 2;
				position.z += -lastBlockInserted.GetSize().z / 2 - block.GetSize().z / 2;
				position.x += -lastBlockInserted.GetSize().x / 2 + block.GetSize().x / 2;
				break;
			}
		case NextBlockPosition.Identical: 
			break;
		}

		block.SetPosition (position);
		block.AssignPattern (this);
		blocks.Add (block);
	}

	public List<Block> GetBlocks() {
		return this.blocks;
	}
}
