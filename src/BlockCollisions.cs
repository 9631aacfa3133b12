/*
 * Any collision resets the player's ball action to ZigZag.
 */
using UnityEngine;

public class BlockCollisions : MonoBehaviour {

	void OnCollisionEnter(Collision collision) {
		PlayerController.Instance.ballAction = ZigZag.Instance;	
	}
}
