/*
 * Reacts to a particle collision by playing the "PenaReverse" animation and destroying its object
 * 0.1 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class proveraKolizijePenaNovo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	private void OnParticleCollision (GameObject other)
	{
        gameObject.GetComponent<Animation>().Play("PenaReverse");
        StartCoroutine("UnistiObjekat");
    }

    IEnumerator UnistiObjekat()
    {
        yield return new WaitForSeconds(0.1f);
        Destroy(gameObject);
    }
}
