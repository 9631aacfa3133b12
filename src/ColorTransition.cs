/*
 * Cycles the shared block material and the background sprite through twelve hues. Start builds
 * parallel ground and background lists with hues a twelfth apart and fixed saturation and value,
 * then paints the first pair. Update starts a transition whenever the score reaches a new nonzero
 * multiple of 25, at least two seconds after the last one started. UpdateTransition then blends
 * from the previous pair to the next pair over 0.3 seconds. The two lists share indices, so the
 * next pair is found from the ground colour's position.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ColorTransition : MonoBehaviour {

	private Color previousGroundColor;
	private Color previousBackgroundColor;

	private Color lerpedGroundColor;
	private Color lerpedBackgroundColor;

	private float percent;

	private List<Color> groundColor;
	private List<Color> backgroundColor;

	private Color nextGroundColor;
	private Color nextBackgroundColor;

	private float transitionTime = 0.3f;
	/// <summary>
	/// Seconds that must pass after a transition starts before another may begin.
	/// </summary>
	private float minTimeBetweenTwoTransitions = 2;

	private float initTime;
	/// <summary>
	/// Score that started the last transition; it begins at 0, which the Update check already
	/// excludes.
	/// </summary>
	private int lastTransitionScore;

	private bool inProgress;

	/// <summary>
	/// Material taken from the starter block; setting its colour recolours every renderer sharing
	/// it.
	/// </summary>
	private Material sharedMaterialBetweenBlocks;

	// Use this for initialization
	void Start () {
		// An object tagged StarterBlock, with a Renderer, must exist in the scene when Start runs.
		GameObject starter = GameObject.FindGameObjectWithTag ("StarterBlock");
		sharedMaterialBetweenBlocks = starter.GetComponent<Renderer> ().sharedMaterial;

		float groundValue = 0.7f;
		float groundSaturation = 1f;
		// ColorHSV with equal min and max bounds returns a fixed colour, so nothing here is
		// random; hues run from 1/12 to 11/12, then wrap to 0.
		groundColor = new List<Color> {
			                              UnityEngine.Random.ColorHSV (0 + 1 / 12f, 0 + 1 / 12f, groundSaturation, groundSaturation, groundValue, groundValue),
			                              UnityEngine.Random.ColorHSV (0 + 2 / 12f, 0 + 2 / 12f, groundSaturation, groundSaturation, groundValue, groundValue),
			                              UnityEngine.Random.ColorHSV (0 + 3 / 12f, 0 + 3 / 12f, groundSaturation, groundSaturation, groundValue, groundValue), 
			                              UnityEngine.Random.ColorHSV (0 + 4 / 12f, 0 + 4 / 12f, groundSaturation, groundSaturation, groundValue, groundValue),
			                              UnityEngine.Random.ColorHSV (0 + 5 / 12f, 0 + 5 / 12f, groundSaturation, groundSaturation, groundValue, groundValue),
			                              UnityEngine.Random.ColorHSV (0 + 6 / 12f, 0 + 6 / 12f, groundSaturation, groundSaturation, groundValue, groundValue), 
			                              UnityEngine.Random.ColorHSV (0 + 7 / 12f, 0 + 7 / 12f, groundSaturation, groundSaturation, groundValue, groundValue), 
			                              UnityEngine.Random.ColorHSV (0 + 8 / 12f, 0 + 8 / 12f, groundSaturation, groundSaturation, groundValue, groundValue),
			                              UnityEngine.Random.ColorHSV (0 + 9 / 12f, 0 + 9 / 12f, groundSaturation, groundSaturation, groundValue, groundValue), 
			                              UnityEngine.Random.ColorHSV (0 + 10 / 12f, 0 + 10 / 12f, groundSaturation, groundSaturation, groundValue, groundValue),
			                              UnityEngine.Random.ColorHSV (0 + 11 / 12f, 0 + 11 / 12f, groundSaturation, groundSaturation, groundValue, groundValue), 
			                              UnityEngine.Random.ColorHSV (0 + 0 / 12f, 0 + 0 / 12f, groundSaturation, groundSaturation, groundValue, groundValue)};

		// Background colours use the same hues at matching indices, brighter and less saturated.
		float backgroundValue = 1f;
		float backgroundSaturation = 0.6f;
		backgroundColor = new List<Color>(){
			UnityEngine.Random.ColorHSV (0 + 1 / 12f, 0 + 1 / 12f, backgroundSaturation, backgroundSaturation, backgroundValue, backgroundValue),
			UnityEngine.Random.ColorHSV (0 + 2 / 12f, 0 + 2 / 12f, backgroundSaturation, backgroundSaturation, backgroundValue, backgroundValue),
			UnityEngine.Random.ColorHSV (0 + 3 / 12f, 0 + 3 / 12f, backgroundSaturation, backgroundSaturation, backgroundValue, backgroundValue), 
			UnityEngine.Random.ColorHSV (0 + 4 / 12f, 0 + 4 / 12f, backgroundSaturation, backgroundSaturation, backgroundValue, backgroundValue),
			UnityEngine.Random.ColorHSV (0 + 5 / 12f, 0 + 5 / 12f, backgroundSaturation, backgroundSaturation, backgroundValue, backgroundValue),
			UnityEngine.Random.ColorHSV (0 + 6 / 12f, 0 + 6 / 12f, backgroundSaturation, backgroundSaturation, backgroundValue, backgroundValue), 
			UnityEngine.Random.ColorHSV (0 + 7 / 12f, 0 + 7 / 12f, backgroundSaturation, backgroundSaturation, backgroundValue, backgroundValue), 
			UnityEngine.Random.ColorHSV (0 + 8 / 12f, 0 + 8 / 12f, backgroundSaturation, backgroundSaturation, backgroundValue, backgroundValue),
			UnityEngine.Random.ColorHSV (0 + 9 / 12f, 0 + 9 / 12f, backgroundSaturation, backgroundSaturation, backgroundValue, backgroundValue), 
			UnityEngine.Random.ColorHSV (0 + 10 / 12f, 0 + 10 / 12f, backgroundSaturation, backgroundSaturation, backgroundValue, backgroundValue),
			UnityEngine.Random.ColorHSV (0 + 11 / 12f, 0 + 11 / 12f, backgroundSaturation, backgroundSaturation, backgroundValue, backgroundValue),
			UnityEngine.Random.ColorHSV (0 + 0 / 12f, 0 + 0 / 12f, backgroundSaturation, backgroundSaturation, backgroundValue, backgroundValue)};

		// Previous, blended and next all start at index 0, so the first transition blends from
		// entry 0 to entry 1.
		previousGroundColor = groundColor [0];
		previousBackgroundColor = backgroundColor [0];

		lerpedGroundColor = groundColor [0];
		lerpedBackgroundColor = backgroundColor [0];

		nextGroundColor = groundColor [0];
		nextBackgroundColor = backgroundColor [0];

		SetColors ();
	}
	
	// Update is called once per frame
	void Update () {
		
		// The score can stay on a multiple of 25 for many frames. The score of the last start lets
		// this fire only once per milestone.
		if (GameController.Instance.Score != 0 && GameController.Instance.Score % 25 == 0) {
			// initTime is 0 before any transition, so the first one also needs more than two
			// seconds of play time.
			if (Time.time - initTime > minTimeBetweenTwoTransitions && GameController.Instance.Score != lastTransitionScore) {
				Debug.Log ("dvcs");
				lastTransitionScore = GameController.Instance.Score;
				CreateNewTransition ();
			}
		}

		UpdateTransition ();
	}

	public void CreateNewTransition() {
		// A call during a running blend does nothing, with no sound and no colour change; Update
		// has already recorded that score.
		if (inProgress) {
			return;
		}

		SoundController.Instance.PlayNextLevel ();

		inProgress = true;
		initTime = Time.time;
		percent = 0;
		SetNextColor ();
	}

	private void UpdateTransition() {
		if (!inProgress)
			return;

		// Example: 0.15 s into the 0.3 s blend, percent is 0.5, halfway between the two colours.
		percent = (Time.time - initTime) / transitionTime;

		// Clamping to 1 and clearing inProgress makes the last frame land exactly on the next
		// colours.
		if (percent >= 1) {
			inProgress = false;
			percent = 1;
		}

		lerpedGroundColor = Color.Lerp (previousGroundColor, nextGroundColor, percent);
		lerpedBackgroundColor = Color.Lerp (previousBackgroundColor, nextBackgroundColor, percent);

		SetColors ();
	}

	private void SetNextColor() {
		// Finds the current target by its ground colour; IndexOf compares colours by value, so the
		// hues have to stay distinct.
		int index = this.groundColor.IndexOf (this.nextGroundColor);

		// At the last index (hue 0) the cycle wraps back to the first entry.
		if (index == groundColor.Count - 1) {			
			previousGroundColor = groundColor [groundColor.Count - 1];
			previousBackgroundColor = backgroundColor [backgroundColor.Count - 1];
			nextGroundColor = groundColor [0];
			nextBackgroundColor = backgroundColor [0];

			return;
		}

		// Otherwise the old target becomes the start and the following index the new target; index
		// 3, for example, blends to 4.
		previousGroundColor = groundColor [index];
		previousBackgroundColor = backgroundColor [index];
		nextGroundColor = groundColor [index + 1];
		nextBackgroundColor = backgroundColor [index + 1];
	}

	/// <summary>
	/// Sets the block material directly but copies only RGB onto the background sprite, keeping its
	/// alpha.
	/// </summary>
	void SetColors() {
		sharedMaterialBetweenBlocks.color = lerpedGroundColor;

		// Looks up the object tagged background on every call, so one must exist during each blend
		// frame.
		GameObject gameObjectBackground = GameObject.FindGameObjectWithTag ("background");
		Color colorBackground = gameObjectBackground.GetComponent<SpriteRenderer> ().color;

		colorBackground.r = lerpedBackgroundColor.r;
		colorBackground.b = lerpedBackgroundColor.b;
		colorBackground.g = lerpedBackgroundColor.g;

		gameObjectBackground.GetComponent<SpriteRenderer> ().color = colorBackground;
	}
}
