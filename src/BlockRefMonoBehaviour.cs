using UnityEngine;

/// <summary>
/// Links a scene object back to the Block that wraps it.
/// </summary>
public class BlockRefMonoBehaviour : MonoBehaviour {

	public Block block;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

	}
}
