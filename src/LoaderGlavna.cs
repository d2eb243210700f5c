/*
 * Hides Ugasi if it is set, then loads build scene 1 asynchronously. Each frame it logs the
 * progress and stretches loader_bar along x to four times it. Once loading finishes it deactivates
 * its own object, which stops Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


public class LoaderGlavna : MonoBehaviour 
{
	public Transform loader_bar;
	public GameObject Ugasi;
	AsyncOperation async;
	
	public bool Unity_pro=true;
	
	float procenat = 0;
	
	int i_test=1;
	
	void Start () 
	{
		if (Ugasi != null)
		{
			Ugasi.SetActive (false);
		}
		
		
		StartCoroutine(load_level());
	}
	
	IEnumerator load_level()
	{
		// pokreni async loading
		
		async=Application.LoadLevelAsync(1);
		
		yield return async;
		
		Debug.Log("Loading complete");
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
		
		procenat=(async.progress*4);
		
		Debug.Log(procenat + " %");
		loader_bar.transform.localScale = new Vector3(procenat, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
		
	}
}
