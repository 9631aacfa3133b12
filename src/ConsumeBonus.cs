using UnityEngine;

public class ConsumeBonus : MonoBehaviour {

	public GameObject diamondExplosion;
	public GameObject plusTwo;

	/// <summary>
	/// Any collider entering the trigger collects the gem. The gem is hidden and its trigger turned
	/// off at once, but it is destroyed after 5 seconds.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		SoundController.Instance.PlayBonus ();
		GetComponent<Renderer> ().enabled = false;
		GetComponent<Collider> ().enabled = false;
		Destroy (this.gameObject, 5);

		Vector3 position = GetComponent<Transform> ().position;
		Instantiate (diamondExplosion, position, diamondExplosion.GetComponent<Transform> ().rotation);
		Instantiate (plusTwo, position, plusTwo.GetComponent<Transform> ().rotation);

		// The score and sound effects happen on the first entry alone.
		GameController.Instance.AddsDiamond ();
	}
}
