using UnityEngine;

/// <summary>
/// What the ball does in a frame of the run.
/// </summary>
public interface NextBallAction {

	void MoveBall(Transform ball);
}
