/*
 * Runs the bathroom tutorial room. On enable it places the sun model and starts a timed urinating
 * sequence, then lets the player drag soap over the body to spawn foam and tap the tub to wash it
 * off. Update casts each press from the HUD camera and the main camera, sets drag flags for the
 * door, soap or swipe, moves the dragged object every frame, and resolves the flags on release.
 * Shared flags order the steps: piskiTrenutno blocks input while urinating, nasapunjan enables the
 * tub, and blokirajKlik blocks input while washing. Each tutorial step is logged once, guarded by
 * a PlayerPrefs key.
 */
using UnityEngine;
using System.Collections;

public class KupatiloSobaTutorijal : MonoBehaviour {
	public KontrolaAnimacijaAvatara kontrolaAnimacija;
	public EnergyKontrolerTutorijal kontrolaEnergija;
	public Transform SlonceModel; 			//da rotira 			
	public Transform SlonceModelPoz;		//da menja poziciju u zavisnosti od kojeg dela ekrana je slonce
	public GameObject korito;
	public Transform VrataCela;				//putuju gore - dole

	private bool PoceoVrata;
	private bool piskiTrenutno;
	//za 2d
	public Camera HudCamera;
	private string rez2dKamera;				//rezultat za 2d
	private string rez3dKamera;				//rezultat za 3d
	private bool PoceoStomak;				//ako je poceo klik na stomak
	private bool PoceoSwipe;				//wako je poceo na bilo koji drugi deo tela
	private bool PoceoGlava;				//ako je poceo na glavu
	private Vector3 PozicijaMisPocetna; 	//pozicija misa tokom pritiska misa
	private Vector3 PozicijaMisKrajnja;		//pozicija misa nakon pustanja misa
	private float Sirina;
	private bool drziPristisnuto;			//drzi pristisnuto bilo gde
	public GameObject AktivnoDugmeZaSobu;
	private bool PoceoTush;
	private bool PoceoSapun;

	private bool nasapunjan;				//da je nasapunjan
	public Transform sapunTransform;
	public GameObject[] penaPrefab;
	public GameObject mehuriciParticlePrefab;

	private Vector3 pocetnaPozSapun;
	private Vector3 pocetniUgaoSapun;
	private int brojacPena;
	public Transform drzacPene;
	public Transform senka;

	public ZvuciSve zvuk;
	Komunikacija kom;

	public GameObject bubbleDaJeprljav;
	public GameObject rukaZaSapun;
	public GameObject rukaZaKorito;
	bool blokirajKlik;
	bool upaljenaRukaZaKorito;
	public GameObject lodaer;
	
