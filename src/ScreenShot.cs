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
			// from different seconds apart; on a device the engine puts the name under the data
			// folder itself.
			string ime = "/Screen" + System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png";
			Application.CaptureScreenshot((Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer ? "" : Application.persistentDataPath) + ime, 3);
		}
	}
}
