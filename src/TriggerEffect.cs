/*
 * Grows objectToEffect while the player stays in this trigger and shrinks it back after the player
 * leaves, optionally activating another object once the target size is reached. The trigger
 * callbacks only set flags; Update does the scaling by a fixed step per frame.
 */
using UnityEngine;

public class TriggerEffect : MonoBehaviour {

	public GameObject objectToEffect;

	Transform trans;

	public bool enlargeObject;

	public float targetEnlarge = 2f;
	public float enlargeSpeed = 0.1f;

	Vector3 startingEnlarge;
	bool effectActivated;
	bool effectFinished;

	public bool activateObjectWhenFullyEnlarged;
	public GameObject objectToActivate;

	void OnTriggerStay2D (Collider2D coll) {
		
		if (coll.gameObject.tag == "Player") {
			// Runs each physics step while the player is inside, so it also halts any shrink in
			// progress.
			effectFinished = false;
			effectActivated = true;

		}


	}

	void OnTriggerExit2D (Collider2D coll) {
		if (coll.gameObject.tag == "Player") {
			effectFinished = true;
		}
	}


	// Use this for initialization
	void Start () {
		trans = objectToEffect.GetComponent<Transform> ();
		startingEnlarge = trans.localScale;
	}
	
	// Update is called once per frame
	void Update () {


		if (effectActivated && enlargeObject) {
			// Only the x scale is tested; from scale 1 with step 0.1 and target 2, growth takes
			// about ten frames.
			if (trans.localScale.x < targetEnlarge) {
				trans.localScale += new Vector3 (enlargeSpeed, enlargeSpeed, enlargeSpeed);
			}
			if (trans.localScale.x >= targetEnlarge) {
				if (activateObjectWhenFullyEnlarged) {
					objectToActivate.SetActive (true);
				}
				effectActivated = false;
			}


		}
		if (effectFinished && enlargeObject) {
			effectActivated = false;
			if (trans.localScale.x > startingEnlarge.x) {
				trans.localScale -= new Vector3 (enlargeSpeed, enlargeSpeed, enlargeSpeed);
			}
			if(trans.localScale.x <= startingEnlarge.x) {
				effectFinished = false;
			}
		}

	}
}
