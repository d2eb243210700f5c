using UnityEngine;
using System.Collections;

/// <summary>
/// Kitchen: the pet eats what the fridges sold. Each plate holds the food of one fridge and shows
/// the first kind still bought; a tap feeds it, a drag to the mouth feeds it too, and either raises
/// hunger through EnergyKontroler and uses up one of the bought count. A full pet refuses.
/// </summary>
public class KuhinjaSoba : MonoBehaviour {

	public KontrolaAnimacijaAvatara kontrolaAnimacija;

	public Transform SlonceModel;
	public Transform SlonceModelRotacija;
	public Camera HudCamera;
	string rez2dKamera;
	string rez3dKamera;
	public Transform[] tanjiri; // jedan tanjir po frizideru, hrana "Hrana" + (10 * frizider + namirnica)
	public GameObject AktivnoDugmeZaSobu;
	bool poceoHrana;
	Vector3 pocetnaPozHrana;
	float razdaljinaOdUsta;
	Transform hranaJedna;
	public Transform pozicijaUsta;
	public Animator avatarAnim;
	public EnergyKontroler kontrolaEnergije;
	Vector3 PozicijaKlika;

	public ZvuciSve zvuk;

	private bool prekoGranice = false;
	private float brzinaKretanja;

	float granica = 1f; // vrednost brzine kod koje treba da puca zvuk mahanja
	public AudioSource zvukMahanjeHranom;

	private bool klikNahranu = false;

	/// <summary>
	/// Hunger points one eaten food gives.
	/// </summary>
	[Range(1, 100)]
	public int energijaHrane = 10;

	/// <summary>
	/// Bought counts per fridge (drinks, fast food, fruits, meals, sweets, veggies), as the fridges
	/// keep them; eating spends them.
	/// </summary>
	string[] kljuceviNamirnica = { "kolicinaNamirnicaDrinks", "kolicinaNamirnicaFastFood", "kolicinaNamirnicaFruits", "kolicinaNamirnicaMeals", "kolicinaNamirnicaSweets", "kolicinaNamirnicaVeggies" };
	int[][] kolicinaNamirnica = new int[6][];

	/// <summary>
	/// Index 1 is the hungry potion this room's button drinks; the array is loaded and saved whole
	/// so the other counts survive the round trip.
	/// </summary>
	int[] kolicinaNamirnicaPotions = new int[4];
	public TextMesh potionDugmeText;
	public GameObject zvezdice;

	void OnEnable()
	{
		AktivnoDugmeZaSobu.SetActive(true);
		SlonceModel.position = PozicijeSlonceta.PozKuhinja;
		for (int i = 0; i < kljuceviNamirnica.Length; i++) {
			kolicinaNamirnica[i] = PlayerPrefsX.GetIntArray (kljuceviNamirnica[i], 0, 8);
			PodesiTanjir (i);
		}
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
		PodesiBrojPotiona();
		kontrolaAnimacija.PustiIdle("KuhinjaSoba");
	}
	void OnDisable()
	{
		// Leaving mid-drag puts the food back so it is not left under the pointer.
		if (poceoHrana) {
			poceoHrana = false;
			hranaJedna.position = pocetnaPozHrana;
		}
		klikNahranu = false;
		AktivnoDugmeZaSobu.SetActive(false);
		StopCoroutine ("IspitajDaLiJeKlik");
		SlonceModelRotacija.eulerAngles = new Vector3 (0, 188.8f, 0);
		if (GPlaySkripta.mozeDisable) {
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
		}
		// Set by the flow on entering the kitchen; a level-up elsewhere is not delayed.
		KontrolaProtokaKrozEkrane.uKuhinji = false;
	}

	/// <summary>
	/// Sent by the pet 3.3 s after a meal eaten from the plate: it turns back to face the player.
	/// </summary>
	public void RotacijaSloncetaPoslePojedeneHraneNaklik()
	{
		SlonceModelRotacija.eulerAngles = new Vector3 (0, 188.8f, 0);
	}

	/// <summary>
	/// Shows on the plate the first food of that fridge still bought, as the plate's first child,
	/// and lets the plate show its empty marker when there is none.
	/// </summary>
	void PodesiTanjir(int frizider)
	{
		Transform prva = null;
		for (int i = 0; i < 8; i++) {
			Transform hrana = tanjiri[frizider].Find ("Hrana" + (10 * frizider + i));
			hrana.gameObject.SetActive (false);
			if (prva == null && kolicinaNamirnica[frizider][i] > 0) {
				prva = hrana;
			}
		}
		if (prva != null) {
			prva.gameObject.SetActive (true);
			prva.SetAsFirstSibling ();
		}
		tanjiri[frizider].SendMessage ("ProveriTanjire");
	}

