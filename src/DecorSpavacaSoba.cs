/*
 * Runs the bedroom decoration screen, where the player previews, buys and applies wall patterns,
 * bedding and lamps. Each category keeps a previewed index (Trenutn*) and a chosen index
 * (Izabran*) that is saved to PlayerPrefs. Update raycasts from HudCamera on press and on release,
 * and sends matching button names to category switching, the arrows, buying or applying.
 * ProveriDeo compares the preview with the choice, the level tables and the purchase keys, then
 * shows one of four action buttons and writes the "New" keys. VratiNaOdabrane puts the previews
 * back to the chosen items; Start calls it and then deactivates the object, so OnEnable does the
 * setup each time the screen opens.
 */
using UnityEngine;
using ArabicSupport;
using UnityEngine.UI;

public class DecorSpavacaSoba : MonoBehaviour {
	/// <summary>
	/// Sound ids used here: 8 for ordinary taps, 5 for the locked button, 0 for close and coins, 59
	/// when an item is applied.
	/// </summary>
	public ZvuciSve ctrlZvuka;
	public GameObject NewStuff;
	/// <summary>
	/// Needs at least four entries, indexed by the codes ProveriDeo passes to PromeniDugme: 0 for
	/// the chosen item, 1 for an owned one, 2 for one unlocked by level but not bought, 3 for a
	/// locked one.
	/// </summary>
	public GameObject[] DugmiciSelect;
	/// <summary>
	/// One highlight per category, indexed 0 to 2 like TrenutnoSelektovan; Selektuj finds each
	/// one's blink Animator by its grandparent's name.
	/// </summary>
	public GameObject[] PlaviDugmici;
	public Camera HudCamera;
	/// <summary>
	/// Name hit on mouse press, kept until release so a click counts only if both hit the same
	/// object.
	/// </summary>
	private string rez;
	public CoinsKontroler kontrolaNovcica;
	public TextMesh unlocksAtText, cenaItemaText, cenaItema2Text;
	public Material ZidMat, PosteljinaMat;
	/// <summary>
	/// 0 = walls, 1 = bedding, 2 = lamps; picks which tables and indexes the shared methods use.
	/// </summary>
	private int TrenutnoSelektovan;
	/// <summary>
	/// Previewed wall index, wrapped to 0..19 by the Promeni* methods; BrojIzabranZid is the
	/// applied one, stored under "SelektovanZidSpavaca".
	/// </summary>
	private int BrojTrenutanZid = 0;
	private int BrojIzabranZid = 0;
	private int BrojTrenutnaPosteljina = 0;
	private int BrojIzabranaPosteljina = 0;
	/// <summary>
	/// Parallel to LampePravi and indexed by lamp number; both are toggled together so only the
	/// active lamp shows in each set.
	/// </summary>
	public GameObject[] LampeDress;
	public GameObject[] LampePravi;
	private int BrojTrenutnaLampa = 0;
	private int BrojIzabranaLampa = 0;
	public GameObject notEnoughtEkran, lockeduntilLevel, notifZid, notifLampa, notifPosteljina;
	/// <summary>
	/// Temporary badge counters; only PodesiNotifikacijeNovihStvari uses them.
	/// </summary>
	private int brojNovihZidova = 0, brojNovihLampi = 0, brojNovihPosteljina = 0;
	/// <summary>
	/// Player level required per wall index, 20 entries to match the 0..19 wrap; indexes 0 to 8
	/// need level 1, which is why the "new item" scans start at 9.
	/// </summary>
	private int[] ZidoviLeveli = {1,	1,	1,	1,	1,	1,	1,	1,	1,	4,	7, 13, 19, 27, 28, 34, 37, 42, 54, 57};

	private int[] PosteljineLeveli = {1,	1,	1,	1,	1,	1,	1,	1,	1,	4,	7, 13, 19, 27, 28, 34, 37, 42, 54, 57};

	/// <summary>
	/// Twelve lamps to match the 0..11 wrap; lamp 0 needs level 1, so lamp scans start at 1.
	/// </summary>
	private int[] LampeLeveli = {1, 5, 8, 16, 20, 25, 33, 35, 41, 51, 56, 64};	

	/// <summary>
	/// Used for both X and Y of the texture scale, e.g. pattern 15 is tiled 3 by 3 and most
	/// patterns 5 by 5.
	/// </summary>
	private float[] TilingXZid = {5,	5,	5,	5,	5,	5,	5,	5,	5,	5,	5,	5,	5,	5,	5,	3,	3,	5,	5,	5};
	private float[] TilingXPosteljine = {5,	5,	5,	5,	5,	5,	5,	5,	5,	5,	5,	5,	5,	5,	5,	5,	5,	5,	5,	5};
	
