/*
 * Drives a 2D character with physics forces: the Horizontal axis pushes it sideways each frame and
 * flips the sprite, and Jump pushes it up when GroundChecking reports contact.
 */
using UnityEngine;

public class MoveController : MonoBehaviour {

	float h;
	public float hPow = 15f;
	float y;
	public float yPow = 100f;

	float jumpTimer;

	public GameObject groundCheck;
	GroundChecking gCheck;

	Rigidbody2D rb;

	Transform trans;

	SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Start () {
		rb = gameObject.GetComponent<Rigidbody2D> ();
		gCheck = groundCheck.GetComponent<GroundChecking> ();
		trans = gameObject.GetComponent<Transform> ();
		spriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetAxis ("Horizontal") != 0) {
			h = Input.GetAxis ("Horizontal");
			rb.AddForce (new Vector2 (h * hPow, 0));


			//rotate sprite to mach direction of movement
			if (h < 0 && spriteRenderer.flipX == true) {
				spriteRenderer.flipX = false;
			}
			if (h > 0 && spriteRenderer.flipX == false) {
				spriteRenderer.flipX = true;
			}
		}

		jumpTimer += Time.deltaTime;

		if (Input.GetAxis ("Jump") != 0) {
			y = Input.GetAxis ("Jump");
			// The 0.1 s timer stops a held Jump from adding force on several frames in a row while
			// the ground trigger still overlaps; at 60 fps that is about six frames. With y=1 and
			// yPow=100 the force is (0, 100).
			if (gCheck.GetGrounded() == true && jumpTimer > 0.1f) {
				rb.AddForce (new Vector2 (0, (y * yPow)));
				jumpTimer = 0f;
			}
		}
	}
}
