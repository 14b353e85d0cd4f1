using UnityEngine;

public class ClickToZoomOut : MonoBehaviour {
	GameObject cameraObj;
	Camera mainCamera;

	public float multiplier = 5f;

	bool clicked;

	float timer;

	float size;

	void OnMouseDown () {
		// Jumps the camera to a fixed spot that has been tuned for this scene.
		cameraObj.transform.position = new Vector3 (-13.8f, -74.5f, -50);
		clicked = true;
	}

	// Use this for initialization
	void Start () {
		cameraObj = GameObject.FindGameObjectWithTag ("MainCamera");
		mainCamera = cameraObj.GetComponent<Camera> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The timer runs from Start, not from the click, so the zoom begins already reduced by the
		// time spent before clicking.
		timer = Time.deltaTime + timer;
		if (clicked) {
			// The size keeps shrinking without a lower limit. With multiplier 5, 20 seconds after
			// start gives 300.
			mainCamera.orthographicSize = 400f - timer*multiplier;
		}
	}
}
