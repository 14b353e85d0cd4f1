using UnityEngine;

//Used to attach objects to other object transforms
public class NPCGrabs : MonoBehaviour {

	public string tagThatGrabs;
	/// <summary>
	/// Compares the exact tag string, so an empty tagThatGrabs matches only untagged objects.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other) {
		if (other.transform.tag == tagThatGrabs) {
			this.transform.parent = other.transform;
			Rigidbody2D rb = gameObject.GetComponent<Rigidbody2D> ();
			rb.isKinematic = true; //WARNING: also removes ability to use OnCollisionEnter2D
		}
	}
}
