/*
 * Scene singleton that builds and holds the current level; GetLevel returns null until
 * CreateLevel1 runs.
 */
using UnityEngine;

public class LevelFactory : MonoBehaviour {

	public static LevelFactory Instance;
	private Level1 level1;

	private bool canTrigger = true;

	void Awake() {
		if (Instance == null) {
			Instance = this;
		} else if (Instance != this) {
			Destroy (gameObject);
		}
	}

	// Use this for initialization
	void Start () {
	}

	public void CreateLevel1() {
		level1 = new Level1 ();
	}

	public Level GetLevel() {
		return this.level1;
	}
}
