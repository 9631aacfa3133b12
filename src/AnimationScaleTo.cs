/*
 * Scales a GameObject from zero up to a target scale over a set time once StartAnimation arms it.
 * When the growth ends, it asks the matching Block in the current level to add a gem.
 */
using UnityEngine;

public class AnimationScaleTo : MonoBehaviour {

	private float initTime;
	private float animationTimeInSecond = 1f;
	private Vector3 scaleTo;
	private bool animation_activated = false;

	public void Update() {
		if (animation_activated) {
			float now = Time.time;
			float elapsed_time = now - initTime;
			// Progress fraction: 0.1 s into a 0.4 s run gives 0.25, so the scale is a quarter of
			// the target.
			float scale = elapsed_time / animationTimeInSecond;

			if (scale >= 1) {
				scale = 1f;
				animation_activated = false;
			}
			Vector3 scaleVector = new Vector3(scaleTo.x * scale, scaleTo.y * scale, scaleTo.z * scale);
			this.gameObject.transform.localScale = scaleVector;

			if (!animation_activated) {
				Block block = LevelFactory.Instance.GetLevel ().FindBlockWithGameObject (this.gameObject);
				if (block != null) {
					block.AddDiamond ();
				}
			}
		}
	}

	public void StartAnimation(float animationTimeInSecond, Vector3 scaleTo) {
		this.animationTimeInSecond = animationTimeInSecond;
		this.scaleTo = scaleTo;
		initTime = Time.time;
		animation_activated = true;
	}
}
