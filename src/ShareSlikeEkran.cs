using UnityEngine;
using System.IO;

public class ShareSlikeEkran : MonoBehaviour {

	public Camera HudCamera;

	private string rez2dKamera;
	// Brojke
	private int brojka;

	// Za zamenu materijala
	public Material matGlavni;
	public Material matGlavni2;
	// Referenca na animator koji pokrece animacije slike
	public Animator anim1Slika;
	public Animator anim2Slika;
	// Prosta Slika
	public GameObject slika;
	public GameObject slika2;
	// Indeks trenutno prikazane slike
	private int trenutnoPrikazan;
	private bool prikazanPrimarni = true;
	public GameObject StrelicaLevo;
	public GameObject StrelicaDesno;
	public GameObject EkranSaSlikama;
	// Za Screen Shoot
	// Tekstura
	public Texture2D predefinisanaTekstura;
	public Texture2D predefinisanaTeksturaUnity;
	// Putanja Share slike
	string putanjaZaSerovanje = string.Empty;
	// Zvuk PLugin
	public ZvuciSve kojiZvuk;
	private string pom = string.Empty;


	void OnEnable(){
		// Default uvek kad se uzme da je prikazan primarni
		prikazanPrimarni = true;
		// Uzima sledeci broj koji bi ponika slika koja se snima da bude
		brojka = PlayerPrefs.GetInt("brojka");
		// Prvu pocetnu koja se podesava i pokazuje je prethodna slika pa treba da se pusti prva slika
		trenutnoPrikazan = brojka;

		// provera da li ne pocinje broj od nekog praznog
		int nadjenBroj = brojka;
		string putanjaVracena = string.Empty;
		int brojSlike = brojka - 1;
		bool nasao = false;
		// brojka is the photo just taken, which the primary quad already shows; the search from
		// brojka-1 downward finds the one before it. With no other photo both arrows stay hidden.
		while(nasao == false && brojSlike > -1){
			string putanjaPom = Application.persistentDataPath + "/MyTalkingElephant/Photo0" + brojSlike.ToString () + ".png";
			if(File.Exists(putanjaPom)){
				nasao = true;
				nadjenBroj = brojSlike;
				putanjaVracena = putanjaPom;
			}
			brojSlike--;
		}
		if (nasao == true) {
			// Loaded onto the hidden secondary quad, since the primary one is on screen.
			PromeniMaterijal (putanjaVracena,false);
			StrelicaLevo.SetActive (true);
			StrelicaDesno.SetActive (true);
		} else {
			StrelicaLevo.SetActive (false);
			StrelicaDesno.SetActive (false);
		}
	}

	private void ProveriKolikoSlikaIma(){
		int brojka = PlayerPrefs.GetInt("brojka");
		int koliko = 0;
		for (int i = brojka; i > -1; i--) {
			string putanjaPom = Application.persistentDataPath + "/MyTalkingElephant/Photo0" + i.ToString () + ".png";
			if(File.Exists(putanjaPom)){
				koliko++;
			}
		}
		if (koliko < 2) {
			StrelicaLevo.SetActive (false);
			StrelicaDesno.SetActive (false);
		}

		// Ako ne postoji nijedna slika idemo nazad
		if(koliko == 0){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
		}
	}


	// PROMENA MATERIJALA
	private void PromeniMaterijal(string putanjaNew, bool primarni){

		// Primenjuje texturu na prednji objekat
		Texture2D texture2DNew = null;
		byte[] fileDataNew = File.ReadAllBytes(putanjaNew);
		texture2DNew = new Texture2D(2,2,TextureFormat.RGB24, false); 
		texture2DNew.LoadImage(fileDataNew); //..this will auto-resize the texture dimensions.

		// Skaliraj primarni objekat da se poklopi sa teksturom
		float tsirinaNew = texture2DNew.width;
		float tvisinaNew = texture2DNew.height;
		// Width over height, so the quad keeps a fixed height of 6 and stretches its width.
		// Example: a 1080x1920 photo gives about 3.375 wide.
		float odnosSirinaVisina = tsirinaNew / tvisinaNew;
		// Skaliranje posot prosecnog odnosa
		if (primarni == true) {
			slika.transform.localScale = new Vector3 (6 * odnosSirinaVisina, 6, 0.1f);
			Destroy (matGlavni.mainTexture);
			matGlavni.mainTexture = texture2DNew;
		} else {
			slika2.transform.localScale = new Vector3 (6 * odnosSirinaVisina, 6, 0.1f);
			Destroy (matGlavni2.mainTexture);
			matGlavni2.mainTexture = texture2DNew;
		}
	}

