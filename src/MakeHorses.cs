/*
 * On releasing H while sacredCubes is active, spawns a horse at a fixed offset from this object
 * and plays the whistle clip.
 */
using UnityEngine;

public class MakeHorses : MonoBehaviour {

	public GameObject horsePrefab;
	public GameObject sacredCubes;

	AudioSource audioSource;
	public AudioClip whistle;

	AudioClip defaultAudioClip;
	// Use this for initialization
	void Start () {

		audioSource = gameObject.GetComponent<AudioSource> ();
		// Kept so the whistle can be swapped back out for the original clip.
		defaultAudioClip = audioSource.clip;

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.H) && sacredCubes.active) {
			// The spawn point is this position shifted by (-14, +20, -18).
			Instantiate(horsePrefab, new Vector3(transform.position.x - 14f, transform.position.y + 20f, transform.position.z - 18f), Quaternion.identity);
			audioSource.clip = whistle;
			audioSource.Play ();
			if (!audioSource.isPlaying) {
				audioSource.clip = defaultAudioClip;
			}

		}

	}
}
