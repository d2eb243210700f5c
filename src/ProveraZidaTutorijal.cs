/*
 * Hides every background extra, then shows the one whose index is the numeric name of this
 * renderer's main texture.
 */
using UnityEngine;

public class ProveraZidaTutorijal : MonoBehaviour {

	public GameObject[] dodaciZaPozadine; 

	void Start () {
		for (int i = 0; i < dodaciZaPozadine.Length; i++) {
			dodaciZaPozadine[i].SetActive(false);
		}
		dodaciZaPozadine[int.Parse(GetComponent<Renderer>().material.mainTexture.name)].SetActive(true);

	}
}
