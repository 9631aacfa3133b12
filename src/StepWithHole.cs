/*
 * Block subclass with a unit cube reference size.
 */
using UnityEngine;

public class StepWithHole: Block {

	public StepWithHole(GameObject prefab, Vector3 scale): base(prefab, scale) {
		this.referenceSize = new Vector3 (1, 1, 1);
	}
}
