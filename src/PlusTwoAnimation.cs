/*
 * Moves its sprite one unit up while fading it out over two seconds, then destroys the object.
 */
using UnityEngine;

public class PlusTwoAnimation : MonoBehaviour {

	Vector3 startPosition;
	Vector3 endPosition;
	float startTime;
	float animationTime = 2;

	// Use this for initialization
	void Start () {
		startPosition = this.transform.position;
		endPosition = startPosition + new Vector3 (0, 1f, 0);
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// After 1 s the fraction is 0.5, so the sprite is half a unit up at alpha 0.5; Lerp clamps
		// once it passes 1.
		float percentComplete = (Time.time - startTime) / animationTime;

		transform.position = Vector3.Lerp (startPosition, endPosition, percentComplete);

		Color color = GetComponent<SpriteRenderer> ().color;

		color.a = Mathf.Lerp (1, 0, percentComplete);

		GetComponent<SpriteRenderer> ().color = color;

		if (Time.time - startTime >= animationTime) {
			Destroy (gameObject);
		}
	}
}
