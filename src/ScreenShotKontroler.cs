/*
 * Saves a screenshot as a numbered PNG under the persistent data folder and shows it on an
 * in-scene picture. Slikaj starts the ScreenShot coroutine only when no capture is running. The
 * coroutine picks a free number and hides Kamera while capturing. It then waits for the file,
 * loads it as a texture and scales the picture to the file's aspect ratio. Finally it allows
 * capturing again and tells the screen-flow object to show sharing.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ScreenShotKontroler : MonoBehaviour {

	public GameObject slika;
	public Material SlikanaSlika1;
	public GameObject Kamera;

	private string putanja;

	/// <summary>
	/// This is cleared while a capture runs and set again only at the coroutine's end, so repeated
	/// Slikaj calls during a capture are ignored.
	/// </summary>
	private bool mozeSlika = true;



	// Use this for initialization
	void Start () {
		if(!Directory.Exists(Application.persistentDataPath + "/MyTalkingElephant")){
			Directory.CreateDirectory(Application.persistentDataPath + "/MyTalkingElephant");
		}
	}

	public void Slikaj(){
		if(mozeSlika){
			mozeSlika = false;
			StartCoroutine("ScreenShot");
		}
		
	}

	IEnumerator ScreenShot(){

		int brojka;
		if(PlayerPrefs.HasKey("brojka")){
			brojka  = PlayerPrefs.GetInt("brojka");
		}else{
			brojka = 0;
		}

		 brojka ++;
		Kamera.SetActive (false);
		// Numbering starts one past the saved counter and skips any number whose file already
		// exists. Example: a saved 4 with Photo05.png present yields 6.
		while (File.Exists (Application.persistentDataPath + "/MyTalkingElephant/Photo0"+brojka.ToString()+".png")) {
			brojka ++;
		}

		PlayerPrefs.SetInt ("brojka", brojka);
		putanja = Application.persistentDataPath + "/MyTalkingElephant/Photo0"+brojka.ToString()+".png";
		Debug.Log (putanja);

		yield return new WaitForFixedUpdate ();

		Resources.UnloadUnusedAssets ();
		
		if(Screen.width < 800){
			Application.CaptureScreenshot("/MyTalkingElephant/Photo0" + brojka.ToString() + ".png",1);
		}else{
			Application.CaptureScreenshot("/MyTalkingElephant/Photo0" + brojka.ToString() + ".png",1);
		}


		// The screenshot file appears some frames later, so this polls every two frames until
		// putanja exists.
		while (!File.Exists (putanja))
		{
			yield return null;
			yield return null;
		}

		yield return new WaitForSeconds(0.3f);


		string put = string.Empty;
		put = Application.persistentDataPath + "/MyTalkingElephant/Photo0" + brojka.ToString() + ".png";

		// Komunikacija is optional; when it is present, it receives the full path of the new
		// photo.
		if (GameObject.Find ("Komunikacija")!= null) {
			GameObject.Find ("Komunikacija").SendMessage ("OsveziGaleriju", put);
		}

		Kamera.SetActive (true);
		
		Texture2D tex = null;
		
		if (File.Exists(put))
		{        
			byte[] fileData = File.ReadAllBytes(put);
			tex = new Texture2D(2, 2,TextureFormat.RGB24, false);
			tex.LoadImage(fileData); //..this will auto-resize the texture dimensions.
			int sirina = tex.width;
			int visina = tex.height;
			// Example: a 1920x1080 image gives odnos of about 1.78, so the picture is scaled to
			// about 10.67 by 6.
			float odnos = (float)sirina / (float)visina;
			Debug.Log("odnos : " +odnos);
			slika.transform.localScale = new Vector3(6*odnos,6, 0.1f);

			SlikanaSlika1.mainTexture = tex;
		}
		mozeSlika = true;
		GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("upaliShareSlike");
	}
}
