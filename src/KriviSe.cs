/*
 * Tilts the object by its parent's vertical speed times three, clamped to ±45 degrees.
 */
using UnityEngine;

public class KriviSe : MonoBehaviour {
	void Start () {
	
	}
	
	void FixedUpdate () {
		float kretanje = Mathf.Clamp (transform.parent.GetComponent<Rigidbody> ().velocity.y * 3f, -45f, 45f);
		transform.rotation = Quaternion.Euler (0, 0, kretanje);
	}
}
