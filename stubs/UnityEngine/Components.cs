// A stand-in of the Unity engine: the components the scripts use. Nothing is drawn or heard, and
// there is no physics engine: contacts are told by the caller with SendMessage.
using System;

namespace UnityEngine {

	public enum CameraClearFlags { Skybox, Nothing }

	public class Camera : Component {
		public float orthographicSize = 5f;
		public CameraClearFlags clearFlags;
	}

	public class Sprite : Object {
		public Sprite (string name) {
			this.name = name;
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public bool flipX;
	}

	public class Rigidbody2D : Component {
		public bool isKinematic;
		public Vector2 velocity;

		// Unit mass: the force over this frame changes the velocity; the frame step moves the body.
		public void AddForce (Vector2 force) {
			if (!isKinematic) {
				velocity = new Vector2 (velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
			}
		}
	}

	public class AudioClip : Object {
		public float length;

		public AudioClip (string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float pitch = 1f;
		float playingUntil = -1f;

		public bool isPlaying { get { return Time.time < playingUntil; } }

		// The sound device: the clip is written out, and plays for its length in game time.
		public void Play () {
			if (clip == null) {
				return;
			}
			playingUntil = Time.time + clip.length;
			Console.WriteLine ("sound: " + clip.name + " on " + name);
		}
	}

	public class Collider2D : Component {
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
	}

	public class Collision2D {
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }

		public Collision2D (GameObject other) {
			gameObject = other;
		}
	}
}
