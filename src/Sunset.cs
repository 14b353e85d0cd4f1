/*
 * Counts eclipses, meaning entries by non-Background objects whose parent is tagged EggHinge. The
 * first only counts; from the second on, a Player opens youtubeLink and loads Credits, any other
 * non-Horse loads Credits, and a Horse returns camera follow to the player with skybox clearing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Sunset : MonoBehaviour {

	int eclipses;

	public string youtubeLink;

	void OnTriggerEnter2D (Collider2D coll) {

		if (coll.gameObject.tag != "Background" && coll.gameObject.transform.parent.tag == "EggHinge") {
			
			eclipses++;
			Debug.Log ("eclipses " + eclipses);
			if (eclipses > 1) {
				if (coll.gameObject.tag == "Player") {
					Application.OpenURL (youtubeLink);
				}

				if (coll.gameObject.tag != "Horse") {
					SceneManager.LoadScene ("Credits");
				}

				if (coll.gameObject.tag == "Horse") {
					GameObject player = GameObject.FindGameObjectWithTag ("Player");
					SuddenScroll suddenScrollCameraControl = player.GetComponent<SuddenScroll> ();
					suddenScrollCameraControl.SetTransformToFollow (player.transform);

					GameObject cameraObj = GameObject.FindGameObjectWithTag ("MainCamera");
					Camera mainCamera = cameraObj.GetComponent<Camera> ();
					mainCamera.clearFlags = CameraClearFlags.Skybox;
				}
			}
		}
	}

}
