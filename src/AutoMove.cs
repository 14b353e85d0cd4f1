using UnityEngine;

/// <summary>
/// Moves the object between checkpoints at a constant speed, choosing each next point when the
/// current leg is finished, and can later sink it out of view.
/// </summary>
public class AutoMove : MonoBehaviour {

	Transform trans;

	public GameObject childWithSpriteRenderer;

	SpriteRenderer spriteRender;

	public float speed = 1f;

	public float minXPoint = -7f;
	public float maxXPoint = 7f;

	public float timeTilLowering; //0 value is if no lowering is applied to this object
	public bool randomOrder;
	public bool generateRandomPoints;

	bool lowered;

	Vector3 initialPos;

	public Vector3[] checkPoints;

	Vector3 checkPoint;
	int checkInt; 

	Vector3 startPoint, endPoint;
	bool moving;
	float startTime;

	float journeyLength;

	/// <summary>
	/// With randomOrder the index is drawn anew each time, so the same checkpoint can be chosen
	/// twice in a row, giving a leg of zero length.
	/// </summary>
	void SetCheckpoint () {
		if (!generateRandomPoints) {
			if (checkInt < checkPoints.Length - 1) {

				if (!randomOrder) {
					checkInt++;
				}
				//check order option, used for the pathway camera control
				if (randomOrder) {
					checkInt = UnityEngine.Random.Range (0, checkPoints.Length);
				}


				checkPoint = checkPoints [checkInt];
			} else { //if you have reached the end of the list, generate a random one
				// Past the last index the path stops being sequential and every later pick is
				// random.
				checkInt = UnityEngine.Random.Range (0, checkPoints.Length);
				checkPoint = checkPoints [checkInt];
			}
		}

		//generate random x coordinates, used for the breeze from one element to the other effect
		if (generateRandomPoints) {
			// Only x varies, so the object drifts sideways at its starting height and depth.
			Vector3 randomPoint = new Vector3 (Random.Range (minXPoint, maxXPoint), initialPos.y, initialPos.z);
			checkPoint = randomPoint;
		}
		Debug.Log ("checkpoint chosen: " + checkPoint);
	}

	/// <summary>
	/// Restarts the leg timing from the current position, so a leg cut short by lowering still
	/// moves smoothly.
	/// </summary>
	void GoToCheckPoint (Vector3 _checkpoint) {
		startTime = Time.time;
		startPoint = transform.position;
		endPoint = _checkpoint;
		//get distance between two points
		journeyLength = Vector3.Distance (startPoint, endPoint);

		//flip objects sprite to match direction of move
		if (startPoint.x > endPoint.x && spriteRender.flipX) {
			spriteRender.flipX = false;
		}
		if (startPoint.x < endPoint.x && !spriteRender.flipX) {
			spriteRender.flipX = true;
		}
		moving = true;
	}


	// Use this for initialization
	void Start () {
		trans = gameObject.GetComponent<Transform> ();
		spriteRender = childWithSpriteRenderer.GetComponent<SpriteRenderer> ();
		initialPos = trans.position;
		SetCheckpoint ();
		GoToCheckPoint (checkPoint);
	}



	// Update is called once per frame
	void Update () {

		if (timeTilLowering != 0) {
			timeTilLowering -= Time.deltaTime;
		}
		if (moving) {
			// Progress comes from elapsed time, not summed frames. With speed 2 and a 10 unit leg,
			// 3 seconds gives a fraction of 0.6.
			float distCovered = (Time.time - startTime) * speed;
			float distFraction = distCovered / journeyLength;	// Fraction of journey completed equals current distance divided by total distance.

			trans.position = Vector3.Lerp (startPoint, endPoint, distFraction);	//moves objects position

			//update when at checkpoint
			if (distFraction > 1f && !lowered) {
				SetCheckpoint ();
				GoToCheckPoint (checkPoint);
			}
		}

		// Zero means no lowering. Any other value counts down, and about 0.1 seconds after it
		// passes zero the target drops to y -100.
		if (timeTilLowering < -0.1f && !lowered) {
			checkPoint = new Vector3(checkPoint.x, -100f, checkPoint.z);
			GoToCheckPoint (checkPoint);
			lowered = true;
		}

	}
}
