/*
 * On enable, tells the avatar animation object, if present, to stop listening. It plays sound 21
 * after 0.2 s, then deactivates this object vreme seconds after it was enabled.
 */
using UnityEngine;
using System.Collections;

public class UgasiGameObjekatNaVreme : MonoBehaviour {

	public ZvuciSve kojiZvuk;
	public float vreme = 1;

	void OnEnable () {
		if(GameObject.Find("KontrolaAnimacijaAvatara") != null){
			GameObject.Find("KontrolaAnimacijaAvatara").SendMessage("UgasiSlushanje");
		}


		StartCoroutine ("Ugasi");
	}

	IEnumerator Ugasi(){
		yield return new WaitForSeconds(0.2f);
		kojiZvuk.PustiZvuk(21);
		// Subtracting the first 0.2 s keeps the object's total lifetime at vreme.
		yield return new WaitForSeconds(vreme-0.2f);
		this.gameObject.SetActive(false);
	}
}
