using UnityEngine;
using System.Collections;

/// <summary>
/// Living room: a finger held on the pet pets it, a quick tap on one of its parts plays that part's
/// reaction, a tap or swipe on the head slaps it, and the HUD leads to the other rooms and screens.
/// </summary>
public class DnevnaSoba : MonoBehaviour {

	public KontrolaAnimacijaAvatara kontrolaAnimacija;

	public EnergyKontroler kontrolaEnergija;

	public Transform SlonceModel;

	public Camera HudCamera;

	private string rez2dKamera;
	private string rez3dKamera;

	/// <summary>
	/// True while the finger stays on the pet; EnergyKontroler raises fun while it is set.
	/// </summary>
	public static bool mazisGa;

	private bool PoceoGlava;
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	private float Sirina;

	public GameObject AktivnoDugmeZaSobu;

	public ZvuciSve zvuk;

	/// <summary>
	/// Index 2 is the love potion this room's button drinks; the array is loaded and saved whole so
	/// the other counts survive the round trip.
	/// </summary>
	int[] kolicinaNamirnicaPotions = new int[4];

	public TextMesh potionDugmeText;
	public GameObject zvezdice;

	void Start () {
		Sirina = Screen.width;
	}

	void OnEnable(){
		UnityEngine.RenderSettings.ambientLight=Color.white;
		SlonceModel.position=PozicijeSlonceta.PozDnevnaSoba;
		AktivnoDugmeZaSobu.SetActive(true);
		kontrolaAnimacija.PustiIdle("DnevnaSoba");
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
		PodesiBrojPotiona();
	}

	void OnDisable(){
		if(GPlaySkripta.mozeDisable){
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
		}
		StopCoroutine("PocniMazenje");
		if(AktivnoDugmeZaSobu != null){
			AktivnoDugmeZaSobu.SetActive(false);
		}
	}

	/// <summary>
	/// Level-up screens open while the finger may still be on the pet; the release never reaches
	/// this room, so the petting is ended here.
	/// </summary>
	public void PrekiniMazenjeZbogLevelUp()
	{
		if(mazisGa){
			ZavrsiStomakGolicanje();
		}
	}

	void PoceoStomakGolicanje(){
		mazisGa=true;
		kontrolaAnimacija.PoceoGolicanje();
	}
	
	void ZavrsiStomakGolicanje(){
		mazisGa=false;
		kontrolaAnimacija.ZavrshioGolicanje();
	}

	/// <summary>
	/// A finger still held on the pet after 0.3 s, not swiped away, starts petting; a release before
	/// that stops this and counts as a tap.
	/// </summary>
	IEnumerator PocniMazenje(){
		yield return new WaitForSeconds(0.3f);
		PozicijaMisKrajnja = Input.mousePosition;
		if(!IspitivanjeSvajpa()){
			PoceoGlava = false;
			PoceoStomakGolicanje();
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}else if(!KontrolaDijaloga.upaljenDijalog){
				Debug.Log("ugasi igricu iz Dnevne Sobe");
				kontrolaEnergija.ZapamtiNaIzlazuIzIgre(2);
			}
		}

		// A press records what each camera hit; the release compares against those stored names,
		// so a click only counts when press and release land on the same object.
		if (Input.GetMouseButtonDown (0)) {
			kontrolaAnimacija.UgasiSlushanje();
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera=RaycastFunct3DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
			if(rez2dKamera=="" && KontrolaAnimacijaAvatara.zabranaKlika){
				if((rez3dKamera=="StomakColl")||(rez3dKamera=="GlavaColl")||(rez3dKamera=="NosColl")){
					StartCoroutine("PocniMazenje");
				}
				PoceoGlava = rez3dKamera=="GlavaColl";
			}
		} else if (Input.GetMouseButtonUp (0)) {
			PozicijaMisKrajnja = Input.mousePosition;
			string rez2d=RaycastFunct2DCamera(Input.mousePosition);
			string rez3d=RaycastFunct3DCamera(Input.mousePosition);
			StopCoroutine("PocniMazenje");
			if(rez2dKamera==""){
				// Petting started on the press always ends on release, wherever the pointer is
				// now.
				if(mazisGa){
					ZavrsiStomakGolicanje();
				}else if(PoceoGlava){
					Glava();
				}else if(rez3dKamera==rez3d){
					KlikNa3DObjekat(rez3d);
				}
			}else if(rez2dKamera==rez2d){
				KlikNa2DObjekat(rez2d);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
			PoceoGlava = false;
		}
	}

