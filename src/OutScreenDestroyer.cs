/*
 * Destroys any object that enters this object's 2D trigger, whatever its tag.
 */
using UnityEngine;

public class OutScreenDestroyer : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {
		Destroy(other.gameObject);
	}
}
