/*
 * Opening block with a wide, flat 4 by 0.4 by 4 reference size.
 */
using UnityEngine;

public class StarterBlock : Block {

	public StarterBlock(GameObject prefab, Vector3 scale): base(prefab, scale) {
		this.referenceSize = new Vector3 (4, 0.4f, 4);
	}
}
