using UnityEngine;
using System.Collections;

/// <summary>
/// Bathroom: a pet that needs the toilet relieves itself on entry, then the player lathers it with
/// soap and showers it in the tub until no foam remains; cleanliness rises through EnergyKontroler.
/// </summary>
public class KupatiloSoba : MonoBehaviour {

	/// <summary>
	/// Set while the pet pees, so that resuming the app does not restart its idle animation.
	/// </summary>
	public static bool pisaTrenutnoZbogOnResume;

	public KontrolaAnimacijaAvatara kontrolaAnimacija;
	public EnergyKontroler kontrolaEnergija;
	public Transform SlonceModel; 			//da rotira
	public Transform SlonceModelPoz;		//da menja poziciju
	public GameObject korito;
	public Transform VrataCela;				//putuju gore - dole

	private bool PoceoVrata;
	private bool piskiTrenutno;
	public Camera HudCamera;
	private string rez2dKamera;				//rezultat za 2d
	private string rez3dKamera;				//rezultat za 3d
	public GameObject AktivnoDugmeZaSobu;
	private bool PoceoSapun;

	private bool nasapunjan;				//da je nasapunjan
	public Transform sapunTransform;
	public GameObject[] penaPrefab;
	public GameObject mehuriciParticlePrefab;

	private Vector3 pocetnaPozSapun;
	private Vector3 pocetniUgaoSapun;
	private int brojacPena;
	public Transform drzacPene;

	public ZvuciSve zvuk;
	bool blokirajKlik;

	/// <summary>
	/// Index 3 is the potion this room's button drinks (all needs full); the array is loaded and
	/// saved whole so the other counts survive the round trip.
	/// </summary>
	int[] kolicinaNamirnicaPotions = new int[4];
	public TextMesh potionDugmeText;
	public GameObject zvezdice;

	void OnEnable () {
		AktivnoDugmeZaSobu.SetActive(true);
		SlonceModelPoz.position = PozicijeSlonceta.PozKupatilo;
		korito.SetActive(true);
		RenderSettings.ambientLight = Color.white;
		brojacPena = 0;
		nasapunjan = false;
		blokirajKlik = false;
		// Below 60 on the bathroom need the pet relieves itself as soon as it comes in.
		if(EnergyKontroler.mozeDaPiski) {
			StartCoroutine("Pishanje");
			SlonceModelPoz.position = PozicijeSlonceta.PozKupatiloPiski;
		}
		else {
			kontrolaAnimacija.PustiIdle("KupatiloSoba");
		}
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
		PodesiBrojPotiona();
	}

	IEnumerator Pishanje() {							// Piski, usaramio se
		// Door is pinned closed while the pet relieves itself; Update only slides it open again
		// once piskiTrenutno is false.
		VrataCela.position = new Vector3(0.015f,VrataCela.position.y,0.353f);
		piskiTrenutno = true;
		pisaTrenutnoZbogOnResume = true;
		SlonceModel.localEulerAngles = new Vector3(0,8.8f,0);
		kontrolaAnimacija.ZaustaviCekanje(1);
		kontrolaAnimacija.Piski();
		kontrolaEnergija.Pishkio(100);					//puni energiju tokom piskanja
		yield return new WaitForSeconds(8);				//animacija traje 8 sekundi
		kontrolaAnimacija.IspiskioSe();
		piskiTrenutno = false;
		pisaTrenutnoZbogOnResume = false;
		SlonceModelPoz.position = PozicijeSlonceta.PozKupatilo;
		SlonceModel.localEulerAngles = new Vector3(0,188.8f,0);
	}

	void OnDisable () {
		StopCoroutine("Pishanje");
		StopCoroutine("UpaliVodu");
		// Leaving mid-pee stops the refill where it is.
		if(piskiTrenutno) {
			kontrolaEnergija.PrekinuoPisanje();
		}
		piskiTrenutno = false;
		pisaTrenutnoZbogOnResume = false;
		nasapunjan = false;
		PoceoSapun = false;
		zvuk.ZaustaviLoop(30);
		// Destroy is deferred to the end of the frame, so childCount stays fixed and every foam
		// piece is removed by this loop.
		for(int i=0; i<drzacPene.childCount; i++) {
			Destroy(drzacPene.GetChild(i).gameObject);
		}
		if(GPlaySkripta.mozeDisable) {
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
		}
		AktivnoDugmeZaSobu.SetActive(false);
		korito.SetActive(false);
		SlonceModel.localEulerAngles = new Vector3(0,188.8f,0);
	}