	private void PomeriLevo(){
		// U sred se prvi svakom uvek nudi dok se ne dodje do svoje
		int nadjenBroj = trenutnoPrikazan;
		string putanjaVracena = string.Empty;
		int brojSlike = trenutnoPrikazan - 1;
		bool nasao = false;
		// Walks down from the current index to the nearest existing file. Deleted photos leave
		// gaps in the numbering, so indices cannot simply be decremented.
		while(nasao == false && brojSlike > -1){
			string putanjaPom = Application.persistentDataPath + "/MyTalkingElephant/Photo0" + brojSlike.ToString () + ".png";
			if(File.Exists(putanjaPom)){
				nasao = true;
				nadjenBroj = brojSlike;
				putanjaVracena = putanjaPom;
			}
			brojSlike--;
		}
		if (nasao == true) {
			trenutnoPrikazan = nadjenBroj;
			// The incoming image goes onto whichever quad is not on screen now. prikazanPrimarni
			// flips only after a successful move, so the two animators stay paired with the right
			// quad.
			PromeniMaterijal (putanjaVracena,!prikazanPrimarni);
		} else {
			int nadjenBrojReci = brojka;
			string putanjaReci = string.Empty;
			int brojSlikeReci = brojka;
			bool nasaoReci = false;
			// Wrap-around: when nothing older exists, start again from the newest index. The
			// current photo is skipped so the view never "moves" onto itself.
			while(nasaoReci == false && brojSlikeReci > -1){
				string putanjaPom = Application.persistentDataPath + "/MyTalkingElephant/Photo0" + brojSlikeReci.ToString () + ".png";
				if(File.Exists(putanjaPom) && brojSlikeReci != trenutnoPrikazan){
					nasaoReci = true;
					nadjenBrojReci = brojSlikeReci;
					putanjaReci = putanjaPom;
				}
				brojSlikeReci--;
			}
			if(nasaoReci == true){
				nasao = true;
				trenutnoPrikazan = nadjenBrojReci;
				PromeniMaterijal (putanjaReci,!prikazanPrimarni);
			}else{
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
		}
		// The trigger fires only when a different photo was loaded. With no other photo the view
		// stays put and the arrows hide.
		if (nasao == true) {
			prikazanPrimarni = !prikazanPrimarni;
			anim1Slika.SetTrigger ("idiLevo");
			anim2Slika.SetTrigger ("idiLevo");	
		}
		// Re-checks the count after every move. A delete can leave fewer than two photos, and with
		// none at all the screen closes.
		ProveriKolikoSlikaIma ();
	}

	private void PomeriDesno(){
		// U sred se prvi svakom uvek nudi dok se ne dodje do svoje
		int nadjenBroj = trenutnoPrikazan;
		string putanjaVracena = string.Empty;
		int brojSlike = trenutnoPrikazan + 1;
		bool nasao = false;
		// brojka is the upper bound searched, because it is the newest photo's number.
		while(nasao == false && brojSlike < brojka + 1){
			string putanjaPom = Application.persistentDataPath + "/MyTalkingElephant/Photo0" + brojSlike.ToString () + ".png";
			if(File.Exists(putanjaPom)){
				nasao = true;
				nadjenBroj = brojSlike;
				putanjaVracena = putanjaPom;
			}
			brojSlike++;
		}
		if (nasao == true) {
			trenutnoPrikazan = nadjenBroj;
			PromeniMaterijal (putanjaVracena,!prikazanPrimarni);
		} else {
			int nadjenBrojReci = 0;
			string putanjaReci = string.Empty;
			int brojSlikeReci = 0;
			bool nasaoReci = false;
			// Wrap-around to the oldest photo, skipping the current one.
			while(nasaoReci == false && brojSlikeReci < brojka + 1){
				string putanjaPom = Application.persistentDataPath + "/MyTalkingElephant/Photo0" + brojSlikeReci.ToString () + ".png";
				if(File.Exists(putanjaPom) && brojSlikeReci != trenutnoPrikazan){
					nasaoReci = true;
					nadjenBrojReci = brojSlikeReci;
					putanjaReci = putanjaPom;
				}
				brojSlikeReci++;
			}
			if(nasaoReci == true){
				nasao = true;
				trenutnoPrikazan = nadjenBrojReci;
				PromeniMaterijal (putanjaReci,!prikazanPrimarni);
			}else{
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
		}
		if (nasao == true) {
			prikazanPrimarni = !prikazanPrimarni;
			anim1Slika.SetTrigger ("idiDesno");
			anim2Slika.SetTrigger ("idiDesno");	
		}
		ProveriKolikoSlikaIma ();

	}


	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Kod chart boosta
			if(Komunikacija.Chartboost)
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			else
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
		}

		// Raycasting
		if(Input.GetMouseButtonDown(0)){
			//Get point pushed in Screen Coordinates
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);

		}else if(Input.GetMouseButtonUp(0)){
			string rez2dKameraUp = RaycastFunct2DCamera (Input.mousePosition);
			// A click counts only when press and release hit the same named object, so dragging
			// off a button cancels it.
			if (rez2dKamera == rez2dKameraUp)
				KlikNa2DObjekat (rez2dKameraUp);
			// Releases the press animation on the object stored at mouse-down, even if the release
			// happened elsewhere.
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	#region KLIKOVI 2D
	void KlikNa2DObjekat(string imeObjekta){

		if (imeObjekta == "StrelicaLevoDugme") {
			kojiZvuk.PustiZvuk (0);
			PomeriLevo ();
		}else if (imeObjekta == "StrelicaDesnoDugme") {
			kojiZvuk.PustiZvuk (0);
			PomeriDesno ();
		}else if (imeObjekta == "xDugme") {
			kojiZvuk.PustiZvuk (0);
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliPrethodnuSobu");
		} else if (imeObjekta == "DeleteDugme") {
			kojiZvuk.PustiZvuk (0);
			File.Delete(Application.persistentDataPath + "/MyTalkingElephant/Photo0" + trenutnoPrikazan.ToString() + ".png");
			// After deleting, the display moves to the previous surviving photo. The deleted index
			// no longer exists on disk, so it is never found again.
			PomeriLevo ();
		} else if (imeObjekta == "InstagramDugme") {
			kojiZvuk.PustiZvuk (0);
				// Instagram gets the raw saved photo with no overlay.
				ShareSlikeInstagram ();
				if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").SendMessage("InstagramShareSlike",putanjaZaSerovanje);
				}
		} else if (imeObjekta == "TwitterDugme") {
			kojiZvuk.PustiZvuk (0);
			// Other services share the framed copy produced by CombineTextures.
			SkalirajPredefinisanu(Screen.width);
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").SendMessage("TwitterShareSlike",putanjaZaSerovanje);
			}
		} else if (imeObjekta == "FaceDugme") {
			kojiZvuk.PustiZvuk (0);
				SkalirajPredefinisanu(Screen.width);
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("FaceShareSlike",putanjaZaSerovanje);
				}
		}else if (imeObjekta == "DefaultDugme") {
			kojiZvuk.PustiZvuk (0);
			// Kod Screen Shoota
			SkalirajPredefinisanu(Screen.width);
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").SendMessage("DefaultShareSlike",putanjaZaSerovanje);
			}
		}

	}
	#endregion


	#region SCREEN_SHOOT
	// Skalira predefinisanu texturu da bude ravna Screen-u:
	void SkalirajPredefinisanu(int novaSirina){
		// Skaliranje predefinisanje texture
		float teksturaRatio = (float)predefinisanaTekstura.height / (float)predefinisanaTekstura.width;
		float novaVisina = teksturaRatio * novaSirina;
		// Skaliraj
		if(predefinisanaTekstura.width != novaSirina){
			Debug.Log("skalira predefinisanu");
			TextureScale.Bilinear(predefinisanaTekstura,novaSirina,(int)novaVisina);
		}
		ScrenShoot ();
	}

	void ScrenShoot(){
		// Primenjuje texturu na prednji objekat
		string putanja = Application.persistentDataPath + "/MyTalkingElephant/Photo0" + trenutnoPrikazan.ToString() + ".png";
		Texture2D texture2D = null;
		byte[] fileData = File.ReadAllBytes(putanja);
		texture2D = new Texture2D(Screen.width,Screen.height,TextureFormat.RGB24, false); 
		texture2D.LoadImage(fileData); //..this will auto-resize the texture dimensions.
		// Applikuj pixele
		texture2D.Apply();
		// Pozovi pomocnu metodu za spajanje teksutra
		CombineTextures (predefinisanaTekstura, texture2D);
		Destroy (texture2D);
	}


	void CombineTextures(Texture2D predefinisana, Texture2D screen){
		Debug.Log("CombineTextures");
		// Korekcija ako je screen shoot razlicite visine od predefinisane
		int korekcija = 0;
		// The output is always screen-sized, but its pixel array comes from the loaded photo.
		// SetPixels therefore needs the photo to match Screen.width x Screen.height.
		Texture2D izlazna = new Texture2D(Screen.width,Screen.height,TextureFormat.RGB24, true);
		// Osrednji delovi su kompenzacija razlike u veilicini predefinisane i trenutene texture
		int korekcijaVisina = - ((izlazna.height - predefinisana.height) / 2);
		Debug.Log (" " + korekcijaVisina);
		// samo jednom korekcija
		Color[] izlaznaColors = screen.GetPixels();
		Color[] predefinisanaColors = predefinisana.GetPixels();

		// prolazi predefinisanu (overlay)
		Color dodatak = new Color (0.3f, 0.3f, 0.3f, 1);
		for(int j=0; j<predefinisana.height; j++){
			for(int i=0; i<predefinisana.width; i++){
				if(predefinisanaColors[i + j*predefinisana.width].a < 1){
					// Overlay pixels with alpha below 1 lighten the photo by adding a fixed 0.3
					// grey. Fully opaque overlay pixels replace the photo pixel outright. The
					// index assumes both images are Screen.width wide; a photo of another size
					// shifts rows or indexes past the array.
					izlaznaColors[izlazna.width/2 - predefinisana.width/2 + korekcija + i + izlazna.width*((izlazna.height/2 - predefinisana.height/2) + korekcijaVisina + j)] = dodatak  + izlaznaColors[izlazna.width/2 - predefinisana.width/2 + korekcija + i + izlazna.width*((izlazna.height/2 - predefinisana.height/2) + korekcijaVisina + j)];
				}
				else{
					izlaznaColors[izlazna.width/2 - predefinisana.width/2 + korekcija + i + izlazna.width*((izlazna.height/2 - predefinisana.height/2) + korekcijaVisina + j)] = predefinisanaColors[i + j*predefinisana.width];
				}
			}
		}
		izlazna.SetPixels(izlaznaColors);
		izlazna.Apply();


		byte[] bytes = izlazna.EncodeToPNG();
		// The timestamp name makes each shared copy a new file, so repeated shares within the same
		// second overwrite each other.
		string nazivFajlaScreenShoot = System.DateTime.Now.ToString ("yyyy-MM-dd-HHmmss");
		string putanjaSpojeneSlike = Path.Combine (Application.persistentDataPath + "/MyTalkingElephant/", nazivFajlaScreenShoot + ".png");
		Debug.Log (putanjaSpojeneSlike);
		System.IO.File.WriteAllBytes (putanjaSpojeneSlike, bytes);
		Destroy (izlazna);
		putanjaZaSerovanje = putanjaSpojeneSlike;
	}
	#endregion


	#region SHARE_IKONICE
	void ShareSlikeInstagram(){
		string putanja = Application.persistentDataPath + "/MyTalkingElephant/Photo0" + trenutnoPrikazan.ToString() + ".png";
		putanjaZaSerovanje = putanja;
	}
	#endregion

	#region OSTALO_ANIMACIJA
	void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
			// Remembers the pressed object so the release clears the same one.
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		} else {
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	#endregion
	#region RAYCASTOVANJE
	private string RaycastFunct2DCamera(Vector3 tach)
	{

		RaycastHit hit;
		// The 4.71 offset along z only changes the screen-point depth that ScreenPointToRay reads
		// from the vector.
		Ray ray2D = HudCamera.ScreenPointToRay (tach + Vector3.forward*4.71f);

		// Only colliders within 30 units of the HUD camera register as buttons.
		if (Physics.Raycast (ray2D, out hit, 30)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
	#endregion
}
