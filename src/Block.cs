/*
 * Abstract base for a level step that wraps its GameObject, scale and optional gem. The
 * constructor tags the GameObject with a BlockRefMonoBehaviour pointing back at the block, so
 * scene components can find it. Subclasses set referenceSize, and GetSize multiplies it by scale;
 * that size drives placement in Pattern and the gem's height. DropTheBlock makes the block fall,
 * then appends one new step to the level and animates it in.
 */
using UnityEngine;

public abstract class Block {

	protected GameObject blockGameObject;
	protected Pattern pattern;
	protected GameObject gemstoneGameObject;

	/// <summary>
	/// Chance, from 0 to 1, that AddDiamond spawns a gem.
	/// </summary>
	protected float gemstoneRate = 0.30f;


	protected Vector3 referenceSize;
	protected Vector3 scale;

	protected Block (GameObject blockGameObject, Vector3 scale) {
		this.scale = scale;
		this.blockGameObject = blockGameObject;

		blockGameObject.AddComponent<BlockRefMonoBehaviour>().block = this;
	}

	/*
	 * Call when the block is initialised
	 **/
	public virtual void AddDiamond() { 
		if (Random.value < gemstoneRate) {
			gemstoneGameObject = Object.Instantiate (BlockFactory.Instance.gemstonePrefab, new Vector3(0, 0, 0), Quaternion.identity);
			// The block's top face is half its scaled height above its centre, so 0.6 places the
			// gem a further 0.1 of the height above that face.
			gemstoneGameObject.transform.position = new Vector3 (blockGameObject.transform.position.x, blockGameObject.transform.position.y + 0.6f * referenceSize.y * scale.y, blockGameObject.transform.position.z);

			gemstoneGameObject.GetComponent<AnimationScaleTo> ().StartAnimation (0.4f, new Vector3 (1, 1, 1));
		}
	}

	public void DropTheBlock() {
		// Destruction is delayed 5 seconds so the block can be seen falling once the lines below
		// hand it to physics.
		Object.Destroy (blockGameObject, 5);
		blockGameObject.GetComponent<Rigidbody> ().isKinematic = false;
		blockGameObject.GetComponent<Rigidbody> ().useGravity = true;

		if (gemstoneGameObject != null) {
			Object.Destroy (gemstoneGameObject, 5);
			gemstoneGameObject.transform.GetChild (0).GetComponent<Rigidbody> ().isKinematic = false;
			gemstoneGameObject.transform.GetChild (0).GetComponent<Rigidbody> ().useGravity = true;
		}



		Level level = LevelFactory.Instance.GetLevel ();

		PatternManager.Instance.AddRandomZigZagStair (level, 1);
		level.GetLastBlockCreated ().GetBlockGameObject ().GetComponent<AnimationScaleTo> ().StartAnimation (level.GetBlockAnimationTime (), level.GetLastBlockCreated ().GetScale ());
	}

	public void SetPosition(Vector3 position) {
		blockGameObject.transform.position = position;
	}

	public void AssignPattern(Pattern pattern) {
		if (this.pattern == null) {
			this.pattern = pattern;
		}
	}

	public Vector3 GetPosition() {
		return blockGameObject.transform.position;
	}

	public Vector3 GetSize() {
		return Vector3.Scale (referenceSize, scale);
	}

	public GameObject GetBlockGameObject() {
		return this.blockGameObject;
	}
	public Vector3 GetScale() {
		return this.scale;
	}
}
