using UnityEngine;

/// <summary>
/// Camera control that scrolls in screen-sized steps around a followed transform and zooms with
/// height.
/// </summary>
public class SuddenScroll : MonoBehaviour {

	Transform trans;
	float posX_current;
	float posY_current;

	bool switchedToEgg = false;

	public GameObject cameraObject;
	Transform camTrans;
	Camera cam;

	float startingZoom;

	public float zoomToMult = 1f;

	Vector3 camStartingPos;

	public void SetTransformToFollow (Transform _trans) {
		trans = _trans;
		switchedToEgg = true;
	}

	/// <summary>
	/// The screen is 2*width wide and the camera moves one whole screen when the target leaves the
	/// half-width band.
	/// </summary>
	void ScrollX (float widthTilScroll = 7) {

		// Any position that is not a multiple of the screen width 2w gets snapped down to one,
		// for example 20 with w=7 snaps to 14.
		if (posX_current % (widthTilScroll * 2) != 0) { //fixes issues of sudden screen zoom but not improperly scrolled, a correction to original location 
			// The cast to int truncates toward zero, so negative positions snap toward the origin.
			int scrollScreenNumber = ((int)posX_current / ((int)widthTilScroll * 2));
			posX_current = scrollScreenNumber * (widthTilScroll * 2f);
			camTrans.position = new Vector3(posX_current, camTrans.position.y, camTrans.position.z);
		}


		if (trans.position.x < posX_current - widthTilScroll) {
			posX_current = camTrans.position.x - (widthTilScroll * 2f);
			camTrans.position = new Vector3 (posX_current, camTrans.position.y, camTrans.position.z);

		}
		if (trans.position.x > posX_current + widthTilScroll) {
			posX_current = camTrans.position.x + (widthTilScroll * 2f);
			camTrans.position = new Vector3 (posX_current, camTrans.position.y, camTrans.position.z);

		}

	}

	void ScrollY (float heightTilScroll = 5f) {
		if (trans.position.y < posY_current - heightTilScroll) {
			posY_current = camTrans.position.y - (heightTilScroll * 2f);
			camTrans.position = new Vector3 (camTrans.position.x, posY_current, camTrans.position.z);
		}
		if (trans.position.y > posY_current + heightTilScroll) {
			posY_current = camTrans.position.y + (heightTilScroll * 2f);
			camTrans.position = new Vector3 (camTrans.position.x, posY_current, camTrans.position.z);
		}
	}
		
	void ZoomOut (float maxOrthSize = 30f) {
		if (cam.orthographicSize < maxOrthSize) {
			// The size grows with distance from y 0. The check runs before setting, so the size
			// can pass the max by one frame's growth.
			cam.orthographicSize = startingZoom + (Mathf.Abs(trans.position.y) * zoomToMult);
		}
	}

	void ScrollYFollowZoom () {
		// Uses the absolute y against a signed posY, so a target below zero can also trigger this.
		if ( Mathf.Abs(trans.position.y) > posY_current + cam.orthographicSize) {
			posY_current = trans.position.y + (cam.orthographicSize);
			camTrans.position = new Vector3 (camTrans.position.x, posY_current, camTrans.position.z);
		}
	}

	void ZoomReset () {
		if (cam.orthographicSize != startingZoom) {
			cam.orthographicSize = startingZoom;
			posY_current = camStartingPos.y;
			camTrans.position = new Vector3 (posX_current, camStartingPos.y, camStartingPos.z);
		}
	}

	// Use this for initialization
	void Start () {
		trans = gameObject.GetComponent<Transform> ();
		camTrans = cameraObject.GetComponent<Transform> ();
		cam = cameraObject.GetComponent<Camera> ();
		camStartingPos = camTrans.position;
				startingZoom = cam.orthographicSize;

		posX_current = 0;
		posY_current = 2f;
	}
	
	// Update is called once per frame
	void Update () {

		// Once an egg is followed, the normal-zoom scroll runs every frame, and the zoomed-out
		// branches below are skipped.
		if (switchedToEgg) {
			ScrollX (7f);
			ScrollY (5f);
		}
		
		//this part will scroll when zoomed out
		if (trans.position.y > 10 && !switchedToEgg) {
				ZoomOut (30f);
				ScrollX (15f);
				ScrollYFollowZoom ();
		}
				
  
		//resets the zoom
		if (trans.position.y < 10) {
			//resets zoom at end of sun element placement
			if (trans.position.y > -30f) {
					ZoomReset ();
					ScrollX (7f);
					ScrollY (5f);
	
			}
	
			//this part will scroll when zoomed out
			if (trans.position.y < -30f && !switchedToEgg) {
					ZoomOut (30f);
					ScrollX (30f);
					ScrollY (30f);
					
			}

		}



	}

}
