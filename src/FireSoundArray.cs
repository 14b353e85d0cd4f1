/*
 * Plays a random clip from soundArray while the Jump axis is fully pressed; below
 * yHeightThresholdGlitch a clip restarts every frame, above it a new one starts only once the last
 * has ended.
 */
using UnityEngine;

public class FireSoundArray : MonoBehaviour {

	AudioSource audioSource;

	public AudioClip[] soundArray;

	Transform trans;

	float timer;

	public float yHeightThresholdGlitch;

	public void PlayNextClip () {
		// Integer Random.Range excludes the maximum, so every element can be drawn.
		int random = Random.Range(0, soundArray.Length);
		audioSource.clip = soundArray [random];
		audioSource.Play ();
	}

	// Use this for initialization
	void Start () {
		audioSource = gameObject.GetComponent<AudioSource> ();
		trans = gameObject.GetComponent<Transform> ();

		int random = Random.Range(0, soundArray.Length-1);
		audioSource.clip = soundArray [random];
	}
	
	// Update is called once per frame
	void Update () {

		timer += Time.deltaTime;
		if (Input.GetAxis ("Jump") == 1) {
			if (trans.position.y < yHeightThresholdGlitch) { //prevents sound glitching when mashing buttons
				PlayNextClip ();
			}



			if(trans.position.y > yHeightThresholdGlitch && !audioSource.isPlaying) {
				PlayNextClip ();
			}
		}
	}
}
