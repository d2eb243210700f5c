/*
 * Shows the poljubac object for two seconds on UpaliPoljubac. UgasiSveDodatke hides it at once,
 * without stopping a timer that is already running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DodatniObjekti : MonoBehaviour {

    public GameObject poljubac;
	// Use this for initialization
	void Start () {
		
	}

    public void UpaliPoljubac()
    {
        poljubac.SetActive(true);
        StartCoroutine("UgasiPoljubac");
    }
    IEnumerator UgasiPoljubac()
    {
        yield return new WaitForSeconds(2);
        poljubac.SetActive(false);

    }

    public void UgasiSveDodatke()
    {
         poljubac.SetActive(false);
    }
}
