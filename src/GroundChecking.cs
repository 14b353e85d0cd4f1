/*
 * Tracks whether the character owning this trigger child is grounded, read by MoveController
 * through GetGrounded, and plays land and jump sounds as contacts start and end. A Horse it
 * touches is pulled into the character's hierarchy, and the camera goes back to clearing with the
 * skybox.
 */
using UnityEngine;

public class GroundChecking : MonoBehaviour {


	bool grounded;

	Transform _parent;

	float timerTilGrounded;

	AudioSource audioSource;

	public AudioClip jumpSound;
	public AudioClip landSound;

	void OnTriggerEnter2D (Collider2D other) {
		
		

		if (other.gameObject.transform != _parent) { //checks where the collider is attached
			
			if (other.gameObject.tag == "Ground") {
				audioSource.clip = landSound;
				audioSource.Play ();

				
			}


			// Any collider other than the parent counts as ground here, not only ones tagged
			// Ground.
			grounded = true;

			if (other.gameObject.tag == "Horse") {
				Transform otherTrans = other.gameObject.transform;
				otherTrans.SetParent (_parent);
				Rigidbody2D otherRb = other.gameObject.GetComponent<Rigidbody2D> ();
				otherRb.isKinematic = true;

				AudioSource otherAudio = otherTrans.GetComponent<AudioSource> ();
				if (otherAudio != null) {
					otherAudio.Play();
				}
				GameObject cameraObj = GameObject.FindGameObjectWithTag ("MainCamera");
				Camera mainCamera = cameraObj.GetComponent<Camera> ();
				mainCamera.clearFlags = CameraClearFlags.Skybox;
			}


		}

		

	}

	void OnTriggerExit2D (Collider2D other) {
		if (other.gameObject.transform != _parent) { //checks where the collider is attached
			
			audioSource.clip = jumpSound;
			audioSource.Play();

			// Each exit clears the flag, even if another collider is still inside the trigger.
			grounded = false;
		}
	}

	public bool GetGrounded () {
		return grounded;
	}


	// Use this for initialization
	void Start () {
		_parent = transform.parent;

		audioSource = gameObject.GetComponent<AudioSource> ();

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
