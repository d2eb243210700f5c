/*
 * Runs the kitchen step of the tutorial. On enable it places the model at the kitchen position,
 * marks it hungry, and logs a step event once. In Update, a press that raycasts onto an object
 * whose name contains "Hrana" selects that food, and a 0.15 s coroutine decides whether the press
 * is a tap or a drag. A tap feeds at once through delayed coroutines. A drag makes the food follow
 * the pointer and steers the head animator, then feeds on release only near the mouth. OnDisable
 * puts back dragged food and resets the rotation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using ArabicSupport;

public class KuhinjaSobaTutorijal : MonoBehaviour {

	public KontrolaAnimacijaAvatara kontrolaAnimacija;

	public Transform SlonceModel;
	public Transform SlonceModelRotacija;
	public Camera HudCamera;
	/// <summary>
	/// Object names hit at press time; a click counts only if the release hits the same name, and
	/// "" means nothing was hit.
	/// </summary>
	string rez2dKamera;
	string rez3dKamera;
	public Animator[] tanjiriAnim; // niz objekata za izpustanje tanjira sa hranom
	public GameObject AktivnoDugmeZaSobu;
	/// <summary>
	/// True while food is being dragged; set by IspitajDaLiJeKlik and cleared on release or
	/// disable.
	/// </summary>
	bool poceoHrana;
	Vector3 pocetnaPozHrana;
	/// <summary>
	/// Recomputed every drag frame and read by ZavrshioJeHranu on release.
	/// </summary>
	float razdaljinaOdUsta;
	Transform hranaJedna;
	public Transform pozicijaUsta;
	public Animator avatarAnim;
	public EnergyKontrolerTutorijal kontrolaEnergije;
	/// <summary>
	/// Mouse position at press; if it is unchanged 0.15 s later, the press is treated as a tap.
	/// </summary>
	Vector3 PozicijaKlika;

	public ZvuciSve zvuk;

	/// <summary>
	/// Hysteresis flag: the waving sound starts only when speed rises above granica, and is
	/// re-armed once speed drops below it.
	/// </summary>
	private bool prekoGranice = false;
	private float brzinaKretanja;

	float granica = 1f; // vrednost brzine kod koje treba da puca zvuk mahanja
	public AudioSource zvukMahanjeHranom;

	public GameObject dodaciZaDnevnu;

	private Komunikacija kom;
	public GameObject ruka;

	private bool neceDaJede = false; // hteo da da hranu slonetu, ali nije hteo
	private bool klikNahranu = false;

	public GameObject lodaer;
	void OnEnable()
	{
		dodaciZaDnevnu.SetActive (false);
		AktivnoDugmeZaSobu.SetActive(true);
		SlonceModel.position = PozicijeSlonceta.PozKuhinja;
		EnergyKontroler.gladanJe = true;
		if (kom == null) {
			GameObject komunikacijaObjekat = GameObject.Find ("Komunikacija");
			if (komunikacijaObjekat != null) {
				kom = komunikacijaObjekat.GetComponent<Komunikacija> ();
			}
		}
		// Only the presence of the key is checked, so the step is logged once while the key stays
		// stored.
		if (!PlayerPrefs.HasKey ("tutkorak3")) {
			PlayerPrefs.SetString ("tutkorak3", "aa");
			// trece pitanje u tutorijalu
			if (kom != null) {
				kom.LogujFBDogadjaj ("Tutorijal:Korak3UsaoUKuhinju");
			}
			// trece pitanje u tutorijalu
			if (kom != null) {
				kom.LogujFlurryDogadjaj ("Tutorijal:Korak3UsaoUKuhinju");
			}
		}
	}
	void OnDisable()
	{
		// Puts a dragged food back so it is not left mid-screen when the room closes.
		if (poceoHrana) {
			poceoHrana = false;
			hranaJedna.position = pocetnaPozHrana;

		}
		AktivnoDugmeZaSobu.SetActive(false);
		// Stopping by name works because the coroutine is started by name; this keeps a pending
		// check from starting a drag after leaving.
		StopCoroutine ("IspitajDaLiJeKlik");
		SlonceModelRotacija.eulerAngles = new Vector3 (0, 188.8f, 0);

		EnergyKontroler.gladanJe = false;

	}
	public void RotacijaSloncetaPoslePojedeneHraneNaklik()
	{
	}

	void Update() // klik na 2d objekat
	{
		// Esc da izadje iz igre

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else
			Debug.Log("ugasi igricu iz Kuhinje");
		}

		if(Input.GetMouseButtonDown(0)) // pocetak mis klink
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

			// Any object whose name contains "Hrana" counts as food.
			if (rez2dKamera.Contains ("Hrana")) {
				ruka.SetActive (false);
				klikNahranu = true;
				PozicijaKlika = Input.mousePosition;

				hranaJedna = GameObject.Find (rez2dKamera).transform;
				pocetnaPozHrana = hranaJedna.position;
				StartCoroutine ("IspitajDaLiJeKlik");
			}
		}

		if (poceoHrana) {
			Vector3 hranaTrenutno = hranaJedna.position;
			// Depth 10 keeps the food 10 units in front of the HUD camera.
			hranaJedna.position = HudCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10));
			Vector2 pozicijaUstaDva = new Vector2 (pozicijaUsta.position.x, pozicijaUsta.position.y);
			Vector3 mousePozicija3D = HudCamera.ScreenToWorldPoint (Input.mousePosition);
			Vector2 mousePozicija = new Vector2 (mousePozicija3D.x, mousePozicija3D.y);

			float posx = mousePozicija.x - pozicijaUstaDva.x;
			float posy = mousePozicija.y - pozicijaUstaDva.y;

			razdaljinaOdUsta= Vector2.Distance (pozicijaUstaDva, mousePozicija);
			// Moving 0.5 units in a 0.02 s frame gives 0.05*0.5/0.02 = 1.25, above granica 1, so
			// the waving sound starts; 0.4 units gives exactly 1.0 and does not.
			brzinaKretanja = (0.05f*Vector3.Distance (hranaJedna.position, hranaTrenutno))/Time.deltaTime;

			if (prekoGranice == false) {
				if (brzinaKretanja > granica) {
					prekoGranice = true;
					if (zvukMahanjeHranom.isPlaying == false) {
						zvukMahanjeHranom.Play ();
					}
				}
			} else if (brzinaKretanja < granica) {
				prekoGranice = false;
			}


			// The pointer's offset from the mouth is divided by 1.5, and the horizontal part is
			// negated: 0.75 to the right becomes -0.5.
			avatarAnim.SetFloat ("PozicijaGlaveVodoravno", -(posx/1.5f));
			avatarAnim.SetFloat ("PozicijaGlaveUspravno", posy/1.5f);
		}

		if(Input.GetMouseButtonUp(0) )
		{
			string rez2d = RaycastFunct2DCamera (Input.mousePosition);
			string rez3d = RaycastFunct3DCamera (Input.mousePosition);


			// Release order: a drag ends first, then a pending tap feeds, and only then are
			// ordinary clicks dispatched.
			if(poceoHrana)
			{
				ZavrshioJeHranu();
				poceoHrana = false;
			}
			else if(klikNahranu)
			{
				StartCoroutine ("ZvukNaHranu");
				StartCoroutine ("UgasiHranuNaKLik");
				kontrolaAnimacija.PojeoHranu();
				klikNahranu = false;
				StopCoroutine ("IspitajDaLiJeKlik");

				// Cetvrto pitanje u tutorijalu
				if (!PlayerPrefs.HasKey ("tutkorak4")) {
					PlayerPrefs.SetString ("tutkorak4", "aa");
					if (kom != null) {
						kom.LogujFBDogadjaj ("Tutorijal:Korak4PojeoHranu");
					}

					if (kom != null) {
						kom.LogujFlurryDogadjaj ("Tutorijal:Korak4PojeoHranu");
					}
				}
			}

			else if(rez2dKamera == "")
			{
				if(rez3dKamera == rez3d)
				{
				KlikNa3DObjekat(rez3d);
				}
			}
				else if(rez2dKamera == rez2d)
				{
				KlikNa2DObjekat(rez2d);
				}

		}
	}
	IEnumerator ZvukNaHranu()
	{
		yield return new WaitForSeconds (0.5f);
		zvuk.PustiZvuk (48);
	}

	IEnumerator UgasiHranuNaKLik()
	{
		// Food is hidden and energy given after 0.7 s, after the 0.5 s eating sound; the tapped
		// food is kept, since a press on another food meanwhile changes hranaJedna.
		Transform hrana = hranaJedna;
		Vector3 pocetnaPoz = pocetnaPozHrana;
		yield return new WaitForSeconds (0.7f);
		hrana.position = pocetnaPoz;
		hrana.gameObject.SetActive(false);
		kontrolaEnergije.PojeoHranuTut ();
	}
	IEnumerator IspitajDaLiJeKlik()
	{
		yield return new WaitForSeconds (0.15f);

		Vector3 PozicijaMisKrajnja1 = Input.mousePosition;

		// Exact equality: a move of even one pixel within 0.15 s turns the press into a drag.
		if (PozicijaKlika == PozicijaMisKrajnja1) {
			klikNahranu = true;

		} else {
			SlonceModelRotacija.eulerAngles = new Vector3 (0, 188.8f, 0);
			PoceoJeHranu ();
			poceoHrana = true;
			klikNahranu = false;
		}
	}

	/// <summary>
	/// Re-finds the food by the press-time name and records its start position for the return.
	/// </summary>
	void PoceoJeHranu()
	{
		kontrolaAnimacija.ZaustaviCekanje (0);
		avatarAnim.SetInteger ("BrojAnimacije", 50);
		Debug.Log ("PoceoJeHranu " + GameObject.Find (rez2dKamera).gameObject.name);

		// za salovanje hrane

		hranaJedna = GameObject.Find(rez2dKamera).transform;
		pocetnaPozHrana = hranaJedna.position;
	}
	void ZavrshioJeHranu()
	{
		Debug.Log ("razdaljina je: " + razdaljinaOdUsta);

		// At a distance of 0.6 the food is eaten and energy given; at 1.0 it snaps back and the
		// idle animation plays.
		if (razdaljinaOdUsta < 0.85f) {
			hranaJedna.position = pocetnaPozHrana;
			kontrolaAnimacija.JedeKrace ();
			hranaJedna.gameObject.SetActive(false);
			kontrolaEnergije.PojeoHranuTut ();

			// Cetvrto pitanje u tutorijalu
			if (!PlayerPrefs.HasKey ("tutkorak4")) {
				PlayerPrefs.SetString ("tutkorak4", "aa");
				if (kom != null) {
					kom.LogujFBDogadjaj ("Tutorijal:Korak4PojeoHranu");
				}

				if (kom != null) {
					kom.LogujFlurryDogadjaj ("Tutorijal:Korak4PojeoHranu");
				}
			}

		} else {
			kontrolaAnimacija.PustiIdle ("hrana");
			hranaJedna.position = pocetnaPozHrana;

			Debug.Log ("NijePojeoHranu");
		}

		neceDaJede = false;
	}
	void KlikNa3DObjekat(string imeObjekta)
	{

	}
	void KlikNa2DObjekat(string imeObjekta)
	{
		// The sound plays for every dispatched 2D click, even for names that match no branch.
		zvuk.PustiZvuk(0);
		if(imeObjekta == "KupatiloSobaDugme")
		{
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliSobuKupatilo");

		}
		else if(imeObjekta == "SkipTut")
		{
			// Skipping marks the tutorial and reward as seen in PlayerPrefs, then shows the loader
			// object.
			PlayerPrefs.SetString("PrikazaoReward", "sadsa");
			PlayerPrefs.SetString("tutorijalSlonce", "sss");
			lodaer.SetActive(true);



		}
	}
	/// <summary>
	/// Returns the name of the first collider within 30 units along the HUD camera ray, or "" on a
	/// miss; it uses 3D physics, so HUD items need 3D colliders.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		Ray ray = HudCamera.ScreenPointToRay(tach - (new Vector3(0, 0f, -4.71f)));
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit, 30.0f))
		{
			return hit.transform.name;
		}

		return "";
	}

	/// <summary>
	/// Same as the HUD raycast, but through the main camera.
	/// </summary>
	string RaycastFunct3DCamera(Vector3 tach)
	{
		Ray ray = Camera.main.ScreenPointToRay(tach - (new Vector3(0, 0f, -4.71f)));
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit, 30.0f))
		{
			return hit.transform.name ;
		}
		return "";
	}

	void NeMozeDaSeIgra()
	{
		
	}
}
