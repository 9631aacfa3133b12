/*
 * Shrinks each new block along a logarithmic curve; every GetBlockSize call returns the next size
 * and advances a counter.
 */
using UnityEngine;

public class BlockSizeManager {

	private Vector3 maxBlockSize, minBlockSize;
	private int numberBlocksCreated;
	private float scaleOnLog;
	private float minX, maxX;

	public BlockSizeManager(Vector3 maxBlockSize, Vector3 minBlockSize, float scaleOnLog, float minX, float maxX) {
		this.maxBlockSize = maxBlockSize;
		this.minBlockSize = minBlockSize;
		this.scaleOnLog = scaleOnLog;
		this.minX = minX;
		this.maxX = maxX;
	}

	public Vector3 GetBlockSize() {
		
		float minXLog = Mathf.Log (minX);
		float maxXLog = Mathf.Log (maxX);
		// With Level's values (min 7, max 350, step 1), call 1 gives 0 and the max size, and call
		// 344 gives 1 and the min size; Lerp clamps beyond that.
		float xPosition = (Mathf.Log(minX + numberBlocksCreated * scaleOnLog) - minXLog)/ (maxXLog - minXLog);

		Vector3 blockSize = Vector3.Lerp (maxBlockSize, minBlockSize, xPosition);

		numberBlocksCreated++;
		return blockSize;
	}
}
