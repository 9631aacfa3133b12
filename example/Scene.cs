using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds what the game's scene and prefabs hold, with blank placeholders for the art.
/// </summary>
public class Scene {

	public CustomToggle toggle;

	public static Scene Build(int seed) {
		Engine.Clear ();
		Random.InitState (seed);

		// Every step shares the starter block's material.
		Material ground = new Material ();
		GameObject starter = new GameObject ("Starter Block") { tag = "StarterBlock" };
		starter.AddComponent<Renderer> ().sharedMaterial = ground;
		starter.AddComponent<Rigidbody> ().isKinematic = true;
		starter.AddComponent<Collider> ().size = new Vector3 (4, 0.4f, 4);

		new GameObject ("Background") { tag = "background" }.AddComponent<SpriteRenderer> ();

		GameObject ball = new GameObject ("Ball");
		ball.transform.position = new Vector3 (0, 0.3f, 0);
		ball.AddComponent<Rigidbody> ();
		ball.AddComponent<Collider> ().size = new Vector3 (0.2f, 0.2f, 0.2f);
		ball.AddComponent<PlayerController> ();
		ball.AddComponent<InitPlayerSkin> ();

		GameObject controllers = new GameObject ("Game Controller");
		controllers.AddComponent<GameController> ();
		controllers.AddComponent<LevelFactory> ();
		BlockFactory blockFactory = controllers.AddComponent<BlockFactory> ();
		blockFactory.starterBlockRessource = starter;
		blockFactory.normalStepPrefab = Step ("Normal Step", new Vector3 (1, 0.5f, 1), ground);
		blockFactory.stepWithHolePrefab = Step ("Step With Hole", new Vector3 (1, 1, 1), ground);
		blockFactory.gemstonePrefab = Gem ();
		controllers.AddComponent<PatternManager> ();
		controllers.AddComponent<ZigZag> ();
		SoundController sound = controllers.AddComponent<SoundController> ();
		sound.audioSource = controllers.AddComponent<AudioSource> ();
		sound.bonusSound = new AudioClip { name = "bonus" };
		sound.nextLevelSound = new AudioClip { name = "next level" };
		controllers.AddComponent<ColorTransition> ();

		return new Scene { toggle = Toggle () };
	}

	// A sliding switch, off, its knob at x = -20.
	static CustomToggle Toggle() {
		GameObject switchObject = Ui ("Toggle", null);
		switchObject.AddComponent<Button> ();
		CustomToggle toggle = switchObject.AddComponent<CustomToggle> ();
		toggle.toggleBackground = Ui ("Toggle Background", switchObject).AddComponent<Image> ();
		toggle.toggleBorder = Ui ("Toggle Border", switchObject).AddComponent<Image> ();
		toggle.toggleCircle = Ui ("Toggle Circle", switchObject).AddComponent<Image> ();
		toggle.toggleCircle.GetComponent<RectTransform> ().localPosition = new Vector3 (-20, 0, 0);
		toggle.toggleBackgroundEnabled = new Color (0.3f, 0.8f, 0.4f);
		toggle.toggleBackgroundDisabled = new Color (0.6f, 0.6f, 0.6f);
		toggle.toggleBorderEnabled = new Color (0.2f, 0.6f, 0.3f);
		toggle.toggleBorderDisabled = new Color (0.4f, 0.4f, 0.4f);
		toggle.toggleCircleEnabled = new Color (1, 1, 1);
		toggle.toggleCircledDisabled = new Color (0.9f, 0.9f, 0.9f);
		return toggle;
	}

	static GameObject Ui(string name, GameObject parent) {
		GameObject ui = new GameObject (name);
		ui.AddComponent<RectTransform> ();
		ui.transform.parent = parent?.transform;
		return ui;
	}

	// A step grows in from scale zero; child 0 is the step itself.
	static GameObject Step(string name, Vector3 size, Material ground) {
		GameObject step = Prefab (name);
		step.AddComponent<Rigidbody> ().isKinematic = true;
		step.AddComponent<AnimationScaleTo> ();

		GameObject body = Child (name + " Body", step);
		body.transform.localScale = size;
		body.AddComponent<Renderer> ().sharedMaterial = ground;
		body.AddComponent<Collider> ();
		body.AddComponent<DroppingTheGround> ();

		Engine.Asset (step);
		return step;
	}

	static GameObject Gem() {
		GameObject gem = Prefab ("Gem");
		gem.AddComponent<AnimationScaleTo> ();

		// The gem stands on its step, clear of it.
		GameObject body = Child ("Gem Body", gem);
		body.transform.localPosition = new Vector3 (0, 0.15f, 0);
		body.AddComponent<Rigidbody> ().isKinematic = true;
		body.AddComponent<Renderer> ().sharedMaterial = new Material ();
		Collider trigger = body.AddComponent<Collider> ();
		trigger.size = new Vector3 (0.3f, 0.3f, 0.3f);
		trigger.isTrigger = true;
		body.AddComponent<BonusRotation> ().speed = 1;
		ConsumeBonus consumeBonus = body.AddComponent<ConsumeBonus> ();
		consumeBonus.diamondExplosion = new GameObject ("Diamond Explosion");
		consumeBonus.plusTwo = new GameObject ("Plus Two");
		consumeBonus.plusTwo.AddComponent<SpriteRenderer> ();
		consumeBonus.plusTwo.AddComponent<PlusTwoAnimation> ();

		Engine.Asset (consumeBonus.diamondExplosion);
		Engine.Asset (consumeBonus.plusTwo);
		Engine.Asset (gem);
		return gem;
	}

	static GameObject Prefab(string name) {
		GameObject prefab = new GameObject (name);
		prefab.transform.localScale = new Vector3 (0, 0, 0);
		return prefab;
	}

	static GameObject Child(string name, GameObject parent) {
		GameObject child = new GameObject (name);
		child.transform.parent = parent.transform;
		return child;
	}
}
