/*
 * Runs a camera photo screen that shows a live webcam feed on a material, handles button taps and
 * can save the current view as a numbered PNG and show it back. OnEnable hides two bubble objects
 * if present, resets the pause buttons, picks the starting camera index, shows the tutorial on the
 * first visit and starts the StartCamera coroutine. StartCamera begins the WebCamTexture, waits
 * for real frame dimensions, then rotates, mirrors and scales SlikaPrava to fit. Update treats a
 * tap as valid only when press and release raycast to the same object name. ScreenShot hides the
 * interface, captures and waits for the file, then loads it back onto finalnaSlikaGame.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;


public class SlikanjeSaKameru : MonoBehaviour
{
	// Fajl Handling
	private string rez = string.Empty;
	/// <summary>
	/// Full path of the screenshot being made; ScreenShot polls it until the captured file appears.
	/// </summary>
	private string putanja = string.Empty;
	/// <summary>
	/// Name of the object pressed on mouse-down, kept so the release animation clears the same
	/// button even if the pointer has moved off it.
	/// </summary>
	private string pom = string.Empty;

	// Kontorlor Menjanja Ekrana
	public GameObject Tutorijal;
    public GameObject TutorijalDeo1;

    // Fazon
    public GameObject interfaceGame;
	public Material finalalnaSlikaMat;
	public GameObject finalnaSlikaGame;
	public GameObject switchCameraDugme;
	public GameObject PauseDugme;
	public GameObject UnpauseDugme;

	public Material Slika;
	public Camera HudCamera;
	/// <summary>
	/// Set only after StartCamera's setup succeeds and cleared in OnDisable; closing the tutorial
	/// restarts the camera only while this is false.
	/// </summary>
	bool KameraAktivna = false;
	private WebCamTexture TeksturaKamera;
	private int red_brojKamere = 0;
	public string deviceName;
	/// <summary>
	/// Static flag, true from a mouse-down that hits any collider until the next mouse-up.
	/// </summary>
	public static bool klinkuoNaDugme = false;

	// slika
	public GameObject SlikaPrava;

	// Kontrolo Zvukova Dugmeta
	public ZvuciSve kojiZvuk;

	//Inicijalizacija

	void OnEnable ()
	{
        // GameObject.Find only returns active objects, so once a bubble is hidden, later enables
        // skip it.
        if(GameObject.Find("MiniGamesBubble") != null)
        {
            GameObject.Find("MiniGamesBubble").SetActive(false);
        }
        if (GameObject.Find("KasetifonBubble") != null)
        {
            GameObject.Find("KasetifonBubble").SetActive(false);
        }

        PauseDugme.SetActive(true);
		UnpauseDugme.SetActive (false);
        WebCamDevice[] devices = WebCamTexture.devices;
        // With two or more devices the second entry is used first, otherwise index 0; switching
        // later only toggles between 0 and 1.
        if (devices.Length < 2)
        {
        	red_brojKamere = 0;
        }
        else
        {
        	red_brojKamere = 1;
        }
		// Only the key's presence matters: the first enable stores it and shows the tutorial, and
		// every later enable hides it.
		if (!PlayerPrefs.HasKey ("TutSlikanjeKamerom")) {
			PlayerPrefs.SetString ("TutSlikanjeKamerom", "sss");
			Tutorijal.SetActive (true);
            TutorijalDeo1.SetActive(true);
        } else {
			Tutorijal.SetActive (false);
            TutorijalDeo1.SetActive(false);
        }
		StartCoroutine (StartCamera ());
	}

	void OnDisable ()
	{
		KameraAktivna = false;
		// TeksturaKamera is only assigned inside StartCamera, and stays null when no camera could
		// be started.
		if (TeksturaKamera != null) {
			TeksturaKamera.Stop ();
		}
	}

	/// <summary>
	/// Any exception during setup, such as an index past the device list, is logged and ends the
	/// coroutine, leaving SlikaPrava hidden and KameraAktivna unchanged.
	/// </summary>
	IEnumerator StartCamera ()
	{
		SlikaPrava.SetActive (false);
		WebCamDevice[] devices = WebCamTexture.devices;
		try {
			
			Resources.UnloadUnusedAssets ();


			if (WebCamTexture.devices !=null) {
				deviceName = devices [red_brojKamere].name;
			}
			if (devices.Length < 2) {
				// With fewer than two devices the switch button is hidden, so index 1 is only
				// reachable when a second device exists.
				switchCameraDugme.SetActive (false);
			}
			TeksturaKamera = new WebCamTexture (devices [red_brojKamere].name, Screen.width, Screen.height);
			TeksturaKamera.Play ();
			KameraAktivna = true;
			Slika.mainTexture = TeksturaKamera;
		} catch (Exception e) {
			Debug.Log (e.ToString ());
			yield break;
		}
		// Until frames arrive the texture reports a tiny size, so this waits for a height of at
		// least 50 before using its dimensions.
		while (TeksturaKamera.height < 50) {
			yield return null;
			yield return null;
		}
			SlikaPrava.SetActive (true);
		// For a 1280x720 feed, pom = 5.02*720/1280 = 2.82; on a portrait 1080x1920 screen
		// 2.82/5.02 = 0.5625 is below 1.78, so pom becomes 6.7, while a landscape screen keeps
		// 2.82.
		float pom =5.02f*TeksturaKamera.height/TeksturaKamera.width ;

		// Compared with the screen's height/width ratio, e.g. 1920/1080 = 1.78.
		if (pom/5.02f < (float)Screen.height / Screen.width) {
			pom = 6.7f;
		}

		Debug.Log (TeksturaKamera.videoRotationAngle);
		if (devices [red_brojKamere].isFrontFacing == false) {
			Debug.Log ("Zadnja Kamera");
			SlikaPrava.transform.localRotation = Quaternion.Euler (8.319f, 8.800034f, -TeksturaKamera.videoRotationAngle);
			// At 90 or 270 degrees the image lies sideways, so the axes swap and pom goes on X.
			if (TeksturaKamera.videoRotationAngle == 90 || TeksturaKamera.videoRotationAngle == 270 ) {
				SlikaPrava.transform.localScale = new Vector3 (pom, 5.02f, 1);
			} else {
				SlikaPrava.transform.localScale = new Vector3 (5.02f, pom, 1);
			}
		} else {
			Debug.Log ("Prednja Kamera");
			// The front camera turns by the positive angle and has a negative X scale, which
			// mirrors the image.
			SlikaPrava.transform.localRotation = Quaternion.Euler (8.319f, 8.800034f, TeksturaKamera.videoRotationAngle);
			if (TeksturaKamera.videoRotationAngle == 90 || TeksturaKamera.videoRotationAngle == 270) {
				SlikaPrava.transform.localScale = new Vector3 (-pom, 5.02f, 1);
			} else {
				SlikaPrava.transform.localScale = new Vector3 (-5.02f, pom, 1);
			}
		}

	}

	// FUNKCIJE FAZE
	void ZavshiSlikanje ()
	{
		GameObject.Find ("ScreenshotKontroler").SendMessage ("Slikaj");
	}


	IEnumerator ScreenShot ()
	{
		interfaceGame.SetActive (false);
		int brojka;
		// The stored counter is bumped past any existing file: if it holds 3 and Photo04 exists,
		// Photo05 is used and 5 is stored.
		if (PlayerPrefs.HasKey ("brojka")) {
			brojka = PlayerPrefs.GetInt ("brojka");
		} else {
			brojka = 0;
		}
		brojka++;
		// Anti-aliasing is raised only for the capture and set to 2 once the file exists.
		QualitySettings.antiAliasing = 8;
		while (File.Exists (Application.persistentDataPath + "/MyTalkingElephant/Photo0" + brojka.ToString () + ".png")) {
			brojka++;
		}

		PlayerPrefs.SetInt ("brojka", brojka);

		putanja = Application.persistentDataPath + "/MyTalkingElephant/Photo0" + brojka.ToString () + ".png";
		Debug.Log (putanja);
	


		yield return new WaitForFixedUpdate ();
		Resources.UnloadUnusedAssets ();
		if (Screen.width < 800) {

			// The capture path is relative; the poll below looks for the same name under
			// persistentDataPath.
			Application.CaptureScreenshot ("/MyTalkingElephant/Photo0" + brojka.ToString () + ".png",1);
		} else {

			Application.CaptureScreenshot ("/MyTalkingElephant/Photo0" + brojka.ToString () + ".png",1);
		}

		// Polls every two frames with no timeout until the file exists.
		while (!File.Exists (putanja)) {
			yield return null;
			yield return null;
		}

		yield return new WaitForSeconds(0.3f);
		QualitySettings.antiAliasing = 2;


		string put = string.Empty;
		put = Application.persistentDataPath + "/MyTalkingElephant/Photo0" + brojka.ToString () + ".png";
		Texture2D tex = null;
		if (File.Exists (put)) {
			byte[] fileData;
			fileData = System.IO.File.ReadAllBytes (put);
			// The 2x2 size is a placeholder; LoadImage resizes the texture to the PNG's
			// dimensions.
			tex = new Texture2D (2, 2, TextureFormat.ARGB32, false);
			tex.LoadImage (fileData);
			int sirina = tex.width;
			int visina = tex.height;


			// A 1080x1920 capture gives 0.5625, so the preview is scaled to (5.625, 10, 0.1) and
			// keeps the photo's proportions.
			float odnos = (float)sirina / (float)visina;
		
			finalnaSlikaGame.transform.localScale = new Vector3 (10*odnos, 10, 0.1f);
			finalalnaSlikaMat.mainTexture = tex;
			finalnaSlikaGame.SetActive (true);
		} else {
			finalnaSlikaGame.SetActive (false);
		}
		interfaceGame.SetActive (true);
		GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("upaliShareSlike");
	}

	// Use this for initialization

	void Start ()
	{
		// Kreiranje foldera gde ce biti slacane slike
		if (!Directory.Exists (Application.persistentDataPath + "/MyTalkingElephant")) {
			// The capture folder must exist before a screenshot is written into it.
			Directory.CreateDirectory (Application.persistentDataPath + "/MyTalkingElephant");
		} 
	}



	void Update ()
	{

		// While Komunikacija.Chartboost is true, Escape does nothing here; otherwise it first
		// closes an open tutorial and only then leaves the screen.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(!Komunikacija.Chartboost)
            {
				if (Tutorijal.activeInHierarchy) {
					Tutorijal.SetActive (false);
	                TutorijalDeo1.SetActive(false);
	            } else {
					if (TeksturaKamera != null) {
						TeksturaKamera.Stop ();
					}
					GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliPrethodnuSobu");
				}
            }
		}

		// singleTap

		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez, 0);
			if (rez != string.Empty) {
				klinkuoNaDugme = true;
			}

		} else if (Input.GetMouseButtonUp (0)) {
			klinkuoNaDugme = false;
			string pomRez = RaycastFunct2DCamera (Input.mousePosition);
			// A tap counts only when the release hits the same object as the press, so dragging
			// off a button cancels it.
			if (rez == pomRez) {
				if (pomRez == "SwitchCameraDugme") {
					kojiZvuk.PustiZvuk (0);
					// The running texture is stopped before StartCamera builds a new one for the
					// other index.
					TeksturaKamera.Stop ();
					if (red_brojKamere == 0) {
						red_brojKamere = 1;
					} else {
						red_brojKamere = 0;
					}
					StartCoroutine (StartCamera ());
				} else if (pomRez == "DonePhotoDugme") {
					kojiZvuk.PustiZvuk (2);
					ZavshiSlikanje ();
				} else if (pomRez == "BackDugme") {
					kojiZvuk.PustiZvuk (0);
					if (TeksturaKamera != null) {
						TeksturaKamera.Stop ();
					}
					GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliPrethodnuSobu");


				} else if (pomRez == "HelpDugme") {
					kojiZvuk.PustiZvuk (0);
					Tutorijal.SetActive (true);
                    TutorijalDeo1.SetActive(true);
                } else if (pomRez == "Tutorijal") {
					kojiZvuk.PustiZvuk (0);
					Tutorijal.SetActive (false);
                    TutorijalDeo1.SetActive(false);
                    if (!KameraAktivna) {
						StartCoroutine (StartCamera ());
					}
				} else if (pomRez == "PauseDugme") {
					kojiZvuk.PustiZvuk (0);
					PauseDugme.SetActive (false);
					UnpauseDugme.SetActive (true);
					GameObject.Find ("KontrolaModela").SendMessage ("ZakociModel");
				} else if (pomRez == "UnpauseDugme") {
					kojiZvuk.PustiZvuk (0);
					PauseDugme.SetActive (true);
					UnpauseDugme.SetActive (false);
					GameObject.Find ("KontrolaModela").SendMessage ("OtkociModel");
				} else if (pomRez == "ResetDugme") {
					kojiZvuk.PustiZvuk (0);
					GameObject.Find("KontrolaModela").SendMessage("ResetujModel");
				}
				
				}
			// The release animation always runs for the stored pressed button, whether or not the
			// tap counted.
			AnimacijaDugmeta (rez, 1);
			}
		
	}

	/// <summary>
	/// on == 0 stores the name in pom and sets dugmePritisnuto; any other value clears it on the
	/// stored name, not on arg.
	/// </summary>
	void AnimacijaDugmeta (string arg, int on)
	{
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				}
			} 	
		} else {
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
				}
			} 	
		}
	}

	string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		// Returns the name of the first collider within 30 units along the HUD camera's ray, or an
		// empty string.
		if (Physics.Raycast (ray, out hit, 30)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}


}
