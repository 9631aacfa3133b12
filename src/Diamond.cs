/*
 * Block subclass with a 1 by 0.5 by 1 reference size.
 */
using UnityEngine;

public class Diamond: Block {

	protected Diamond(GameObject prefab, Vector3 scale): base(prefab, scale) {
		this.referenceSize = new Vector3 (1, 0.5f, 1);
	}
}