	void Update() // klik na 2d objekat
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else if(!KontrolaDijaloga.upaljenDijalog)
			{
				Debug.Log("ugasi igricu iz Kuhinje");
				kontrolaEnergije.ZapamtiNaIzlazuIzIgre(2);
			}
		}

		// A press records the hit names from both cameras; the release branches below compare
		// against them, so a tap counts only if press and release land on the same object.
		if(Input.GetMouseButtonDown(0)) // pocetak mis klink
		{
			kontrolaAnimacija.UgasiSlushanje();
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);

			if (rez2dKamera.Contains ("Hrana")) {
				klikNahranu = true;
				PozicijaKlika = Input.mousePosition;

				hranaJedna = GameObject.Find (rez2dKamera).transform;
				pocetnaPozHrana = hranaJedna.position;
				StartCoroutine ("IspitajDaLiJeKlik");
			}
		}

		if (poceoHrana) {
			Vector3 hranaTrenutno = hranaJedna.position;
			// Depth 10 places the dragged food at a fixed distance in front of the HUD camera.
			hranaJedna.position = HudCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10));
			Vector2 pozicijaUstaDva = new Vector2 (pozicijaUsta.position.x, pozicijaUsta.position.y);
			Vector3 posTmp = HudCamera.ScreenToWorldPoint (Input.mousePosition);
			Vector2 mousePozicija = new Vector2 (posTmp.x, posTmp.y);

			float posx = mousePozicija.x - pozicijaUstaDva.x;
			float posy = mousePozicija.y - pozicijaUstaDva.y;

			razdaljinaOdUsta= Vector2.Distance (pozicijaUstaDva, mousePozicija);
			// Speed is 0.05 times the distance moved this frame divided by deltaTime.
			brzinaKretanja = (0.05f*Vector3.Distance (hranaJedna.position, hranaTrenutno))/Time.deltaTime;

			// The sound fires only on crossing above the threshold; it re-arms only after speed
			// drops below it, so continuous waving does not retrigger each frame.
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

			// The head follows the food: the pointer's distance from the mouth divided by 1.5.
			avatarAnim.SetFloat ("PozicijaGlaveVodoravno", -(posx/1.5f));
			avatarAnim.SetFloat ("PozicijaGlaveUspravno", posy/1.5f);
		}

		if(Input.GetMouseButtonUp(0) )
		{
			string rez2d = RaycastFunct2DCamera (Input.mousePosition);
			string rez3d = RaycastFunct3DCamera (Input.mousePosition);

			if(poceoHrana)
			{
				ZavrshioJeHranu();
				poceoHrana = false;
			}
			else if(klikNahranu)
			{
				klikNahranu = false;
				StopCoroutine ("IspitajDaLiJeKlik");
				if (kontrolaEnergije.VratiEnergijuKuhinja () >= 100) {
					kontrolaAnimacija.NeceViseDajede ();
				} else {
					StartCoroutine ("ZvukNaHranu");
					StartCoroutine ("UgasiHranuNaKLik", hranaJedna);
					kontrolaAnimacija.PojeoHranu();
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
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	IEnumerator ZvukNaHranu()
	{
		yield return new WaitForSeconds (0.5f);
		zvuk.PustiZvuk (48);
	}

	IEnumerator UgasiHranuNaKLik(Transform hrana)
	{
		// The food is used up after 0.7 s, after the 0.5 s eating sound.
		yield return new WaitForSeconds (0.7f);
		PojeoHranu (hrana);
	}

	/// <summary>
	/// One of that food's bought count is spent and saved at once, hunger rises, and the plate
	/// shows what is left.
	/// </summary>
	void PojeoHranu(Transform hrana)
	{
		int broj = int.Parse (hrana.name.Substring (5));
		int frizider = broj / 10;
		if (kolicinaNamirnica[frizider][broj % 10] > 0) {
			kolicinaNamirnica[frizider][broj % 10]--;
			PlayerPrefsX.SetIntArray (kljuceviNamirnica[frizider], kolicinaNamirnica[frizider]);
			kontrolaEnergije.DodajEnergijuKuhinja (energijaHrane);
		}
		PodesiTanjir (frizider);
	}

	/// <summary>
	/// After 0.15 s, an unmoved pointer keeps it a tap (fed on release); any movement turns it into
	/// a drag that follows the pointer until release.
	/// </summary>
	IEnumerator IspitajDaLiJeKlik()
	{
		yield return new WaitForSeconds (0.15f);

		Vector3 PozicijaMisKrajnja1 = Input.mousePosition;

		if (PozicijaKlika == PozicijaMisKrajnja1) {
			klikNahranu = true;

		} else {
			SlonceModelRotacija.eulerAngles = new Vector3 (0, 188.8f, 0);
			PoceoJeHranu ();
			poceoHrana = true;
			klikNahranu = false;
		}
	}

	void PoceoJeHranu()
	{
		kontrolaAnimacija.ZaustaviCekanje (0);
		avatarAnim.SetInteger ("BrojAnimacije", 50);
	}
	void ZavrshioJeHranu()
	{
		// The food counts as eaten only if the pointer was released within 0.85 units of the
		// mouth; otherwise it returns to its plate.
		hranaJedna.position = pocetnaPozHrana;
		if (razdaljinaOdUsta >= 0.85f) {
			kontrolaAnimacija.PustiIdle ("hrana");
		} else if (kontrolaEnergije.VratiEnergijuKuhinja () >= 100) {
			kontrolaAnimacija.NeceViseDajede ();
		} else {
			kontrolaAnimacija.JedeKrace ();
			PojeoHranu (hranaJedna);
		}
	}
	void KlikNa3DObjekat(string imeObjekta)
	{
		if (imeObjekta == "FriziderCol") {
			zvuk.PustiZvuk(0);
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliFrizider", 0);
		}
	}
	void KlikNa2DObjekat(string imeObjekta)
	{
		zvuk.PustiZvuk(0);
		if(imeObjekta == "DnevnaSobaDugme")
		{
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliSobuDnevnu");
		}
		else if(imeObjekta == "KupatiloSobaDugme")
		{
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliSobuKupatilo");
		}
		else if(imeObjekta == "SpavacaSobaDugme")
		{
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliSobuSpavacu");
		}
		else if(imeObjekta == "DecorDugme")
		{
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliDecorSobuKuhinju");
		}
		else if(imeObjekta == "DressUpDugme")
		{
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliDressUpSobu");
		}
		else if(imeObjekta == "LevelDugme")
		{
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliLevelInfo");
		}
		else if(imeObjekta == "SettingsDugme")
		{
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliSettings");
		}
		else if(imeObjekta == "CoinsHolderDugme")
		{
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliShopZaCoins");
		}
		else if(imeObjekta == "SlikajSeDugme")
		{
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliSlikanjeKameromSobu");
		}
		else if(imeObjekta == "ScreenshotDugme")
		{
			GameObject.Find ("ScreenshotKontroler").SendMessage ("Slikaj");
		}
		else if(imeObjekta == "PotionDugmeKuhinja")
		{
			// Drinks one hungry potion when any are left; otherwise opens the potion fridge.
			if(kolicinaNamirnicaPotions[1] > 0)
			{
				zvuk.PustiZvuk(17);
				kolicinaNamirnicaPotions[1]--;
				GameObject.Find("EnergyKontroler").SendMessage("PopioPotionHungry");
				zvezdice.SetActive(true);
			}
			else
			{
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider", 6);
			}
			PodesiBrojPotiona();
		}
	}
	void PodesiBrojPotiona()
	{
		potionDugmeText.text = "" + kolicinaNamirnicaPotions[1];
	}

	/// <summary>
	/// Holds the button pressed on press so the release resets the same one.
	/// </summary>
	string pom = string.Empty;
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0) {
			pom = arg;
		}
		if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", on == 0);
		}
	}
	string RaycastFunct2DCamera(Vector3 tach)
	{
		Ray ray = HudCamera.ScreenPointToRay(tach - (new Vector3(0, 0f, -4.71f)));
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit, 30.0f))
		{
			return hit.transform.name;
		}

		// An empty string means nothing was hit; callers treat it as an empty tap.
		return "";
	}

	string RaycastFunct3DCamera(Vector3 tach)
	{
		Ray ray = Camera.main.ScreenPointToRay(tach - (new Vector3(0, 0f, -4.71f)));
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit, 30.0f))
		{
			return hit.transform.name;
		}
		return "";
	}
}