	/// <summary>
	/// Coin prices indexed like the level tables; also written into the price texts and passed to
	/// the locked-item dialog.
	/// </summary>
	private int[] ceneZidoviSpavaca = {1,	50,	100,	80,	150,	150,	200,	150,	120,	200,	250,	250,	200,		250,	200,	300,	300,	200,		250,	400};
	private int[] cenePosteljine = {1,	50,	50,	80,	80,	100,		120,		150,	150,		200,	200,		250,	250,	100,150,100,		200,		300,		250,		400};
	private int[] ceneLampe = {1, 200, 300, 400, 400, 300, 500, 700, 800, 600, 1000, 700};
	/// <summary>
	/// Lets the first OnEnable skip the "ZaustaviCekanje" message; every later opening sends it.
	/// </summary>
	private bool prviUlaz = true;
	private string pom = string.Empty;
	/// <summary>
	/// Index of the first item unlocked by level but not yet seen, set by IspitajSledeciElement and
	/// read by Promeni*(1).
	/// </summary>
	private int noviBroj;

	/// <summary>
	/// A missing key reads as 0, so a fresh install starts on item 0 in every category.
	/// </summary>
	void Start () {
        BrojIzabranZid = PlayerPrefs.GetInt("SelektovanZidSpavaca", 0);
		BrojTrenutanZid = BrojIzabranZid;
		BrojIzabranaPosteljina = PlayerPrefs.GetInt("SelektovanaPosteljina", 0);
		BrojTrenutnaPosteljina = BrojIzabranaPosteljina;
        BrojIzabranaLampa = PlayerPrefs.GetInt("SelektovanaLampa", 0);
        BrojTrenutnaLampa = BrojIzabranaLampa;
		VratiNaOdabrane();
		gameObject.SetActive (false);
	}
	/// <summary>
	/// Sets up the screen on every opening: stops the avatar's listening and waiting, reloads the
	/// saved choices, opens on the walls category and refreshes the badges.
	/// </summary>
	void OnEnable(){
		if (!prviUlaz && GameObject.Find("KontrolaAnimacijaAvatara") != null)
            GameObject.Find("KontrolaAnimacijaAvatara").SendMessage("ZaustaviCekanje", 1);
        prviUlaz = false;
        if (GameObject.Find("KontrolaAnimacijaAvatara") != null)
        GameObject.Find ("KontrolaAnimacijaAvatara").SendMessage ("UgasiSlushanje");
		BrojIzabranZid = PlayerPrefs.GetInt("SelektovanZidSpavaca", 0);
		BrojTrenutanZid = BrojIzabranZid;
		BrojIzabranaPosteljina = PlayerPrefs.GetInt("SelektovanaPosteljina", 0);
		BrojTrenutnaPosteljina = BrojIzabranaPosteljina;
        BrojIzabranaLampa = PlayerPrefs.GetInt("SelektovanaLampa", 0);
        BrojTrenutnaLampa = BrojIzabranaLampa;
		// Selektuj also calls VratiNaOdabrane and ProveriDeo, so the preview and the action button
		// match the saved state.
		Selektuj (0);
		PodesiNotifikacijeNovihStvari ();
	}
	/// <summary>
	/// When GPlaySkripta.mozeDisable is set, closing the screen drops any unbought preview and
	/// shows the applied items again.
	/// </summary>
	void OnDisable(){
		if(GPlaySkripta.mozeDisable)
		VratiNaOdabrane ();
	}
	/// <summary>
	/// Returns the name of the first collider hit within 30 units of the pointer's HUD ray, or an
	/// empty string, so callers can call Contains without a null check.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);          
		if (Physics.Raycast(ray, out hit, 30))                  
		{		
			return hit.transform.name;
		}else{
			return string.Empty;
		}
	}
	/// <summary>
	/// Only the press state (Onoff 1) does anything, and only for objects whose name contains
	/// "Duggme"; the click clip plays at double speed.
	/// </summary>
	void AnimateButton(GameObject btn, int Onoff){
		if (Onoff == 1) {			
			if(btn.name.Contains("Duggme"))
				{
				btn.GetComponent<Animation>()["click_Button"].speed = 2;
				btn.GetComponent<Animation>().Play("click_Button");
			}	
		}else{
			if(btn.name.Contains("Duggme"))
			{
				
			}
		}
	}
	/// <summary>
	/// Counts, per category, the items whose level requirement is met but whose "...New"+index key
	/// is missing, and shows that count on the badge's second child. Example: at level 7 walls 9
	/// (level 4) and 10 (level 7) qualify, so if neither has been viewed the wall badge reads 2.
	/// </summary>
	void PodesiNotifikacijeNovihStvari(){
		brojNovihZidova = 0;
		brojNovihLampi = 0;
		brojNovihPosteljina = 0;

		for (int i = 9; i < ZidoviLeveli.Length; i++) {
			if(ZidoviLeveli[i] <= LevelKontroler.level)
				if(!PlayerPrefs.HasKey("ZidoviSpavacaNew" + i.ToString()))
					brojNovihZidova++;
			
		}
		for (int i = 1; i < LampeLeveli.Length; i++) {
			if(LampeLeveli[i] <= LevelKontroler.level)
				if(!PlayerPrefs.HasKey("LampeSpavacaNew" + i.ToString()))
						brojNovihLampi++;

		}
		for (int i = 9; i < PosteljineLeveli.Length; i++) {
			if(PosteljineLeveli[i] <= LevelKontroler.level)
				if(!PlayerPrefs.HasKey("PosteljinaSpavacaNew" + i.ToString()))
					brojNovihPosteljina++;

		}
		
		if (brojNovihZidova > 0) {
			notifZid.SetActive (true);
			notifZid.transform.GetChild (1).GetComponent<TextMesh> ().text = brojNovihZidova.ToString ();
		} else {
			notifZid.SetActive(false);
		}
		if (brojNovihLampi > 0) {
			notifLampa.SetActive (true);
			notifLampa.transform.GetChild (1).GetComponent<TextMesh> ().text = brojNovihLampi.ToString ();
		} else {
			notifLampa.SetActive(false);
		}
		if (brojNovihPosteljina > 0) {
			notifPosteljina.SetActive (true);
			notifPosteljina.transform.GetChild (1).GetComponent<TextMesh> ().text = brojNovihPosteljina.ToString ();
		} else {
			notifPosteljina.SetActive(false);
		}
		// Counters are cleared so nothing carries over between calls.
		brojNovihZidova = 0;
		brojNovihLampi = 0;
		brojNovihPosteljina = 0;
	}
	/// <summary>
	/// Scans the category given by arg (0 walls, 1 bedding, 2 lamps) and returns true with noviBroj
	/// set to the lowest unlocked index without a New key. On false noviBroj keeps its old value,
	/// and the Debug.Log lines run only in that case.
	/// </summary>
	private bool IspitajSledeciElement(int arg){
		if (arg == 0) {
			for(int i = 9; i < ZidoviLeveli.Length; i++) {
				if(ZidoviLeveli[i] <= LevelKontroler.level)
					if(!PlayerPrefs.HasKey("ZidoviSpavacaNew" + i.ToString())){
						noviBroj = i;
						return true;
					}			
			}
			Debug.Log("********* Novi Zid JE *********** " + noviBroj);
		}else if (arg == 1) {
			for(int i = 9; i < PosteljineLeveli.Length; i++) {
				if(PosteljineLeveli[i] <= LevelKontroler.level)
					if(!PlayerPrefs.HasKey("PosteljinaSpavacaNew" + i.ToString())){
						noviBroj = i;
						return true;
					}
			}
			Debug.Log("********* Nova Posteljina JE *********** " + noviBroj);
		}else if (arg == 2) {
			for(int i = 1; i < LampeLeveli.Length; i++) {
				if(LampeLeveli[i] <= LevelKontroler.level)
					if(!PlayerPrefs.HasKey("LampeSpavacaNew" + i.ToString())){
						noviBroj = i;
						return true;
					}
			}
			Debug.Log("********* Novi Lampa JE *********** " + noviBroj);
		}
		return false;
	}
	void Update () {
		// With the Chartboost flag set, Escape only dismisses it; otherwise it returns to the
		// bedroom unless the not-enough-coins or locked dialog is open.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}else{
				if(!notEnoughtEkran.activeInHierarchy && !lockeduntilLevel.activeInHierarchy)
					GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuSpavacu");
			}
		}
		// Press starts the pressed animation; release raycasts again and acts only if it hits the
		// same button as the press.
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			if(rez.Contains("Duggme")){
				AnimacijaDugmeta(rez, 0);
			}
		}else if(Input.GetMouseButtonUp(0))
		{
			if(rez.Contains("Duggme")){
				string rez1 = RaycastFunct(Input.mousePosition);
				if(rez == rez1)
				{
					// A category button switches category first if needed (Selektuj resets the
					// preview to the chosen item). It then jumps to the first unseen unlocked
					// item, or else steps one to the right; e.g. with wall 3 applied and nothing
					// new, it previews wall 4.
					if(rez1 == "ZidDuggme")
					{
						ctrlZvuka.PustiZvuk(8);
						if(TrenutnoSelektovan == 0){
							if(IspitajSledeciElement(TrenutnoSelektovan))
								PromeniZidDesno(1);
							else PromeniZidDesno(2);
							ProveriDeo();
						}else{
							Selektuj(0);
							if(IspitajSledeciElement(TrenutnoSelektovan))
								PromeniZidDesno(1);
							else PromeniZidDesno(2);
							ProveriDeo();
						}
					}else if(rez1 == "PosteljinaDuggme")
					{
						ctrlZvuka.PustiZvuk(8);
						if(TrenutnoSelektovan == 1){
							if(IspitajSledeciElement(TrenutnoSelektovan))
								PromeniPosteljinuDesno(1);
							else PromeniPosteljinuDesno(2);
							ProveriDeo();
						}else{
							Selektuj(1);
							if(IspitajSledeciElement(TrenutnoSelektovan))
								PromeniPosteljinuDesno(1);
							else PromeniPosteljinuDesno(2);
							ProveriDeo();
						}
					}else if(rez1 == "LampaDuggme")
					{
						ctrlZvuka.PustiZvuk(8);
						if(TrenutnoSelektovan == 2){
							if(IspitajSledeciElement(TrenutnoSelektovan))
								PromeniLampuDesno(1);
							else PromeniLampuDesno(2);
							ProveriDeo();
						}else{
							Selektuj(2);	
							if(IspitajSledeciElement(TrenutnoSelektovan))
								PromeniLampuDesno(1);
							else PromeniLampuDesno(2);
							ProveriDeo();
						}
					}else if(rez1 == "StrelicaLevoDuggme")
					{
						ctrlZvuka.PustiZvuk(8);
						PromeniLevo();
						ProveriDeo();
					}else if(rez1 == "StrelicaDesnoDuggme")
					{
						ctrlZvuka.PustiZvuk(8);
						PromeniDesno();
						ProveriDeo();
					}else if(rez1 == "ZakljucanoDuggme")
					{
						// A locked item opens the unlock-by-level dialog instead of buying.
						ctrlZvuka.PustiZvuk(5);
						Debug.Log("zakljucano je kupi ga skuplje");
						ZakljucanoJe();
					}else if(rez1 == "OtkljucanoDuggme")
					{
						ctrlZvuka.PustiZvuk(8);
						Debug.Log("otkljucano je kupi ga");
						OtkljucanoJeKupi();
					}else if(rez1 == "UpaljenoDuggme")
					{
						ctrlZvuka.PustiZvuk(8);
						Debug.Log("otkljucano je i kupljeno podesi ovaj deo");
						IzaberiDeo();
						ProveriDeo();
					}else if(rez1 == "CloseDuggme")
					{
						ctrlZvuka.PustiZvuk(0);
						GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuSpavacu");
					}else if(rez1 == "CoinsHolderDuggme")
					{
						ctrlZvuka.PustiZvuk(0);
						if(GameObject.Find("Komunikacija") != null)
						GameObject.Find("Komunikacija").SendMessage("LogujFBDogadjaj", "OtvaraShopIzDecorSpavaceSobe");
						if(GameObject.Find("Komunikacija") != null)
						GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "OtvaraShopIzDecorSpavaceSobe");
						GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
					}
					// Runs after every matched click because ProveriDeo may have just written a
					// New key, which lowers the badge counts.
					PodesiNotifikacijeNovihStvari();
				}
			}		

			// Runs even when the release misses the pressed button, so its pressed state is always
			// cleared through the name kept in pom.
			AnimacijaDugmeta(rez, 1);
		}
	}
	/// <summary>
	/// Buys the previewed item of the current category if ProveriDaLiImaDovoljnoKoina agrees,
	/// otherwise shows the not-enough-coins dialog. Ownership is the presence of the
	/// "ZidoviSpavaca"/"PosteljinaSpavaca"/"LampeSpavaca"+index key; ProveriDeo checks only HasKey,
	/// never the stored value.
	/// </summary>
	void OtkljucanoJeKupi(){
		if(TrenutnoSelektovan == 0){
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneZidoviSpavaca[BrojTrenutanZid]))
			{	
				IzaberiDeo();
				ProveriDeo();
				PlayerPrefs.SetString("ZidoviSpavaca" + BrojTrenutanZid.ToString(),"aaa");
			}else{
				PrikaziNemaPare();
			}
		}else if(TrenutnoSelektovan == 1){
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(cenePosteljine[BrojTrenutnaPosteljina])){
				IzaberiDeo();
				ProveriDeo();
				PlayerPrefs.SetString("PosteljinaSpavaca" + BrojTrenutnaPosteljina.ToString(),"aaa");
			}else{
				PrikaziNemaPare();
			}
		}else if(TrenutnoSelektovan == 2){
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneLampe[BrojTrenutnaLampa])){
				IzaberiDeo();
				ProveriDeo();
				PlayerPrefs.SetString("LampeSpavaca" + BrojTrenutnaLampa.ToString(),"aaa");
			}else{
				PrikaziNemaPare();
			}
		}
	}
	void PrikaziNemaPare(){
		Debug.Log("nema novcice");
		GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliNotEnoughCoinsDijalog");
	}
	/// <summary>
	/// The static fields on KontrolaProtokaKrozEkrane (level, price, both key prefixes, index) must
	/// be set before the dialog message is sent, since that dialog is told nothing else.
	/// </summary>
	void ZakljucanoJe(){
		if(TrenutnoSelektovan == 0){
			KontrolaProtokaKrozEkrane.kojiLevel = ZidoviLeveli[BrojTrenutanZid];
			KontrolaProtokaKrozEkrane.cena = ceneZidoviSpavaca[BrojTrenutanZid];
			KontrolaProtokaKrozEkrane.stajeselektovano = "ZidoviSpavaca";
			KontrolaProtokaKrozEkrane.stajeselektovano1 = "ZidoviSpavacaNew";
			KontrolaProtokaKrozEkrane.kojipatern = BrojTrenutanZid;
		}else if(TrenutnoSelektovan == 1){
			KontrolaProtokaKrozEkrane.kojiLevel = PosteljineLeveli[BrojTrenutnaPosteljina];
			KontrolaProtokaKrozEkrane.cena = cenePosteljine[BrojTrenutnaPosteljina];
			KontrolaProtokaKrozEkrane.stajeselektovano = "PosteljinaSpavaca";
			KontrolaProtokaKrozEkrane.stajeselektovano1 = "PosteljinaSpavacaNew";
			KontrolaProtokaKrozEkrane.kojipatern = BrojTrenutnaPosteljina;
		}else if(TrenutnoSelektovan == 2){
			KontrolaProtokaKrozEkrane.kojiLevel =  LampeLeveli[BrojTrenutnaLampa];
			KontrolaProtokaKrozEkrane.cena = ceneLampe[BrojTrenutnaLampa];
			KontrolaProtokaKrozEkrane.stajeselektovano = "LampeSpavaca";
			KontrolaProtokaKrozEkrane.stajeselektovano1 = "LampeSpavacaNew";
			KontrolaProtokaKrozEkrane.kojipatern = BrojTrenutnaLampa;
		}
		GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliLockedUntilLevelDijalog");
	}
	/// <summary>
	/// When any unseen unlocked item exists it jumps straight to it instead of stepping left;
	/// otherwise it steps left with wrap-around.
	/// </summary>
	public void PromeniLevo(){
		if(TrenutnoSelektovan == 0)
        {
        	if(IspitajSledeciElement(TrenutnoSelektovan))
				PromeniZidLevo(1);
			else PromeniZidLevo(2);
        }else if(TrenutnoSelektovan == 1)
        {
        	if(IspitajSledeciElement(TrenutnoSelektovan))
				PromeniPosteljinuLevo(1);
			else PromeniPosteljinuLevo(2);
        }else if(TrenutnoSelektovan == 2)
        {
        	if(IspitajSledeciElement(TrenutnoSelektovan))
				PromeniLampuLevo(1);
			else PromeniLampuLevo(2);
        }
	}
	/// <summary>
	/// Same as PromeniLevo but steps right when nothing new is unlocked.
	/// </summary>
	public void PromeniDesno(){
			if(TrenutnoSelektovan == 0){
				if(IspitajSledeciElement(TrenutnoSelektovan))
					PromeniZidDesno(1);
				else PromeniZidDesno(2);
			}else if(TrenutnoSelektovan == 1){
				if(IspitajSledeciElement(TrenutnoSelektovan))
					PromeniPosteljinuDesno(1);
				else PromeniPosteljinuDesno(2);
			}else if(TrenutnoSelektovan == 2){
				if(IspitajSledeciElement(TrenutnoSelektovan))
					PromeniLampuDesno(1);
				else PromeniLampuDesno(2);
			}
	}	
	/// <summary>
	/// Expects PlaviDugmici to hold three entries. It turns on the highlight and the "treperiDugme"
	/// blink only for the chosen category, then restores the applied items and refreshes the button
	/// state.
	/// </summary>
	public void Selektuj(int deo){
		TrenutnoSelektovan = deo;
		for(int i = 0; i < 3; i++)
		{
			if(i == deo)
			{
				string pom = PlaviDugmici[i].transform.parent.parent.gameObject.name;
				PlaviDugmici[i].SetActive (true);
				if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", true);
			}else{
				PlaviDugmici[i].SetActive (false);
				string pom = PlaviDugmici[i].transform.parent.parent.gameObject.name;
				if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", false);
			}
		}

		VratiNaOdabrane ();
		ProveriDeo ();
	}
	/// <summary>
	/// Makes the previewed item of the current category the applied one and saves it; it checks
	/// neither price nor level, so callers do that first.
	/// </summary>
	public void IzaberiDeo(){
		ctrlZvuka.PustiZvuk (59);
		if (TrenutnoSelektovan == 0) {
			IzaberiZid ();
		} else if (TrenutnoSelektovan == 1) {
			IzaberiPosteljinu ();
		} else if (TrenutnoSelektovan == 2) {
			IzaberiLampu ();
		}
	}
	/// <summary>
	/// arg 1 jumps to noviBroj, any other value steps by one; e.g. lamp 11 stepped right becomes 12
	/// and wraps to 0.
	/// </summary>
	public void PromeniLampuDesno(int arg){
		if (arg == 1) {
			BrojTrenutnaLampa = noviBroj;
		} else
			BrojTrenutnaLampa++;
		if (BrojTrenutnaLampa > 11)
			BrojTrenutnaLampa = 0;
		PrebaciSlikuLampa (BrojTrenutnaLampa);
	}
	/// <summary>
	/// Stepping left from 0 gives -1, which wraps to 11.
	/// </summary>
	public void PromeniLampuLevo(int arg){
		if (arg == 1) {
			BrojTrenutnaLampa = noviBroj;
		} else
			BrojTrenutnaLampa--;
		if (BrojTrenutnaLampa < 0)
			BrojTrenutnaLampa = 11;
		PrebaciSlikuLampa (BrojTrenutnaLampa);
	}
	public void PromeniPosteljinuDesno(int arg){
		if (arg == 1) {
			BrojTrenutnaPosteljina = noviBroj;
		} else
			BrojTrenutnaPosteljina++;
		// Upper bound 19 matches the 20 bedding entries in each table.
		if(BrojTrenutnaPosteljina > 19)
			BrojTrenutnaPosteljina = 0;
		PrebaciSlikuPosteljina(BrojTrenutnaPosteljina);
	
	}
	public void PromeniPosteljinuLevo(int arg){
		if (arg == 1) {
			BrojTrenutnaPosteljina =  noviBroj;
		} else
			BrojTrenutnaPosteljina--;
		if(BrojTrenutnaPosteljina < 0)
			BrojTrenutnaPosteljina = 19;
		PrebaciSlikuPosteljina(BrojTrenutnaPosteljina);
	}
	/// <summary>
	/// Same jump-or-step rule for walls, wrapping 19 back to 0.
	/// </summary>
	public void PromeniZidDesno(int arg){
		if (arg == 1) {
			BrojTrenutanZid = noviBroj;
		} else 
			BrojTrenutanZid++;
		if(BrojTrenutanZid > 19)
			BrojTrenutanZid= 0;
		PrebaciSlikuZid(BrojTrenutanZid);

	}
	public void PromeniZidLevo(int arg){
		if (arg == 1) {
			BrojTrenutanZid = noviBroj;
		} else 
			BrojTrenutanZid--;
		if(BrojTrenutanZid < 0)
			BrojTrenutanZid = 19;
		PrebaciSlikuZid(BrojTrenutanZid);
	}
	/// <summary>
	/// Saved at once, so the choice survives even if the screen is not closed normally.
	/// </summary>
	private void IzaberiLampu(){
		BrojIzabranaLampa = BrojTrenutnaLampa;
        PlayerPrefs.SetInt("SelektovanaLampa", BrojIzabranaLampa);
	}
	private void IzaberiZid(){
		BrojIzabranZid = BrojTrenutanZid;
        PlayerPrefs.SetInt("SelektovanZidSpavaca", BrojIzabranZid);
	}
	private void IzaberiPosteljinu(){
		BrojIzabranaPosteljina = BrojTrenutnaPosteljina;
        PlayerPrefs.SetInt("SelektovanaPosteljina", BrojIzabranaPosteljina);
	}
	/// <summary>
	/// Shows only the lamp at broj in both arrays; a broj outside the range hides every lamp.
	/// </summary>
	private void PrebaciSlikuLampa(int broj){
		for(int i = 0; i < LampePravi.Length; i++)
		{
			if(i == broj)
			{
				LampeDress[i].SetActive (true);
				LampePravi[i].SetActive (true);
			}else{
				LampeDress[i].SetActive(false);
				LampePravi[i].SetActive(false);
			}	
		}
	}
	private void PrebaciSlikuZid(int broj){
		// Texture is loaded by index number from Resources; the as-cast gives null when no
		// Texture2D has that name.
		ZidMat.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/" + broj.ToString()) as Texture2D;
		ZidMat.mainTextureScale = new Vector2(TilingXZid[broj], TilingXZid[broj]);
		// Frees the texture that was just replaced on the shared material.
		Resources.UnloadUnusedAssets ();
	}
	private void PrebaciSlikuPosteljina(int broj){
		PosteljinaMat.mainTexture = Resources.Load("MenjanjeSoba/Spavaca/Posteljina/" + broj.ToString()) as Texture2D;
		PosteljinaMat.mainTextureScale = new Vector2(TilingXPosteljine[broj], TilingXPosteljine[broj]);
		Resources.UnloadUnusedAssets ();
	}
	/// <summary>
	/// Hides every lamp, shows the applied one, sets each preview index back to its applied index
	/// and saves all three choices.
	/// </summary>
	public void VratiNaOdabrane(){
		PrebaciSlikuZid (BrojIzabranZid);
		BrojTrenutanZid = BrojIzabranZid;
		PrebaciSlikuPosteljina (BrojIzabranaPosteljina);
		BrojTrenutnaPosteljina = BrojIzabranaPosteljina;
		
		for(int i = 0; i < LampePravi.Length; i++)
		{
			if(LampePravi[i] != null){
				LampePravi[i].SetActive (false);
			}
			if(LampeDress[i] != null){
				LampeDress[i].SetActive(false);
			}
			
		}
		LampePravi[BrojIzabranaLampa].SetActive (true);
		LampeDress[BrojIzabranaLampa].SetActive (true);
		BrojTrenutnaLampa = BrojIzabranaLampa;
        PlayerPrefs.SetInt("SelektovanZidSpavaca", BrojIzabranZid);
        PlayerPrefs.SetInt("SelektovanaPosteljina", BrojIzabranaPosteljina);
        PlayerPrefs.SetInt("SelektovanaLampa", BrojIzabranaLampa);
	}
	/// <summary>
	/// Picks the action button for the previewed item and fills in its level and price. Example:
	/// wall 10 (level 7) at player level 8, not bought and not applied, passes the level check, has
	/// no purchase key and is not index 0. It then gets a New key the first time, raises NewStuff
	/// and shows code 2.
	/// </summary>
	public void ProveriDeo(){

		bool otkljucano = false;
		if(TrenutnoSelektovan == 0){
			if(BrojTrenutanZid == BrojIzabranZid)
				PromeniDugme (0);	//slika je aktivna
			else
			{
				// A purchase key passes this check even if the player's level is too low.
				if(ZidoviLeveli[BrojTrenutanZid] <= LevelKontroler.level || PlayerPrefs.HasKey("ZidoviSpavaca" +  BrojTrenutanZid.ToString()))
				{
					// Index 0 counts as owned without a purchase key.
					if(PlayerPrefs.HasKey("ZidoviSpavaca" + BrojTrenutanZid.ToString()) || BrojTrenutanZid == 0)
						PromeniDugme (1);
					else{
						// Items needing only level 1 never get a New key, so they never raise
						// NewStuff or count toward badges.
						if(ZidoviLeveli[BrojTrenutanZid] > 1 && !PlayerPrefs.HasKey("ZidoviSpavacaNew" + BrojTrenutanZid.ToString())){
							PlayerPrefs.SetString ("ZidoviSpavacaNew" + BrojTrenutanZid.ToString (), "aaa");
							otkljucano = true;
						}
						PromeniDugme (2);
					}
				}else
					PromeniDugme (3);
			}
			unlocksAtText.text = ZidoviLeveli[BrojTrenutanZid].ToString();
			cenaItemaText.text = ceneZidoviSpavaca[BrojTrenutanZid].ToString();
			cenaItema2Text.text = ceneZidoviSpavaca[BrojTrenutanZid].ToString();
		}else if(TrenutnoSelektovan == 1){
			if(BrojTrenutnaPosteljina == BrojIzabranaPosteljina)
				PromeniDugme (0);	//slika je aktivna
			else
			{
				if(PosteljineLeveli[BrojTrenutnaPosteljina] <= LevelKontroler.level || PlayerPrefs.HasKey("PosteljinaSpavaca" + BrojTrenutnaPosteljina.ToString()))
				{
					if(PlayerPrefs.HasKey("PosteljinaSpavaca" + BrojTrenutnaPosteljina.ToString()) || BrojTrenutnaPosteljina == 0)
						PromeniDugme (1);
					else{
						if(PosteljineLeveli[BrojTrenutnaPosteljina] > 1 && !PlayerPrefs.HasKey("PosteljinaSpavacaNew" + BrojTrenutnaPosteljina.ToString())){
							PlayerPrefs.SetString ("PosteljinaSpavacaNew" + BrojTrenutnaPosteljina.ToString (), "aaa");
							otkljucano = true;
						}
						PromeniDugme (2);
					}
				}else
					PromeniDugme (3);
			}
			unlocksAtText.text = PosteljineLeveli[BrojTrenutnaPosteljina].ToString();
			cenaItemaText.text = cenePosteljine[BrojTrenutnaPosteljina].ToString();
			cenaItema2Text.text = cenePosteljine[BrojTrenutnaPosteljina].ToString();
		}else if(TrenutnoSelektovan == 2){
			if(BrojTrenutnaLampa == BrojIzabranaLampa)
				PromeniDugme (0);	//slika je aktivna
			else
			{
				if(LampeLeveli[BrojTrenutnaLampa] <= LevelKontroler.level || PlayerPrefs.HasKey("LampeSpavaca" + BrojTrenutnaLampa.ToString()))
				{
					if(PlayerPrefs.HasKey("LampeSpavaca" + BrojTrenutnaLampa.ToString()) || BrojTrenutnaLampa == 0)
						PromeniDugme (1);
					else{
						if(LampeLeveli[BrojTrenutnaLampa] > 1 && !PlayerPrefs.HasKey("LampeSpavacaNew" + BrojTrenutnaLampa.ToString())){
							PlayerPrefs.SetString ("LampeSpavacaNew" + BrojTrenutnaLampa.ToString (), "aaa");
							otkljucano = true;
						}
						PromeniDugme (2);
					}
				}else
					PromeniDugme (3);
			}
			unlocksAtText.text = LampeLeveli[BrojTrenutnaLampa].ToString();
			cenaItemaText.text = ceneLampe[BrojTrenutnaLampa].ToString();
			cenaItema2Text.text = ceneLampe[BrojTrenutnaLampa].ToString();
		}
		// NewStuff shows only on the call that first marks an item as seen; any later view hides
		// it.
		if (otkljucano) {
			otkljucano = false;
			NewStuff.SetActive (true);
		} else {
			NewStuff.SetActive (false);
		}
	}
	/// <summary>
	/// Each button's scale is reset to 1 before exactly the button at koji is made visible.
	/// </summary>
	public void PromeniDugme(int koji){
		for(int i = 0; i < 4; i++)
		{
			DugmiciSelect[i].transform.localScale = new Vector3(1,1,1);
			if(i == koji)
			{
				DugmiciSelect[i].SetActive(true);
			}else{
				DugmiciSelect[i].SetActive(false);
			}
		}
	}
	/// <summary>
	/// Public entry that applies the current preview and refreshes the button in one call, without
	/// any price check.
	/// </summary>
	public void PodesiPosleSkupljeKupovine(){
			IzaberiDeo();
			ProveriDeo();
	}
	/// <summary>
	/// on 0 (press) stores the name in pom, stops blinking for the category and coins buttons, and
	/// sets "dugmePritisnuto". Any other value (release) uses the stored pom rather than arg,
	/// clears "dugmePritisnuto" and turns blinking back on for whichever of those four was pressed.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
			pom = arg;
				if(pom == "ZidDuggme" || pom == "PosteljinaDuggme" || pom == "LampaDuggme" || pom == "CoinsHolderDuggme"){
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", false);
				}
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
		}else{
				if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				if(pom == "ZidDuggme" || pom == "PosteljinaDuggme" || pom == "LampaDuggme" || pom == "CoinsHolderDuggme"){
				if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", true);
				}
		}
	}
}
