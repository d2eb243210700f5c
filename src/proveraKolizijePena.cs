/*
 * Destroys this object as soon as particles collide with it.
 */
using UnityEngine;

public class proveraKolizijePena : MonoBehaviour {

	
	

	void Start () {
	
	}

	void OnParticleCollision(GameObject other) {
		Destroy (this.gameObject);
	}
}
