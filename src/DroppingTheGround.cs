/*
 * When contact with this object ends, drops the level block that precedes the one found through a
 * parent's BlockRefMonoBehaviour.
 */
using UnityEngine;

public class DroppingTheGround : MonoBehaviour {

	Block block;

	// Use this for initialization
	void Start () {
		block = GetComponentInParent<BlockRefMonoBehaviour> () != null ? GetComponentInParent<BlockRefMonoBehaviour> ().block : null;
	}
	
	void OnCollisionExit (Collision collision) {
		if (LevelFactory.Instance.GetLevel ().FindPreviousBlockOf (block) != null) {
			LevelFactory.Instance.GetLevel ().FindPreviousBlockOf (block).DropTheBlock ();
		}
	}
}
