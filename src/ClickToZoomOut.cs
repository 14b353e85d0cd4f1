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
		timer = 0;
		size = mainCamera.orthographicSize;
	}

	// Use this for initialization
	void Start () {
		cameraObj = GameObject.FindGameObjectWithTag ("MainCamera");
		mainCamera = cameraObj.GetComponent<Camera> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The timer restarts at the click.
		timer = Time.deltaTime + timer;
		if (clicked) {
			// The size shrinks back down to the size it had before the click. With multiplier 5,
			// 20 seconds after the click gives 300.
			mainCamera.orthographicSize = Mathf.Max (400f - timer*multiplier, size);
		}
	}
}
