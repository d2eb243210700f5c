/*
 * Hides every child except the last two, then shows the child whose index is saved under
 * SelektovanaLampa.
 */
using UnityEngine;

public class BiranjeLampeTutorijal : MonoBehaviour {

	// Use this for initialization
	void Start () {
        for (int i = 0; i < transform.childCount - 2; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        transform.GetChild(PlayerPrefs.GetInt("SelektovanaLampa")).gameObject.SetActive(true);
	}
}