	void OnEnable () {
		AktivnoDugmeZaSobu.SetActive(true);
		SlonceModelPoz.position = PozicijeSlonceta.PozKupatilo;
		korito.SetActive(true);
		RenderSettings.ambientLight = Color.white;
		// The flag is set just before it is tested, so every enable starts Pishanje and moves the
		// sun to its urinating position.
		EnergyKontroler.mozeDaPiski = true;
		if(EnergyKontroler.mozeDaPiski) {
			StartCoroutine("Pishanje");
			SlonceModelPoz.position = PozicijeSlonceta.PozKupatiloPiski;
		}
		brojacPena = 0;
		nasapunjan = false;
		// Found once, on the first entry, so the tutorial events below can be logged.
		if(kom == null && GameObject.Find("Komunikacija") != null) {
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		// The key persists in PlayerPrefs, so the step is logged only on the first entry ever, not
		// on every enable.
		if(!PlayerPrefs.HasKey("tutkorak5")) {							//tutorijal korak5 usao u kupatilo
			PlayerPrefs.SetString ("tutkorak5", "aa");
			if(kom != null) {
				kom.LogujFBDogadjaj("Tutorijal:Korak5UsaoUKupatilo");
			}
			if(kom != null) {
				kom.LogujFlurryDogadjaj("Tutorijal:Korak5UsaoUKupatilo");
			}
		}
	}

	IEnumerator Pishanje() {							// Piski, usaramio se
		// The door is pinned here, and Update skips its slide-back while piskiTrenutno is true, so
		// it stays put for the whole sequence.
		VrataCela.position = new Vector3(0.015f,VrataCela.position.y,0.353f);
		piskiTrenutno = true;
		SlonceModel.localEulerAngles = new Vector3(0,8.8f,0);
		Debug.Log ("piski");
		kontrolaAnimacija.ZaustaviCekanje(1);
		kontrolaAnimacija.Piski();
		kontrolaEnergija.Pishkio(100);					//smanjuj energiju tokom piskanja 
		// Control returns here after 8 seconds, and only then are the urinate flags cleared and
		// the dirty state set.
		yield return new WaitForSeconds(8);				//animacija traje 8 sekundi
		EnergyKontroler.mozeDaPiski = false;			//vise ne mozeda piski
		EnergyKontroler.pishkiMuSe = false;				//pishki mu se OFF
		kontrolaEnergija.PodesiDaJePrljav();   			//o tome da je prljav
		kontrolaAnimacija.IspiskioSe();
		piskiTrenutno = false;
		SlonceModelPoz.position = PozicijeSlonceta.PozKupatilo;
		SlonceModel.localEulerAngles = new Vector3(0,188.8f,0);
		
		// The dirty bubble and soap hint appear 1.5 seconds after the sun is restored.
		yield return new WaitForSeconds(1.5f);
		bubbleDaJeprljav.SetActive(true);
		rukaZaSapun.SetActive(true);
	}

	void OnDisable () {
		// Stopping by name works because both coroutines are started by their string names.
		StopCoroutine("Pishanje");
		StopCoroutine("UpaliVodu");
		piskiTrenutno = false;
		nasapunjan = false;
		blokirajKlik = false;
		if(drzacPene.childCount>0) {
			// Destroy is deferred to the end of the frame, so childCount and the indices stay
			// valid throughout this loop.
			for(int i=0; i<drzacPene.childCount; i++) {
				Destroy(drzacPene.GetChild(i).gameObject);
			}
		}
		AktivnoDugmeZaSobu.SetActive(false);
		korito.SetActive(false);
		SlonceModel.localEulerAngles = new Vector3(0,188.8f,0);
	}

	// Use this for initialization
	void Start () {
		pocetnaPozSapun = sapunTransform.localPosition;
		pocetniUgaoSapun = sapunTransform.eulerAngles;
		Sirina = Screen.width;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)) {
			if(Komunikacija.Chartboost) {
				// Escape only hides the ad when the Chartboost flag is set; otherwise it just
				// logs.
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else {
				Debug.Log ("ugasi igricu iz Kupatila");
			}
		}

		if(Input.GetMouseButtonDown(0)) {												//mouse down
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			// 3D hits count only when the HUD ray hits nothing, so HUD buttons take priority over
			// scene objects.
			if(rez2dKamera == string.Empty) {
				if(rez3dKamera == "SapunCeo") {
					if(!piskiTrenutno) { 												//kad se dodirne sapun
						if(!blokirajKlik) {
							StopCoroutine("UpaliVodu");
							PoceoSapun = true;
							brojacPena = 0;
							kontrolaAnimacija.PustiSapun();
							rukaZaSapun.SetActive(false);
							bubbleDaJeprljav.SetActive(false);
							StartCoroutine("DostaJeSapunjanje");
						}
					}
				}
				// A door drag starts only when the avatar is not urinating, not soaped, and the
				// static zabranaKlika flag is true.
				if(rez3dKamera == "Vrata") {												//klik na vrata
					if(!piskiTrenutno) {
						if(!nasapunjan) {
							if(KontrolaAnimacijaAvatara.zabranaKlika) {
								PoceoVrata = true;
							}
						}
					}
				}
				if(rez3dKamera == "Korito") {												//klik na korito
					if(!piskiTrenutno) {  
						if(!blokirajKlik) {
							rukaZaKorito.SetActive(false);
							if(nasapunjan) {
								blokirajKlik = true;
								kontrolaAnimacija.TusiraSe();									//slusa
								StartCoroutine("UpaliVodu");
							}
						}
					}
				}
				// An empty main-camera hit marks a swipe.
				if(rez3dKamera == string.Empty) {											//klik na nista - swipe
					PoceoSwipe = true;
				}
			}
		}
		if(PoceoVrata) {
			// While dragged, the door follows the mouse x at a fixed depth, clamped between the
			// two door limits. When released it slides back toward x -0.06249 at 0.005 per frame,
			// e.g. from 0.0155 that takes about 16 frames.
			Vector3 worldPoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.404241f));

