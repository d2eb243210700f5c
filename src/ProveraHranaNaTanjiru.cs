/*
 * After a 0.05 second delay, shows the prazno object when the plate has no children or its first
 * child is inactive, and hides it otherwise.
 */
using UnityEngine;
using System.Collections;

public class ProveraHranaNaTanjiru : MonoBehaviour {
	public Transform tanjir;
	public GameObject prazno;

	public void ProveriTanjire() {
		StartCoroutine("Proveri");
	}
	
	IEnumerator Proveri() {
		yield return new WaitForSeconds(0.05f);
		if(tanjir.childCount > 0) {
			if(tanjir.GetChild(0).gameObject.activeInHierarchy) {
				prazno.SetActive(false);
			}
			else {
				prazno.SetActive(true);
			}
		}
		else {
			prazno.SetActive(true);
		}
	}
}
