using UnityEngine;

public class InitPlayerSkin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log ("player");
	}
}