			float translationH = worldPoint.x;
			translationH = Mathf.Clamp(translationH, -0.02629696f, 0.01552155f); 				//x od vrata
			VrataCela.position = new Vector3(translationH, VrataCela.position.y, 0.353f);
		}
		else {
			if(!piskiTrenutno) {
				VrataCela.position = Vector3.MoveTowards(VrataCela.position, new Vector3(-0.06249f,VrataCela.position.y,VrataCela.position.z), 0.005f);
			}
		}

		if(PoceoSapun) {
			Vector3 worldPoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.2f));
			
			sapunTransform.position = worldPoint;
			Quaternion ugao;
			if(sapunTransform.localPosition.x>0.03f && sapunTransform.localPosition.x < 0.004f) {
				ugao = Quaternion.Euler(75.45227f,233.8415f,215.4337f);
			}
			else {
				if(sapunTransform.localPosition.x<0.02f) {
					ugao = Quaternion.Euler(60,200f,215f);
				}
				else {
					ugao = Quaternion.Euler(90,45,0);
				}
			}
			// The rotation eases 10% of the way toward the chosen angle each frame instead of
			// snapping.
			sapunTransform.rotation = Quaternion.Lerp(sapunTransform.rotation, ugao, 0.1f);

			// Foam counts only while the soap's local position is inside the box x 0.008 to 0.04
			// and y -0.02 to 0.02. Leaving the box stops the rubbing loop sound.
			if(sapunTransform.localPosition.x>0.008f && sapunTransform.localPosition.x < 0.04f) {
				if(sapunTransform.localPosition.y > -0.02f && sapunTransform.localPosition.y < 0.02f) {
					brojacPena ++;
					// Every 10th frame in the box spawns one foam piece, up to 100 under
					// drzacPene, and every 30th also spawns bubbles. For example, 30 frames give 3
					// foam pieces and 1 bubble burst.
					if(brojacPena%10==0) {		//za svak desetu iteraciju updejta
						if(drzacPene.childCount < 100) {
							nasapunjan = true;
							GameObject pena;
							// The integer Random.Range excludes its upper bound, so indices 0 to 3
							// are used and penaPrefab needs at least four entries.
							int kojaPena = Random.Range(0,4);
							pena = Instantiate(penaPrefab[kojaPena], new Vector3(sapunTransform.position.x, sapunTransform.position.y, 0), ugao) as GameObject;
							pena.transform.parent = drzacPene;
							// Foam is placed 0.02 in front of the holder on z.
							pena.transform.position = new Vector3(pena.transform.position.x, pena.transform.position.y,drzacPene.transform.position.z - 0.02f);
							float scale = Random.Range(5f,8f);
							pena.transform.GetChild(0).localScale = new Vector3(scale, scale, scale);
							if(brojacPena%30 == 0) {
								GameObject mehurici = Instantiate(mehuriciParticlePrefab) as GameObject;
								mehurici.transform.position = new Vector3(worldPoint.x, worldPoint.y, 0.2f);
							}
							// Sound 30 is restarted only when its AudioSource has stopped, so it
							// is not stacked every spawn.
							if(!GameObject.Find("30TrljasSapunom").GetComponent<AudioSource>().isPlaying) {
								zvuk.PustiZvuk(30);
							}
						}
					}
				}
				else {
					zvuk.ZaustaviLoop(30);
				}
			}
			else {
				zvuk.ZaustaviLoop(30);
			}
		}
		if(Input.GetMouseButtonUp(0)) {												//mouse up
			PozicijaMisKrajnja = Input.mousePosition;
			string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKamera2 = RaycastFunct3DCamera(Input.mousePosition);
			drziPristisnuto = false;
			// The HUD result stored at press time decides the branch, so the outcome depends on
			// where the press began.
			if(rez2dKamera == string.Empty) {
				if(PoceoVrata) {
					PoceoVrata = false;
				}
				else if(PoceoSapun) { 															//Pusten sapun
					PoceoSapun = false;
					
					sapunTransform.localPosition = pocetnaPozSapun;
					sapunTransform.eulerAngles = pocetniUgaoSapun;
					// Any frame inside the box counts as soaped, even if fewer than 10 passed and
					// no foam spawned.
					if(brojacPena>0) {
						nasapunjan = true;
						kontrolaEnergija.Nasapunjan();
					}
					kontrolaAnimacija.PustiIdle ("zavrshio sapun");
					zvuk.ZaustaviLoop(30);
					rukaZaSapun.SetActive(false);
					// upaljenaRukaZaKorito records whether the tub hint ended up active, so a hint
					// already shown is not switched on again here.
					if(!upaljenaRukaZaKorito) {
						rukaZaKorito.SetActive(true);
					}

					if(rukaZaKorito.activeInHierarchy) {
						upaljenaRukaZaKorito = true;
					}
					else {
						upaljenaRukaZaKorito = false;
					}
				}
				else if(rez3dKamera == rez3dKamera2) {										//klik na 3D objekat
					KlikNa3DObjekat(rez3dKamera2);
				}
			}
			else if(rez2dKamera == rez2dKamera2) {										//klik na 2D objekat
				KlikNa2DObjekat(rez2dKamera2);				
			}
		}
	}

	IEnumerator DostaJeSapunjanje() {
		// Three seconds after the soap is grabbed, the tub hint is shown if any foam exists.
		yield return new WaitForSeconds(3f);
		if(drzacPene.childCount>0) {
			if(!upaljenaRukaZaKorito) {
				rukaZaKorito.SetActive(true);
			}
			if(rukaZaKorito.activeInHierarchy) {
				upaljenaRukaZaKorito = true;
			}
			else {
				upaljenaRukaZaKorito = false;
			}
		}
	}

	IEnumerator UpaliVodu()	{
		// Each round takes about 6.5 seconds: 4 until washing starts, 2 until the animation, and
		// 0.5 until the foam check.
		yield return new WaitForSeconds(4f);												//umivanje 4 sekunde
		kontrolaEnergija.KrecePranje ();													//izbrojavaj umivanje
		yield return new WaitForSeconds(2f);
		kontrolaAnimacija.PustiAnimacijuBre(0);
		yield return new WaitForSeconds(0.5f);
		// While foam children remain, the shower animation and this coroutine start again. Only an
		// empty holder clears the soaped and blocked flags and finishes the bath.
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
			// As with step 5, this key makes the step 6 log happen only once.
			if(!PlayerPrefs.HasKey("tutkorak6")) {											// tutorijal korak6 okupao sebe
				PlayerPrefs.SetString("tutkorak6","aa");
				if(kom != null) {
					kom.LogujFBDogadjaj("Tutorijal:Korak6OkupaoSe");
				}
				if(kom != null) {
					kom.LogujFlurryDogadjaj("Tutorijal:Korak6OkupaoSe");
				}
			}
		}
	}

	void KlikNa3DObjekat(string imeObjekta) {
	}

	void KlikNa2DObjekat(string imeObjekta) {
		// Sound 0 plays for every HUD tap, including names that match neither branch.
		zvuk.PustiZvuk(0);
		if(imeObjekta == "SpavacaSobaDugme") {												//klik na spavacu sobu
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuSpavacu");
		}
		else if(imeObjekta == "SkipTut") {
			// Skipping the tutorial stores its keys and activates the loader object.
			PlayerPrefs.SetString ("PrikazaoReward", "sadsa");
			PlayerPrefs.SetString("tutorijalSlonce", "sss");
			lodaer.SetActive(true);
		}
	}

	string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		// Returns the name of the first object hit within 30 units, or an empty string, which
		// callers treat as a miss.
		if(Physics.Raycast(ray, out hit,30)) {  										//ako je pogodak
			return hit.transform.name;
		}
		return  string.Empty;
	}
	
	string RaycastFunct3DCamera(Vector3 tach) {											//da se koristi za editor
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray, out hit,30)) {  										//ako je pogodak
			return hit.transform.name;
		}
		return string.Empty;
	}

	void NeMozeDaSeIgra() {

	}
}
