/*
 * Fades the object out on request: UgasiSe fires the Animator's UgasiSe trigger, and the object
 * deactivates itself 3.2 seconds later.
 */
using UnityEngine;
using System.Collections;

public class CrvenoZaDugme : MonoBehaviour {

    private bool ugasiSe  = false;

    void OnEnable()
    {
        ugasiSe = false;
    }
    public void UgasiSe()
	{
        if(!ugasiSe)
        {
            ugasiSe = true;
        }
        
		StartCoroutine("Gashenje");
	}

	IEnumerator Gashenje()
	{	
		GetComponent<Animator>().SetTrigger("UgasiSe");

		yield return new WaitForSeconds(3.2f);

		gameObject.SetActive(false);
	}
}
