using UnityEngine;

public class PlayerController : MonoBehaviour {

	public static PlayerController Instance;

	public NextBallAction ballAction;

	void Awake() {
		if (Instance == null) {
			Instance = this;
		} else if (Instance != this) {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// The first tap starts the run without turning. In the run the ball action moves the ball, until
	/// the ball is below the lowest step of the stair.
	/// </summary>
	void Update () {
		GameController game = GameController.Instance;

		if (game.gameStatus == GameStatus.BeforeGame) {
			if (Input.GetMouseButtonDown (0)) {
				game.gameStatus = GameStatus.InGame;
			}
		} else if (game.gameStatus == GameStatus.InGame) {
			ballAction.MoveBall (transform);

			if (transform.position.y < LevelFactory.Instance.GetLevel ().GetLastBlockCreated ().GetPosition ().y) {
				game.gameStatus = GameStatus.AfterGame;
			}
		}
	}
}
