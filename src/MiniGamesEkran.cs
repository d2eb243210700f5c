/*
 * Mini-game menu: a vertically scrollable list of buttons, driven by mouse or touch through
 * HudCamera. A press records the raycast hit, the slider position and the pointer position.
 * Dragging moves the slider within its limits, and a quick release on the same object counts as a
 * click, routed by object name. A click starts an internal mini-game, either by loading a scene or
 * by switching rooms through KontrolaProtokaKrozEkrane, or it hands higher numbers to the Android
 * activity. Escape closes an ad, returns to the coins shop or goes to the previous room.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class MiniGamesEkran : MonoBehaviour {

	public Transform sliderHolder;
    private Vector3 pocetnaSlider;
	/// <summary>
	/// Lower scroll limit. Nothing here assigns it, so it keeps 0, and the slider's local y stays
	/// between 0 and 5.
	/// </summary>
	private float granicaDole;
	private float granicaGore=5f;
	private Vector3 pocetnaMis;
	private float vremeKlika;
	public Camera HudCamera;

	/// <summary>
	/// Name of the object hit on press; it is compared with the hit on release to decide whether
	/// the gesture was a click.
	/// </summary>
	private string rez2dKamera;

	/// <summary>
	/// Name of the button whose pressed animation was switched on, kept so the release switches off
	/// that same button.
	/// </summary>
	private string pom=string.Empty;


	Komunikacija kom;
	public ZvuciSve kojiZvuk;
	void Start () {


		// The key makes the Google Play sign-in request run only on a start where the key is
		// absent; it is set first, so later starts skip the request.
		if (!PlayerPrefs.HasKey ("LogujSeJednom")) {
			PlayerPrefs.SetString("LogujSeJednom","sss");
			if(GameObject.Find("GooglePlay")!=null)
			GameObject.Find("GooglePlay").SendMessage("LogujSe",false);


		}

	}
	void OnEnable(){
		if(GameObject.Find("MiniGamesBubble")!=null)
			GameObject.Find("MiniGamesBubble").SetActive(false);
		if(GameObject.Find("KasetifonBubble")!=null)
			GameObject.Find("KasetifonBubble").SetActive(false);

		if(GameObject.Find("Komunikacija") !=null)
			kom=GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			// Escape order: an open Chartboost ad is closed first. Otherwise a flagged coins shop
			// is reopened and its flag cleared. Otherwise the previous room opens, unless either
			// named dialog object exists.
			if(Komunikacija.Chartboost){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else{
				if(ShopZaCoinsEkran.upaljenShopEkran){
					ShopZaCoinsEkran.upaljenShopEkran=false;
					GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
				}
				else{
					if(GameObject.Find("11GamesRewardDialog")==null && GameObject.Find("2ToTiredDialog")==null)
						GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
				}
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			
			// Press captures the starting slider position and the pointer position in world space,
			// so dragging moves relative to them instead of jumping.
			pocetnaSlider=sliderHolder.localPosition;

			pocetnaMis =HudCamera.ScreenToWorldPoint(Input.mousePosition);

			vremeKlika=Time.time;

			AnimacijaDugmeta(rez2dKamera,0);
			
		
			
		} else if(Input.GetMouseButton (0)) {


		
			// The offset is the pointer's world y minus its y at press. A start of 2 plus a drag
			// of 4 gives 6, which the clamp limits to 5.
			float yDiffrenca=HudCamera.ScreenToWorldPoint(Input.mousePosition).y-pocetnaMis.y;

			float voziClinasa=Mathf.Clamp (pocetnaSlider.y+yDiffrenca,granicaDole,granicaGore);
		
			sliderHolder.localPosition=new Vector3(sliderHolder.localPosition.x,
			                                       voziClinasa,
			                                       sliderHolder.localPosition.z);
			

		}
		
		else if (Input.GetMouseButtonUp (0)) {


		

			string pomRaycast=	RaycastFunct2DCamera(Input.mousePosition);

		
			
			// Counts as a click only if release hits the same object as the press and within 0.14
			// s; longer presses are treated as scrolling. A press and release on nothing is no click.
			if(rez2dKamera==pomRaycast && pomRaycast!=string.Empty){
				if(Time.time-vremeKlika <0.14f ){
				
					KlikNa2DObjekat(pomRaycast);
				}
			}
			





		



	// Runs on every release, click or not, so the pressed look also clears after a scroll.
	AnimacijaDugmeta(rez2dKamera,1);
		}
	}


	

	/// <summary>
	/// Any name containing "Igra" starts a game, and any name containing "CoinsHolderDugme" opens
	/// the coins shop. "xMiniDugme" acts like the Escape branch, without the ad and dialog checks.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta){
		
		kojiZvuk.PustiZvuk (0);
		if(imeObjekta.Contains("Igra")){
			UpaliIgru(imeObjekta);
		}
		else if(imeObjekta.Contains("CoinsHolderDugme")){
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliShopZaCoins");

		}
		
		else if(imeObjekta=="xMiniDugme"){
			if(ShopZaCoinsEkran.upaljenShopEkran){
				ShopZaCoinsEkran.upaljenShopEkran=false;
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
			}
			else{
				GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliPrethodnuSobu");
			}
			
		}
		
	}

	void UpaliIgru(string igra){







		// Expects names like "Igra7": the text after the first four characters becomes 7, and any
		// non-numeric text there makes int.Parse throw.
		int rednibroj=int.Parse(igra.Substring(4));
		Debug.Log ("redni broj igre: " + rednibroj);

		// Numbers below 12 are games inside this app; 12 and up are passed as text to the Android
		// activity.
		if (rednibroj <12) {
			Resources.UnloadUnusedAssets ();
			// ukidaj notifikacije kada kidas u igricu
			Komunikacija.moguNotifikacije = false;

			// When the energy controller reports tiredness, the tired dialog opens with
			// zaMiniGames set, and no game starts.
			if (!EnergyKontroler.umoranJe) {




				Debug.Log ("upali mini igricu "+rednibroj);
				// Each branch follows the same pattern: request ads by key, log the same event to
				// both analytics services, set izIgrica, then switch. Number 11 only switches
				// rooms in this scene and leaves poceoMiniIgricu unset; the other branches set it
				// and load a scene. A number below 12 with no branch, such as 5 or 8, only
				// triggers the asset unload and the notification flag.
				if (rednibroj == 11) {


					if (GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("UcitajReklameMiniIgriceizUnity","pkm");

					if (kom != null)
						kom.LogujFBDogadjaj ("MiniIgrice:UlazPKM");						

					if (kom != null)
						kom.LogujFlurryDogadjaj ("MiniIgrice:UlazPKM");						

	
					
					KontrolaProtokaKrozEkrane.izIgrica=true;	
					GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliPKMSobu");
				} else if (rednibroj == 2) {


					if (GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("UcitajReklameMiniIgriceizUnity","smash");

					if (kom != null)
						kom.LogujFBDogadjaj ("MiniIgrice:UlazJellySmash");						

					if (kom != null)
						kom.LogujFlurryDogadjaj ("MiniIgrice:UlazJellySmash");						


					KontrolaProtokaKrozEkrane.izIgrica=true;
					
					EnergyKontroler.poceoMiniIgricu=true;
					Application.LoadLevel ("2smash");
				} else if (rednibroj == 7) {




					if (GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("UcitajReklameMiniIgriceizUnity","flappy");

					if (kom != null)
						kom.LogujFBDogadjaj ("MiniIgrice:UlazFlapyElly");						

					if (kom != null)
						kom.LogujFlurryDogadjaj ("MiniIgrice:UlazFlapyElly");						


					KontrolaProtokaKrozEkrane.izIgrica=true;					
					EnergyKontroler.poceoMiniIgricu=true;
					// The achievement counter is bumped only for numbers 7, 10, 4, 6 and 9, and
					// only if the counter object exists.
					if(GameObject.Find("brojacAchivement")!=null)
						GameObject.Find("brojacAchivement").SendMessage("PovecajFlappy");
					Application.LoadLevel ("4flappy");
				} else if (rednibroj == 10) {


					if (GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("UcitajReklameMiniIgriceizUnity","fooddrop");

					if (kom != null)
						kom.LogujFBDogadjaj ("MiniIgrice:UlazFoodDrop");						

					if (kom != null)
						kom.LogujFlurryDogadjaj ("MiniIgrice:UlazFoodDrop");						


					KontrolaProtokaKrozEkrane.izIgrica=true;
					
					EnergyKontroler.poceoMiniIgricu=true;
					if(GameObject.Find("brojacAchivement")!=null)
						GameObject.Find("brojacAchivement").SendMessage("PovecajFood");
					Application.LoadLevel ("5foodDrop");
				} else if (rednibroj == 4) {

 
					if (GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("UcitajReklameMiniIgriceizUnity","jump");

					if (kom != null)
						kom.LogujFBDogadjaj ("MiniIgrice:UlazJumpingElly");						

					if (kom != null)
						kom.LogujFlurryDogadjaj ("MiniIgrice:UlazJumpingElly");						


					KontrolaProtokaKrozEkrane.izIgrica=true;					
					EnergyKontroler.poceoMiniIgricu=true;
					if(GameObject.Find("brojacAchivement")!=null)
						GameObject.Find("brojacAchivement").SendMessage("PovecajJump");
					Application.LoadLevel ("6jump");
				} else if (rednibroj == 6) {

					if (GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("UcitajReklameMiniIgriceizUnity","spikes");

					if (kom != null)
						kom.LogujFBDogadjaj ("MiniIgrice:UlazEllyVSSpikes");						

					if (kom != null)
						kom.LogujFlurryDogadjaj ("MiniIgrice:UlazEllyVSSpikes");						


					KontrolaProtokaKrozEkrane.izIgrica=true;					
					EnergyKontroler.poceoMiniIgricu=true;
					if(GameObject.Find("brojacAchivement")!=null)
						GameObject.Find("brojacAchivement").SendMessage("PovecajSpikes");
					Application.LoadLevel ("7spikes");
				} else if (rednibroj == 9) {


					if (GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("UcitajReklameMiniIgriceizUnity","ellyvspin");

					if (kom != null)
						kom.LogujFBDogadjaj ("MiniIgrice:UlazEllyVSPionokio");						

					if (kom != null)
						kom.LogujFlurryDogadjaj ("MiniIgrice:UlazEllyVSPionokio");						

	
					KontrolaProtokaKrozEkrane.izIgrica=true;					
					EnergyKontroler.poceoMiniIgricu=true;
					if(GameObject.Find("brojacAchivement")!=null)
						GameObject.Find("brojacAchivement").SendMessage("PovecajWatchOut");
					Application.LoadLevel ("8watchOut");
				} else if (rednibroj == 3) {

					if (GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("UcitajReklameMiniIgriceizUnity","eggs");

					if (kom != null)
						kom.LogujFBDogadjaj ("MiniIgrice:UlazCollectEggs");						

					if (kom != null)
						kom.LogujFlurryDogadjaj ("MiniIgrice:UlazCollectEggs");						


					KontrolaProtokaKrozEkrane.izIgrica=true;					
					EnergyKontroler.poceoMiniIgricu=true;
					// Clears the saved "tutzaeggs" key each time this game is entered.
					PlayerPrefs.DeleteKey("tutzaeggs");
					Application.LoadLevel ("9Wolf");
				} else if (rednibroj == 1) {

					if (GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("UcitajReklameMiniIgriceizUnity","iksoks");
					if (kom != null)
						kom.LogujFBDogadjaj ("MiniIgrice:UlazIksOks");						

					if (kom != null)
						kom.LogujFlurryDogadjaj ("MiniIgrice:UlazIksOks");						


					KontrolaProtokaKrozEkrane.izIgrica=true;					
					EnergyKontroler.poceoMiniIgricu=true;
					Application.LoadLevel ("11IksOks");
				}

			} else {

				ToTiredDijalog.zaMiniGames=true;		
				GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliToTiredDijalog");


			}
		} else {

			Debug.Log ("upali externu igricu "+rednibroj);
			OtvoriExternuIgru(rednibroj.ToString());
		}

	}

	
	void OtvoriExternuIgru(string ind){
		// Calls OtvoriIgricu on the current Unity Android activity with the game number as text,
		// for example "15". The using blocks dispose both Java references afterwards.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){	
				jo.Call("OtvoriIgricu",ind);
				
			}
		}
	}


	/// <summary>
	/// An on value of 0 means press: it stores arg and sets the Animator bool "dugmePritisnuto" to
	/// true. Any other value clears that bool on the stored object, not on arg.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on){
		if(on==0){
			pom=arg;
			if(GameObject.Find(pom)!=null 	&&	GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			
		
		}else{
			if(GameObject.Find(pom)!=null	&&	GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}

	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		// Casts through 3D physics up to 30 units, so only objects with 3D colliders register. The
		// result is the hit object's name, or an empty string on a miss.
		Ray ray = HudCamera.ScreenPointToRay (tach+Vector3.forward*4.71f);
		
		
		if (Physics.Raycast (ray, out hit, 30)) {
			
			return hit.transform.name;
		}
		else
			return string.Empty;
	}
}
