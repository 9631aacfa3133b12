// A plain stand-in for the Unity engine, not Unity: the components that the game's objects carry.
// The sound device is the console: a clip played prints its name.
using System;

namespace UnityEngine {

	public class Rigidbody : Component {

		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
	}

	// A box centred on its object, its size in the object's local space.
	public class Collider : Component {

		public Vector3 size = new Vector3 (1, 1, 1);
		public bool isTrigger;
		public bool enabled = true;

		internal Rigidbody Body => GetComponentInParent<Rigidbody> ();
		internal Vector3 Center => transform.position;
		internal Vector3 Half => Vector3.Scale (size, transform.lossyScale) * 0.5f;
	}

	public class Collision {
	}

	public class Renderer : Component {

		public bool enabled = true;
		public Material sharedMaterial;
	}

	public class SpriteRenderer : Renderer {

		public Color color = new Color (1, 1, 1);
	}

	public class Material : Object {

		public Color color = new Color (1, 1, 1);
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {

		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine ("sound: " + clip.name);
		}
	}
}
