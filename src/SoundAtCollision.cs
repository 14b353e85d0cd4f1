using UnityEngine;

public class SoundAtCollision : MonoBehaviour {

	public string[] tagsThatCollides;

	AudioSource audioSource;

	void OnCollisionEnter2D (Collision2D other) {
		// There is no break, so a tag listed twice restarts the sound.
		for (int i = 0; i < tagsThatCollides.Length; i++) {
			if (other.transform.tag == tagsThatCollides[i]) {
				audioSource.Play ();
			}
		}
	}

	// Use this for initialization
	void Start () {
		audioSource = gameObject.GetComponent<AudioSource> ();

		//change pitch based on scale
		Vector3 scale = transform.localScale;
		if (scale.x != 0) {
			// Larger objects sound lower: scale 2 gives pitch 0.5. A mirrored (negative) x scale
			// counts by its size.
			audioSource.pitch = 1f / Mathf.Abs (transform.localScale.x);
		}


	}

}
