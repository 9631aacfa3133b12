/*
 * Ordinary step; its first child gets BlockCollisions, so a collision with it resets the ball
 * action.
 */
using UnityEngine;

public class NormalStep : Block {

	public NormalStep(GameObject prefab, Vector3 scale): base(prefab, scale) {
		this.referenceSize = new Vector3 (1, 0.5f, 1);

		blockGameObject.transform.GetChild (0).gameObject.AddComponent (typeof(BlockCollisions));
	}
}
