 	/*
 	 * Spins this object about the chosen axis at speed degrees per second when autoRotating, and
 	 * turns it about y from the Horizontal axis when manualControl; both can act in the same
 	 * frame.
 	 */
 	using UnityEngine;

 	public class RotateController : MonoBehaviour {

		Transform trans;

		public bool autoRotating;

		public bool manualControl;

		public float speed = 1f;

 		public enum Axis {
 			y,
 			x,
 			z
 		}

 		public Axis _axis = Axis.x;
 	
 	    // Use this for initialization
 	    void Start () {

			trans = gameObject.GetComponent<Transform> ();
 	    }
 		
 	    // Update is called once per frame
 	    void Update () {
			if (autoRotating) {
				if (_axis == Axis.x) {
	 	        	trans.Rotate (Vector3.right * Time.deltaTime * speed);
	 	        }

	 	        if (_axis == Axis.y) {
	 	        	trans.Rotate (Vector3.up * Time.deltaTime * speed);
	 	        }

	 	        if (_axis == Axis.z) {
	 	        	trans.Rotate (Vector3.forward * Time.deltaTime * speed);
	 	        }
			}

			if (manualControl) {
				if (Input.GetAxis ("Horizontal") != 0) {
					// Manual turns are per frame, not scaled by deltaTime, and ignore _axis.
					trans.Rotate (Vector3.up * Input.GetAxis ("Horizontal") * speed);
				}


			}
 	    }
 	}
