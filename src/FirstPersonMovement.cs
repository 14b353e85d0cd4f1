using UnityEngine;

/// <summary>
/// Rotates the object around its y and x axes from input. The rotation is per frame, so its speed
/// depends on frame rate.
/// </summary>
public class FirstPersonMovement : MonoBehaviour {

	float h;
	float v;

	public float hSpeed = 1f;
	public float vSpeed = 1f;

	Transform trans;

	// Use this for initialization
	void Start () {
		trans = gameObject.GetComponent<Transform> ();
	}
	
	// Update is called once per frame
	void Update () {
		h = Input.GetAxis ("Horizontal");
		if (h != 0) {
			trans.Rotate (Vector3.up * h * hSpeed);
		}

		v = Input.GetAxis ("Vertical");
		if (v != 0) {
			trans.Rotate (Vector3.right * v * vSpeed);
		}
	}
}