	// Use this for initialization
	void Start () {
		pocetnaPozSapun = sapunTransform.localPosition;
		pocetniUgaoSapun = sapunTransform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)) {
			if(Komunikacija.Chartboost) {
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else if(!KontrolaDijaloga.upaljenDijalog) {
				Debug.Log ("ugasi igricu iz Kupatila");
				kontrolaEnergija.ZapamtiNaIzlazuIzIgre(2);
			}
		}

		if(Input.GetMouseButtonDown(0)) {												//mouse down
			kontrolaAnimacija.UgasiSlushanje();
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
			// 3D objects react only when the press did not land on a HUD object first.
			if(rez2dKamera == string.Empty && !piskiTrenutno) {
				if(rez3dKamera == "SapunCeo" && !blokirajKlik) {						//kad se dodirne sapun
					// Grabbing soap again cancels a running shower so the foam count is not
					// checked mid-lather.
					StopCoroutine("UpaliVodu");
					PoceoSapun = true;
					brojacPena = 0;
					kontrolaAnimacija.PustiSapun();
				}
				if(rez3dKamera == "Vrata" && !nasapunjan && KontrolaAnimacijaAvatara.zabranaKlika) {	//klik na vrata
					PoceoVrata = true;
				}
				if(rez3dKamera == "Korito" && !blokirajKlik && nasapunjan) {			//klik na korito
					blokirajKlik = true;
					kontrolaAnimacija.TusiraSe();
					StartCoroutine("UpaliVodu");
				}
			}
		}
		if(PoceoVrata) {
			Vector3 worldPoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.404241f));
			// Door follows the pointer's world x, limited to its track, while held.
			float translationH = Mathf.Clamp(worldPoint.x, -0.02629696f, 0.01552155f); 	//x od vrata
			VrataCela.position = new Vector3(translationH, VrataCela.position.y, 0.353f);
		}
		else if(!piskiTrenutno) {
			// When released the door slides back 0.005 units per frame.
			VrataCela.position = Vector3.MoveTowards(VrataCela.position, new Vector3(-0.06249f,VrataCela.position.y,VrataCela.position.z), 0.005f);
		}

		if(PoceoSapun) {
			Vector3 worldPoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.2f));
			sapunTransform.position = worldPoint;
			Quaternion ugao;
			if(sapunTransform.localPosition.x < 0.02f) {
				ugao = Quaternion.Euler(60,200f,215f);
			}
			else {
				ugao = Quaternion.Euler(90,45,0);
			}
			// Eases 10% toward the target rotation each frame instead of snapping.
			sapunTransform.rotation = Quaternion.Lerp(sapunTransform.rotation, ugao, 0.1f);

			if(sapunTransform.localPosition.x>0.008f && sapunTransform.localPosition.x < 0.04f && sapunTransform.localPosition.y > -0.02f && sapunTransform.localPosition.y < 0.02f) {
				brojacPena ++;
				// Foam spawns every 10th frame of rubbing inside the body area and bubbles every
				// 30th, up to 100 pieces.
				if(brojacPena%10==0 && drzacPene.childCount < 100) {
					GameObject pena = Instantiate(penaPrefab[Random.Range(0,4)], new Vector3(sapunTransform.position.x, sapunTransform.position.y, 0), ugao) as GameObject;
					pena.transform.parent = drzacPene;
					// Foam is placed 0.02 in front of the holder on z so it draws over the body.
					pena.transform.position = new Vector3(pena.transform.position.x, pena.transform.position.y,drzacPene.transform.position.z - 0.02f);
					float scale = Random.Range(5f,8f);
					pena.transform.GetChild(0).localScale = new Vector3(scale, scale, scale);
					if(brojacPena%30 == 0) {
						GameObject mehurici = Instantiate(mehuriciParticlePrefab);
						mehurici.transform.position = new Vector3(worldPoint.x, worldPoint.y, 0.2f);
					}
					if(!GameObject.Find("30TrljasSapunom").GetComponent<AudioSource>().isPlaying) {
						zvuk.PustiZvuk(30);
					}
				}
			}
			else {
				zvuk.ZaustaviLoop(30);
			}
		}
		if(Input.GetMouseButtonUp(0)) {												//mouse up
			string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKamera2 = RaycastFunct3DCamera(Input.mousePosition);
			// Compares against the press-time hit, so releasing over the HUD after a 3D press
			// still ends a soap or door drag.
			if(rez2dKamera == string.Empty) {
				if(PoceoVrata) {
					PoceoVrata = false;
				}
				else if(PoceoSapun) { 														//Pusten sapun
					PoceoSapun = false;
					sapunTransform.localPosition = pocetnaPozSapun;
					sapunTransform.eulerAngles = pocetniUgaoSapun;
					// brojacPena counts rubbing frames, so any rubbing in the area marks the pet
					// soaped.
					if(brojacPena>0) {
						nasapunjan = true;
						kontrolaEnergija.Nasapunjan();
					}
					kontrolaAnimacija.PustiIdle ("zavrshio sapun");
					zvuk.ZaustaviLoop(30);
				}
				else if(rez3dKamera == rez3dKamera2) {										//klik na 3D objekat
					KlikNa3DObjekat(rez3dKamera2);
				}
			}
			else if(rez2dKamera == rez2dKamera2) {										//klik na 2D objekat
				KlikNa2DObjekat(rez2dKamera2);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	IEnumerator UpaliVodu()	{
		yield return new WaitForSeconds(4f);												//umivanje 4 sekunde
		kontrolaEnergija.KrecePranje ();													//izbrojavaj umivanje
		yield return new WaitForSeconds(2f);
		kontrolaAnimacija.PustiAnimacijuBre(0);
		yield return new WaitForSeconds(0.5f);
		// The water's particles wash the foam away; while any remains, the shower restarts for
		// another cycle of about 6.5 seconds.
		if(drzacPene.childCount>0) {														//ukoliko ima jos pene
			yield return new WaitForSeconds(0.01f);
			kontrolaAnimacija.TusiraSe();													//tusiraj se opet
			StartCoroutine("UpaliVodu");
		}
		else {																				//ako je pena nestala
			yield return new WaitForSeconds(0.5f);
			nasapunjan = false;
			blokirajKlik = false;
			kontrolaAnimacija.KadSeOkupao();
			kontrolaEnergija.Opran();														//opran
		}
	}

	/// <summary>
	/// A leg tapped while the pet pees lifts that leg; the pee loop resumes after it.
	/// </summary>
	void KlikNa3DObjekat(string imeObjekta) {
		if(piskiTrenutno && KontrolaAnimacijaAvatara.zabranaKlika) {
			if(imeObjekta == "LevaNogaColl") {
				kontrolaAnimacija.LevaNogaPiski();
			}
			else if(imeObjekta == "DesnaNogaColl") {
				kontrolaAnimacija.DesnaNogaPiski();
			}
		}
	}

	void KlikNa2DObjekat(string imeObjekta) {
		zvuk.PustiZvuk(0);
		if(imeObjekta == "DnevnaSobaDugme") {
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuDnevnu");
		}
		else if(imeObjekta == "KuhinjaSobaDugme") {
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKuhinju");
		}
		else if(imeObjekta == "SpavacaSobaDugme") {											//klik na spavacu sobu
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuSpavacu");
		}
		else if(imeObjekta == "DecorDugme") {
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDecorSobuKupatilo");
		}
		else if(imeObjekta == "DressUpDugme") {
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDressUpSobu");
		}
		else if(imeObjekta == "LevelDugme") {
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliLevelInfo");
		}
		else if(imeObjekta == "SettingsDugme") {
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
		}
		else if(imeObjekta == "CoinsHolderDugme") {
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
		}
		else if(imeObjekta == "SlikajSeDugme") {
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSlikanjeKameromSobu");
		}
		else if(imeObjekta == "ScreenshotDugme") {
			GameObject.Find("ScreenshotKontroler").SendMessage("Slikaj");
		}
		else if(imeObjekta == "PotionDugmeKupatilo") {
			// Drinks one potion when any are left; otherwise opens the potion fridge, which then
			// returns here.
			if(kolicinaNamirnicaPotions[3] > 0) {
				zvuk.PustiZvuk(17);
				kolicinaNamirnicaPotions[3]--;
				GameObject.Find("EnergyKontroler").SendMessage("PopioPotionMax");
				zvezdice.SetActive(true);
			}
			else {
				SpavacaSoba.FriziderIzSpavaceSobe = true;
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider", 6);
			}
			PodesiBrojPotiona();
		}
	}

	void PodesiBrojPotiona() {
		potionDugmeText.text = "" + kolicinaNamirnicaPotions[3];
	}

	/// <summary>
	/// Holds the button pressed on press so the release resets the same one.
	/// </summary>
	string pom = string.Empty;
	void AnimacijaDugmeta(string arg, int on) {
		if(on == 0) {
			pom = arg;
		}
		if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", on == 0);
		}
	}

	string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		// Only the first hit within 30 units counts, and its object name is used as the result.
		if(Physics.Raycast(ray, out hit,30)) {  										//ako je pogodak
			return hit.transform.name;
		}
		return  string.Empty;
	}
	
	string RaycastFunct3DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray, out hit,30)) {  										//ako je pogodak
			return hit.transform.name;
		}
		return string.Empty;
	}
}
