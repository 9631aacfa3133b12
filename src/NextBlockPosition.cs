/// <summary>
/// Where a new block goes against the level's last block.
/// </summary>
public enum NextBlockPosition {
	LeftSideBottomMiddle,
	RightSideBottomMiddle,
	LeftSideBottomRight,
	RightSideBottomLeft,
	Identical
}
