/*
 * Sets global physics gravity to (0, -20, 0) at Start and destroys its object after time seconds.
 */
using UnityEngine;
using System.Collections;

public class unistiSebubble : MonoBehaviour {
	public float time;


	private void Start()
	{
		Physics.gravity = new Vector3(0,-20,0);
		StartCoroutine("UnistiSe");
	}

	private IEnumerator UnistiSe()
	{
		yield return new WaitForSeconds(time);
		Destroy(gameObject);
	}
}
