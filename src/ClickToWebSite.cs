/*
 * Opens the page in webAddress when this object's collider is clicked.
 */
using UnityEngine;

public class ClickToWebSite : MonoBehaviour {
	public string webAddress;

	void OnMouseDown () {
		Application.OpenURL (webAddress);
	}
}
