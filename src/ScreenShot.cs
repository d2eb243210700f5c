using UnityEngine;
using System;

public class ScreenShot : MonoBehaviour {
	/**
	 * Skripta koja uslikava ekran
	 * */
		
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.S)){
			// Supersize 3 saves at three times screen resolution. The time in the name keeps shots
			// from different seconds apart.
			Application.CaptureScreenshot(Application.persistentDataPath + "/Screen" + System.DateTime.Now.ToLongTimeString() + ".png", 3);
		}
	}
}
