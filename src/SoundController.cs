using UnityEngine;

public class SoundController : MonoBehaviour {

	public static SoundController Instance;

	public AudioSource audioSource;
	public AudioClip bonusSound;
	public AudioClip nextLevelSound;

	void Awake() {
		if (Instance == null) {
			Instance = this;
		} else if (Instance != this) {
			Destroy (gameObject);
		}
	}

	public void PlayBonus() {
		audioSource.PlayOneShot (bonusSound);
	}

	public void PlayNextLevel() {
		audioSource.PlayOneShot (nextLevelSound);
	}
}
