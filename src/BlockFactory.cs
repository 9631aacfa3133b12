/*
 * Scene singleton that holds prefabs for steps, the starter block and gems, and turns them into
 * Block objects. Awake keeps the first instance and destroys any later duplicate.
 */
using UnityEngine;

public class BlockFactory: MonoBehaviour {

	public static BlockFactory Instance;

	public GameObject normalStepPrefab;
	public GameObject stepWithHolePrefab;
	public GameObject starterBlockRessource;
	public GameObject gemstonePrefab;

	void Awake() {
		if (Instance == null) {
			Instance = this;
		} else if (Instance != this) {
			Destroy (gameObject);
		}
	}

	public Block CreateNormalStep(Vector3 scale) {
		GameObject normalBlockGameObject = CreateGameObject (normalStepPrefab);
		NormalStep normalStep = new NormalStep (normalBlockGameObject, scale);

		return normalStep;
	}

	public Block CreateStepWithHole(Vector3 scale) {
		GameObject stepWithHoleGameObject = CreateGameObject (stepWithHolePrefab);
		StepWithHole stepWithHole = new StepWithHole (stepWithHoleGameObject, scale);

		return stepWithHole;
	}

	public Block GetStarterBlock() {
		// Wraps starterBlockRessource directly at scale one, without instantiating a copy.
		StarterBlock block = new StarterBlock (starterBlockRessource, new Vector3(1.0f, 1.0f, 1.0f));

		return block;
	}

	public GameObject CreateGameObject(GameObject prefab) {
		// Clones the prefab at the prefab's own position with no rotation; Pattern moves it
		// afterwards.
		GameObject block = Instantiate (prefab, prefab.transform.position, Quaternion.identity);

		return block;
	}
}
