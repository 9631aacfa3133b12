using UnityEngine;

public class GameController : MonoBehaviour {

	public static GameController Instance;

	public GameStatus gameStatus = GameStatus.BeforeGame;

	public int Score { get; private set; }

	void Awake() {
		if (Instance == null) {
			Instance = this;
		} else if (Instance != this) {
			Destroy (gameObject);
		}
	}

	// The game starts with level 1.
	void Start () {
		LevelFactory.Instance.CreateLevel1 ();
	}

	/// <summary>
	/// Each turn of the ball is worth one point.
	/// </summary>
	public void AddsPoint() {
		Score++;
	}

	public void AddsDiamond() {
		Score += 2;
	}
}
