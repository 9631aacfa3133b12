// A plain stand-in for the Unity engine's physics, not a physics engine: boxes that fall, rest on
// the boxes under them, and tell when they start and stop touching.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	static class Physics {

		const float Gravity = -9.81f, Contact = 1e-3f;

		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static readonly HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)> ();

		internal static void Clear () {
			touching.Clear ();
			overlapping.Clear ();
		}

		// Moves the bodies that are not kinematic, then sends the messages of what they touch.
		internal static void Step (float seconds) {
			List<Collider> boxes = Engine.Live<Collider> ().FindAll (box => box.enabled);
			foreach (Rigidbody body in Engine.Live<Rigidbody> ()) {
				if (!body.isKinematic) Fall (body, boxes, seconds);
			}

			HashSet<(Collider, Collider)> touchingNow = new HashSet<(Collider, Collider)> ();
			foreach (Collider box in boxes) {
				Rigidbody body = box.Body;
				if (body is null || body.isKinematic) continue;
				foreach (Collider other in boxes) {
					if (ReferenceEquals (other.Body, body)) continue;
					if (other.isTrigger) {
						if (!Overlap (box, other)) {
							overlapping.Remove ((box, other));
						} else if (overlapping.Add ((box, other))) {
							Send (box.gameObject, "OnTriggerEnter", other);
							Send (other.gameObject, "OnTriggerEnter", box);
						}
					} else if (!box.isTrigger && Over (box, other) && Math.Abs (box.Center.y - other.Center.y) <= box.Half.y + other.Half.y + Contact) {
						touchingNow.Add ((box, other));
						if (touching.Add ((box, other))) Send (box, other, "OnCollisionEnter");
					}
				}
			}
			foreach ((Collider box, Collider other) pair in new List<(Collider, Collider)> (touching)) {
				if (touchingNow.Contains (pair)) continue;
				touching.Remove (pair);
				if (pair.box.Alive && pair.other.Alive) Send (pair.box, pair.other, "OnCollisionExit");
			}
		}

		// Gravity pulls the body down; a box of it that comes down onto the top of a box under it
		// rests there.
		static void Fall (Rigidbody body, List<Collider> boxes, float seconds) {
			if (body.useGravity) body.velocity.y += Gravity * seconds;
			Vector3 move = body.velocity * seconds;
			body.transform.position += move;

			float rise = 0;
			foreach (Collider box in boxes) {
				if (box.isTrigger || !ReferenceEquals (box.Body, body)) continue;
				float bottom = box.Center.y - box.Half.y;
				foreach (Collider other in boxes) {
					if (other.isTrigger || ReferenceEquals (other.Body, body) || !Over (box, other)) continue;
					float top = other.Center.y + other.Half.y;
					if (bottom - move.y >= top - Contact && bottom < top) rise = Math.Max (rise, top - bottom);
				}
			}
			if (rise > 0) {
				body.transform.position += new Vector3 (0, rise, 0);
				body.velocity.y = 0;
			}
		}

		// Whether one box is over the other: they overlap seen from above, by more than boxes that
		// only share a side.
		static bool Over (Collider a, Collider b) {
			return Math.Abs (a.Center.x - b.Center.x) < a.Half.x + b.Half.x - Contact && Math.Abs (a.Center.z - b.Center.z) < a.Half.z + b.Half.z - Contact;
		}

		static bool Overlap (Collider a, Collider b) {
			return Over (a, b) && Math.Abs (a.Center.y - b.Center.y) < a.Half.y + b.Half.y;
		}

		static void Send (Collider a, Collider b, string message) {
			Send (a.gameObject, message, new Collision ());
			Send (b.gameObject, message, new Collision ());
		}

		static void Send (GameObject obj, string message, object argument) {
			foreach (Component component in obj.components.ToArray ()) (component as MonoBehaviour)?.Send (message, argument);
		}
	}
}
