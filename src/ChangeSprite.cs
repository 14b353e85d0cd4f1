/*
 * Turns a falling object into its landed form: contacts with other non-Background objects pin them
 * to it, and the first Ground contact swaps the sprite and scale, plays two sounds, stops the
 * camera clearing the screen and can hand camera following to this object. Setting changed after
 * the Ground contact makes every later collision do nothing.
 */
using UnityEngine;


public class ChangeSprite : MonoBehaviour {

	public Sprite changeToThis;

	public bool attachCameraOnCollision;

	SpriteRenderer spriteRender;

	bool changed;

	Rigidbody2D rb2d;

	AudioSource audioSource;

	public GameObject crinkleSound;
	AudioSource audioSourceCrinkleSound;

	CircleCollider2D circleColl;

	public float scaleOfNewSprite = 1f;

	void OnCollisionEnter2D (Collision2D coll) {
		if (!changed) {


			// Anything that is not Background or Ground is frozen and reparented under this object's
			// parent, even before Ground is hit, so several objects can stack.
			if (coll.gameObject.tag != "Background" && coll.gameObject.tag != "Ground") {
				// This body becomes dynamic and the touching one kinematic, so the touching one
				// now moves with the parent's transform instead of its own physics.
				rb2d.isKinematic = false;
				coll.gameObject.GetComponent<Rigidbody2D> ().isKinematic = true;
				coll.transform.SetParent (transform.parent);

				circleColl.radius = 2f;
			}

			if (coll.gameObject.tag == "Ground") {
				GameObject cameraObj = GameObject.FindGameObjectWithTag ("MainCamera");
				Camera mainCamera = cameraObj.GetComponent<Camera> ();
				// With Nothing the camera stops clearing, so earlier frames stay on screen;
				// GroundChecking sets Skybox again when a Horse lands.
				mainCamera.clearFlags = CameraClearFlags.Nothing;
				spriteRender.sprite = changeToThis;
				transform.localScale = new Vector3(scaleOfNewSprite, scaleOfNewSprite,scaleOfNewSprite);
				audioSource.Play ();

				audioSourceCrinkleSound.Play ();


				if (attachCameraOnCollision) {
					GameObject gameCharacter = GameObject.FindGameObjectWithTag ("Player");
					SuddenScroll suddenScrollCameraControl = gameCharacter.GetComponent<SuddenScroll> ();
					// SuddenScroll then follows this object and uses its fixed-zoom scrolling from
					// here on.
					suddenScrollCameraControl.SetTransformToFollow (transform);
				}
				changed = true;
			}



		}
	}

	// Use this for initialization
	void Start () {
		spriteRender = gameObject.GetComponent<SpriteRenderer> ();
		rb2d = gameObject.GetComponent<Rigidbody2D> ();
		audioSource = gameObject.GetComponent<AudioSource> ();

		audioSourceCrinkleSound = crinkleSound.GetComponent<AudioSource> ();

		circleColl = gameObject.GetComponent<CircleCollider2D> ();

	}

}
