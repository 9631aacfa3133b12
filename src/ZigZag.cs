using UnityEngine;

/// <summary>
/// Rolls the ball along one of the two directions that the stair runs: -x for the Left positions,
/// -z for the Right ones. Each tap swaps the direction and adds a point.
/// </summary>
public class ZigZag : MonoBehaviour, NextBallAction {

	public static ZigZag Instance;

	private BlockSizeManager speedManager;
	private float speed;
	private Vector3 direction = new Vector3 (-1, 0, 0);

	void Awake() {
		if (Instance == null) {
			Instance = this;
		} else if (Instance != this) {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// The speed rises from min to max on the log curve that the block sizes shrink on, one step
	/// along it per turn.
	/// </summary>
	public void SetSpeedVariables(float minSpeed, float maxSpeed, float scaleOnLog, float minX, float maxX) {
		speedManager = new BlockSizeManager (new Vector3 (minSpeed, minSpeed, minSpeed), new Vector3 (maxSpeed, maxSpeed, maxSpeed), scaleOnLog, minX, maxX);
		speed = speedManager.GetBlockSize ().x;
	}

	public void MoveBall(Transform ball) {
		if (Input.GetMouseButtonDown (0)) {
			direction = direction.x < 0 ? new Vector3 (0, 0, -1) : new Vector3 (-1, 0, 0);
			speed = speedManager.GetBlockSize ().x;
			GameController.Instance.AddsPoint ();
		}

		ball.position += direction * speed * Time.deltaTime;
	}
}