	/// <summary>
	/// A release counts as a swipe when it moved more than a fifth of the screen width on either
	/// axis.
	/// </summary>
	bool IspitivanjeSvajpa(){
		return Mathf.Abs(PozicijaMisPocetna.x - PozicijaMisKrajnja.x) > Sirina / 5f || Mathf.Abs(PozicijaMisPocetna.y - PozicijaMisKrajnja.y) > Sirina / 5f;
	}

	/// <summary>
	/// A tap on the head slaps it straight, a swipe left or right slaps it that way; a purely
	/// vertical swipe does nothing.
	/// </summary>
	void Glava(){
		if(!IspitivanjeSvajpa()){
			kontrolaAnimacija.SamarPravo();
		}else if((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) > Sirina / 5f){
			kontrolaAnimacija.SamarLevo();
		}else if((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) < -Sirina / 5f){
			kontrolaAnimacija.SamarDesno();
		}
	}
	
	/// <summary>
	/// Taps on the pet count only while its animation may be cut short (zabranaKlika).
	/// </summary>
	void KlikNa3DObjekat(string imeObjekta){
		if(!KontrolaAnimacijaAvatara.zabranaKlika){
			return;
		}
		if(imeObjekta=="NosColl"){
			kontrolaAnimacija.KlikNaNos();
		}else if(imeObjekta=="UvoColl"){
			kontrolaAnimacija.KlikNaUvo();
		}else if(imeObjekta=="StomakColl"){
			kontrolaAnimacija.KlikNaStomak();
		}else if(imeObjekta=="LevaNogaColl"){
			kontrolaAnimacija.KlikNaLevuNogu();
		}else if(imeObjekta=="DesnaNogaColl"){
			kontrolaAnimacija.KlikNaDesnuNogu();
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta){
		zvuk.PustiZvuk (0);
		if(imeObjekta=="KuhinjaSobaDugme"){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKuhinju");
		}else if(imeObjekta=="KupatiloSobaDugme"){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKupatilo");
		}else if(imeObjekta=="SpavacaSobaDugme"){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuSpavacu");
		}else if(imeObjekta=="PacovDugme"){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSviranjeKlaviraSobu");
		}else if(imeObjekta=="SaksofonDugme"){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSlushanjeMuzikeSobu");
		}else if(imeObjekta=="MiniGamesDugme"){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliMiniGames");
		}else if(imeObjekta=="DecorDugme"){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDecorSobuDnevnu");
		}else if(imeObjekta=="DressUpDugme"){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDressUpSobu");
		}else if(imeObjekta=="LevelDugme"){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliLevelInfo");
		}else if(imeObjekta=="SettingsDugme"){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
		}else if(imeObjekta=="CoinsHolderDugme"){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
		}else if(imeObjekta=="SlikajSeDugme"){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSlikanjeKameromSobu");
		}else if(imeObjekta=="ScreenshotDugme"){
			GameObject.Find("ScreenshotKontroler").SendMessage("Slikaj");
		}else if(imeObjekta=="PotionDugmeDnevna"){
			// Drinks one love potion when any are left; otherwise opens the potion fridge, which
			// then returns here.
			if(kolicinaNamirnicaPotions[2] > 0){
				zvuk.PustiZvuk(17);
				kolicinaNamirnicaPotions[2]--;
				GameObject.Find("EnergyKontroler").SendMessage("PopioPotionLove");
				zvezdice.SetActive(true);
			}else{
				SpavacaSoba.FriziderIzSpavaceSobe = true;
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider", 6);
			}
			PodesiBrojPotiona();
		}
	}

	void PodesiBrojPotiona(){
		potionDugmeText.text = "" + kolicinaNamirnicaPotions[2];
	}

	/// <summary>
	/// Holds the button pressed on press so the release resets the same one.
	/// </summary>
	string pom = string.Empty;
	void AnimacijaDugmeta(string arg, int on){
		if(on == 0){
			pom = arg;
		}
		if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", on == 0);
		}
	}
	
	/// <summary>
	/// Returns the hit transform's name, or "" when nothing is within 30 units; callers treat "" as
	/// no hit.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit ray_hit;
		Ray mouse_ray = HudCamera.ScreenPointToRay(tach+Vector3.forward* 4.71f);
		if (Physics.Raycast(mouse_ray, out ray_hit, 30)) {
			return (ray_hit.transform.name);
		}else{
			return "";
		}
	}

	private string RaycastFunct3DCamera(Vector3 tach){
		RaycastHit ray_hit;
		Ray mouse_ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(mouse_ray, out ray_hit, 30)) {
			return (ray_hit.transform.name);
		}else{
			return "";
		}
	}
}
