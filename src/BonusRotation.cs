using UnityEngine;

public class BonusRotation : MonoBehaviour {

	public float speed;

	// Update is called once per frame
	void Update () {
		// Turns 100 * speed degrees per second around the Y axis.
		this.transform.Rotate ( new Vector3 (0f, 100 * speed , 0f) * Time.deltaTime);
	}
}
