/*
 * Locks the screen to portrait, hides Ugasi if it is set, and loads build scene 1 asynchronously.
 * Each frame Update logs the progress and stretches loader_bar along x to four times it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


public class LoaderEggs : MonoBehaviour 
{
	public Transform loader_bar;
	public GameObject Ugasi;
	AsyncOperation async;
	
	public bool Unity_pro=true;
	
	float procenat = 0;
	
	int i_test=1;
	
	void Start () 
	{
		Screen.orientation = ScreenOrientation.Portrait;
		if (Ugasi != null)
		{
			Ugasi.SetActive (false);
		}
		
		
		// The coroutine assigns async before its first yield, so async is already set when Update
		// first reads it.
		StartCoroutine(load_level());
	}
	
	IEnumerator load_level()
	{
		// pokreni async loading
		
		async=Application.LoadLevelAsync(1);
		
		yield return async;
		
		Debug.Log("Loading complete");
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
		
		procenat=(async.progress*4);

		Debug.Log(procenat + " %");
		loader_bar.transform.localScale = new Vector3(procenat, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
		
	}
}
