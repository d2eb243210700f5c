/*
 * Runs a decoration screen that cycles through four categories of twenty patterns each, previews
 * the chosen index on shared materials, and gates each item by player level and coin price. Clicks
 * are raycast from a HUD camera, and a press counts only when it is released over the same object.
 * The previewed index (BrojTrenutan*) moves freely, while the committed index (BrojIzabran*)
 * changes only through IzaberiDeo and is stored in PlayerPrefs. ProveriDeo picks which one of four
 * action buttons to show for the preview. PodesiNotifikacijeNovihStvari and IspitajSledeciElement
 * share one rule for unlocked but unseen items, which drives both the badges and where the arrows
 * jump.
 */
using UnityEngine;

public class DecorKupatiloSoba : MonoBehaviour {
	
	public ZvuciSve ctrlZvuka;
	
	/// <summary>
	/// Turned on by ProveriDeo only on the call that first marks the previewed item as seen, and
	/// turned off on every other call.
	/// </summary>
	public GameObject NewStuff;
	
	/// <summary>
	/// Four action buttons; PromeniDugme keeps exactly one active, using the state index that
	/// ProveriDeo picks.
	/// </summary>
	public GameObject[] DugmiciSelect;
	/// <summary>
	/// One highlight per category, indexed 0 to 3 like TrenutnoSelektovan; Selektuj shows only the
	/// active one.
	/// </summary>
	public GameObject[] PlaviDugmici;
	
	public Camera HudCamera;
			
	/// <summary>
	/// Name of the object hit on mouse down; on mouse up it is compared with a fresh raycast.
	/// </summary>
	private string rez;
	
	public CoinsKontroler kontrolaNovcica;	

	public TextMesh unlocksAtText;
	public TextMesh cenaItemaText;
	public TextMesh cenaItema2Text;
	
	
	public Material PodoviMat;
	public Material Plocice1Mat;
	public Material Plocice2Mat;
	public Material VrataMat;
	public Material TepihMat;
	/// <summary>
	/// Active category: 0 Zid, 1 Pod, 2 Tepih, 3 Vrata, used the same way by every branch in this
	/// class.
	/// </summary>
	private int TrenutnoSelektovan;
	public Material ZidMat;
	public Material ZidStraneMat;
	/// <summary>
	/// Each Trenutan/Izabran pair holds the previewed index and the committed index, both 0 to 19;
	/// VratiNaOdabrane copies the committed value back into the previewed one.
	/// </summary>
	private int BrojTrenutanZid,BrojIzabranZid;
	private int BrojTrenutanPod,BrojIzabranPod;
	private int BrojTrenutanTepih,BrojIzabranTepih;
	private int BrojTrenutnaVrata,brojIzabranaVrata;
		
	public GameObject notEnoughtEkran;
	public GameObject lockeduntilLevel;
	
	/// <summary>
	/// Unlock levels per index, compared against LevelKontroler.level. Indices 0 to 8 need level 1,
	/// and the new-item scans start at index 9.
	/// </summary>
	private int[] ZidoviLeveli = new int[]{1,1,1,1,1,1,1,1,1,3,10,17,24,32,39,45,49,52,59,65};
	private int[] PodoviLeveli = new int[]{1,1,1,1,1,1,1,1,1,3,10,17,24,32,39,45,49,52,59,65};
	private int[] TepisiLeveli = new int[]{1,1,1,1,1,1,1,1,1,3,10,17,24,32,39,45,49,52,59,65};
	private int[] VrataLeveli = new int[]{1,1,1,1,1,1,1,1,1,3,10,17,24,32,39,45,49,52,59,65};
	
	/// <summary>
	/// Coin price per index, passed to kontrolaNovcica and shown in both price texts; index 0 is
	/// treated as owned by ProveriDeo, so its price never blocks it.
	/// </summary>
	private int[] ceneZidoviKupatilo = new int[]{1,50,100,120,200,150,200,300,250,300,150,150,200,250,300,450,300,350,200,500};
	private int[] cenePodoviKupatilo = new int[]{1,50,80,100,120,120,120,100,200,250,300,300,250,300,350,300,250,300,150,150};
	private int[] ceneTepisiKupatilo = new int[]{1,50,80,150,100,200,150,200,120,150,250,300,250,150,200,350,200,250,150,250};
	private int[] ceneVrataKupatilo = new int[]{1,50,80,120,200,250,200,350,200,200,250,300,250,350,250,300,400,150,350,450};
	
	/// <summary>
	/// Texture scale per index. PrebaciSlikuZid doubles the Zid value, and no table exists for
	/// Vrata.
	/// </summary>
	private float[] TilingXZid = new float[] {5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,3,3,5,5,5};
	private float[] TilingXPodovi = new float[] {20,20,30,20,20,20,20,20,20,20,20,16,16,20,20,20,20,16,20,20};
	private float[] TilingXTepisi = new float[] {2,2,3,2,1,2,3,3,3,3,3,3,3,3,3,4,3,3,3,3};
	
	public GameObject notifZid;
	public GameObject notifTepih;
	public GameObject notifPod;
	public GameObject notifVrata;
	
	/// <summary>
	/// Scratch counters filled and zeroed inside PodesiNotifikacijeNovihStvari; they carry no value
	/// between calls.
	/// </summary>
	int brojNovihZidova = 0;
	int brojNovihTepih = 0;
	int brojNovihPod = 0;
	int brojNovihVrata = 0;
	
	/// <summary>
	/// Index found by IspitajSledeciElement; the Promeni* methods read it when called with arg 1.
	/// </summary>
	int noviBroj = 0;
	
	// Use this for initialization
	void Start () {
		// Reloads the committed indices, applies their textures, then hides the screen. Unity runs
		// OnEnable before Start, so the first OnEnable has already run by this point.
		BrojIzabranZid = PlayerPrefs.GetInt("SelektovanZidKupatilo",0);
		BrojTrenutanZid = BrojIzabranZid;
		BrojIzabranPod = PlayerPrefs.GetInt("SelektovanPodKupatilo",0);
		BrojTrenutanPod= BrojIzabranPod;
		BrojIzabranTepih = PlayerPrefs.GetInt("SelektovanTepihKupatilo",0);
		BrojTrenutanTepih= BrojIzabranTepih;
		brojIzabranaVrata = PlayerPrefs.GetInt("SelektovanaVrataKupatilo",0);
		BrojTrenutnaVrata = brojIzabranaVrata;
		VratiNaOdabrane();
		
		gameObject.SetActive(false); 
	}
	
	/// <summary>
	/// Lets OnEnable skip the ZaustaviCekanje message on the object's first activation only.
	/// </summary>
	private bool prviUlaz = true;
	void OnEnable(){
		if(!prviUlaz){
			if(GameObject.Find("KontrolaAnimacijaAvatara")!=null){
				GameObject.Find("KontrolaAnimacijaAvatara").SendMessage("ZaustaviCekanje",1);
			}
		}

		prviUlaz = false;
		if(GameObject.Find("KontrolaAnimacijaAvatara")!=null){
			GameObject.Find("KontrolaAnimacijaAvatara").SendMessage("UgasiSlushanje");
		}
		// Previews are reset to the stored committed values each time the screen opens, so
		// leftover previews from an earlier visit are dropped.
		BrojIzabranZid = PlayerPrefs.GetInt("SelektovanZidKupatilo",0);
		BrojTrenutanZid = BrojIzabranZid;
		BrojIzabranPod = PlayerPrefs.GetInt("SelektovanPodKupatilo",0);
		BrojTrenutanPod= BrojIzabranPod;
		BrojIzabranTepih = PlayerPrefs.GetInt("SelektovanTepihKupatilo",0);
		BrojTrenutanTepih= BrojIzabranTepih;
		brojIzabranaVrata = PlayerPrefs.GetInt("SelektovanaVrataKupatilo",0);
		BrojTrenutnaVrata = brojIzabranaVrata;
		
		// Opens on category 0, which also reapplies every committed texture and refreshes the
		// action button.
		Selektuj(0);
		PodesiNotifikacijeNovihStvari();
	}
	
	/// <summary>
	/// Reverts previews to committed values when hidden, but only while the static
	/// GPlaySkripta.mozeDisable flag is set.
	/// </summary>
	void OnDisable(){
		if(GPlaySkripta.mozeDisable){
			VratiNaOdabrane();		
		}
	}
	
	
	/// <summary>
	/// Casts up to 30 units from HudCamera through the given screen point and returns the hit
	/// object's name, or an empty string on a miss, so the later Contains("Duggme") checks fail on
	/// empty space.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	 {
	     RaycastHit hit;
		 Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
	     if (Physics.Raycast(ray, out hit, 30.0f))
	     {
	         return hit.transform.name;
	     }
		 
	     return "";
	 }
	
	
	/// <summary>
	/// Name captured on press so that release acts on the same object, even if the pointer has
	/// moved.
	/// </summary>
	string pom = "";
	
	/// <summary>
	/// Plays the click_Button clip at double speed, only when Onoff is 1 and the object's name
	/// contains "Duggme".
	/// </summary>
	void AnimateButton(GameObject btn,int Onoff){
		if(Onoff == 1){
			if(btn.name.Contains("Duggme")){
				btn.GetComponent<Animation>()["click_Button"].speed = 2;
				btn.GetComponent<Animation>().Play("click_Button");
			}
		}
		else{
			if(btn.name.Contains("Duggme")){
			}
		}
	}
	
	/// <summary>
	/// Counts, per category, the indices from 9 to 19 whose unlock level is reached and whose
	/// "...KupatiloNew"+i key is absent. Only the key's presence is read, never its value. Example
	/// at level 12: Zid indices 9 (level 3) and 10 (level 10) qualify and 11 (level 17) does not,
	/// so the badge shows at most 2.
	/// </summary>
	private void PodesiNotifikacijeNovihStvari(){
		
		brojNovihZidova = 0;
		brojNovihTepih = 0;
		brojNovihPod = 0;
		brojNovihVrata = 0;
		
		
		for(int i=9; i < ZidoviLeveli.Length;i++){
			if(ZidoviLeveli[i] <= LevelKontroler.level  && !PlayerPrefs.HasKey ("ZidoviKupatiloNew"+i)){
				brojNovihZidova++;
			}
		}
		
		for(int i=9; i < TepisiLeveli.Length;i++){

			if(TepisiLeveli[i] <= LevelKontroler.level  && !PlayerPrefs.HasKey ("TepisiKupatiloNew"+i)){

				brojNovihTepih++;
			}
		}
		
		for(int i=9; i < PodoviLeveli.Length;i++){
			if(PodoviLeveli[i] <= LevelKontroler.level  && !PlayerPrefs.HasKey ("PodoviKupatiloNew"+i)){
				brojNovihPod++;
			}
		}
		
		for(int i=9; i < VrataLeveli.Length;i++){
			if(VrataLeveli[i] <= LevelKontroler.level && !PlayerPrefs.HasKey ("VrataKupatiloNew"+i)){
				brojNovihVrata++;
			}
		}
		// Each badge is shown only with a non-zero count, written into the TextMesh on its child
		// at index 1.
		if(brojNovihZidova > 0){
			notifZid.SetActive(true);
			notifZid.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihZidova.ToString();
		}
		else{
			notifZid.SetActive(false);
		}
		if(brojNovihTepih > 0){
			notifTepih.SetActive(true);
			notifTepih.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihTepih.ToString();
		}
		else{
			notifTepih.SetActive(false);
		}
		if(brojNovihPod > 0){
			notifPod.SetActive(true);
			notifPod.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihPod.ToString();
		}
		else{
			notifPod.SetActive(false);
		}
		if(brojNovihVrata > 0){
			notifVrata.SetActive(true);
			notifVrata.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihVrata.ToString();
		}
		else{
			notifVrata.SetActive(false);
		}
			
		// Counters are zeroed again so that no stale count survives past this call.
		brojNovihZidova = 0;
		brojNovihTepih = 0;
		brojNovihPod = 0;
		brojNovihVrata = 0;
	}
	
	/// <summary>
	/// Uses the same rule as the badge count but stops at the first match. It stores that index in
	/// noviBroj and returns true; arg picks the category with the TrenutnoSelektovan numbering. The
	/// log line after each loop runs only when nothing matched.
	/// </summary>
	private bool IspitajSledeciElement(int arg){
		if(arg == 0){
			for(int i = 9; i < ZidoviLeveli.Length;i++){
				if(ZidoviLeveli[i] <= LevelKontroler.level && !PlayerPrefs.HasKey ("ZidoviKupatiloNew"+i)){
					noviBroj = i;
					return true;
				}
			}
			Debug.Log("********* Novi Zid Kupatilo JE *********** "+noviBroj);
		}
		else if(arg == 1){
			for(int i = 9; i < PodoviLeveli.Length;i++){
				if(PodoviLeveli[i] <= LevelKontroler.level  && !PlayerPrefs.HasKey ("PodoviKupatiloNew"+i)){
					noviBroj = i;
					return true;
				}
			}
			Debug.Log("********* Novi POD Kupatilo JE *********** "+noviBroj);
		}
		else if(arg == 2){
			for(int i = 9; i < TepisiLeveli.Length;i++){
				if(TepisiLeveli[i] <= LevelKontroler.level  && !PlayerPrefs.HasKey ("TepisiKupatiloNew"+i)){
					noviBroj = i;
					return true;
				}
			}
			Debug.Log("********* Novi TEPIH JE *********** "+noviBroj);
		}
		else if(arg == 3){
			for(int i = 9; i < VrataLeveli.Length;i++){
				if(VrataLeveli[i] <= LevelKontroler.level  && !PlayerPrefs.HasKey ("VrataKupatiloNew"+i)){
					noviBroj = i;
					return true;
				}
			}
			Debug.Log("********* Nova Vrata Kupatilo *********** "+noviBroj);
		}
		
		return false;
		
	}

	void Update () {
		
		// Escape dismisses the overlay flagged in Komunikacija first; otherwise it leaves this
		// screen, unless either the not-enough-coins or the locked dialog is open.
		if(Input.GetKeyUp(KeyCode.Escape)){
			
			if(Komunikacija.Chartboost){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else{
				if (!notEnoughtEkran.activeInHierarchy && !lockeduntilLevel.activeInHierarchy) {
					GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKupatilo");

				}
			}
		}

		// Press starts the button animation; the action itself waits for the release.
		if(Input.GetMouseButtonDown( 0)){
			rez = RaycastFunct(Input.mousePosition);
			
			
			if(rez.Contains("Duggme")){
				AnimacijaDugmeta(rez,0);
			}
		}
		else if(Input.GetMouseButtonUp( 0)){
			
			// The action runs only when press and release both hit the same object whose name
			// contains "Duggme", which lets a drag off a button cancel it.
			if(rez.Contains("Duggme")){
				string rez2 = RaycastFunct(Input.mousePosition);
					
				if(rez == rez2){
					
					// A category button selects its category if needed, then advances the preview
					// at once. If an unseen unlocked item exists it jumps there, otherwise it
					// steps by one. Example: committed Zid 4, tapped from another category:
					// Selektuj(0) resets the preview to 4, nothing is new, so the preview becomes
					// 5.
					if(rez2 == "ZidDuggme"){
						ctrlZvuka.PustiZvuk(8);
						
						if(TrenutnoSelektovan == 0){
							
							if(IspitajSledeciElement(TrenutnoSelektovan)){
								PromeniZidDesno(1);
							}
							else{
								PromeniZidDesno(2);
							}
							ProveriDeo();
						}
						else{
							Selektuj(0);
							
							if(IspitajSledeciElement(TrenutnoSelektovan)){
								PromeniZidDesno(1);
							}
							else{
								PromeniZidDesno(2);
							}
							
							ProveriDeo();
						}
					}
					else if(rez2 == "PodDuggme"){
						ctrlZvuka.PustiZvuk(8);
						if(TrenutnoSelektovan == 1){

							if(IspitajSledeciElement(TrenutnoSelektovan)){
								PromeniPodDesno(1);
							}
							else{
								PromeniPodDesno(2);
							}
							
							ProveriDeo();
						}
						else{
							Selektuj(1);							
							if(IspitajSledeciElement(TrenutnoSelektovan)){
								PromeniPodDesno(1);
							}
							else{
								PromeniPodDesno(2);
							}
							ProveriDeo();
						}
					}
					else if(rez2 == "TepihDuggme"){
						ctrlZvuka.PustiZvuk(8);
						if(TrenutnoSelektovan == 2){
							
							if(IspitajSledeciElement(TrenutnoSelektovan)){
								PromeniTepihDesno(1);
							}
							else{
								PromeniTepihDesno(2);
							}
							
							ProveriDeo();
						}
						else{
							Selektuj(2);
							
							if(IspitajSledeciElement(TrenutnoSelektovan)){
								PromeniTepihDesno(1);
							}
							else{
								PromeniTepihDesno(2);
							}
							
							ProveriDeo();
						}
					}
					else if(rez2 == "VrataDuggme"){
						ctrlZvuka.PustiZvuk(8);
						if(TrenutnoSelektovan == 3){
							
							if(IspitajSledeciElement(TrenutnoSelektovan)){
								PromeniVrataDesno(1);
							}
							else{
								PromeniVrataDesno(2);
							}
							
							ProveriDeo();
						}
						else{
							Selektuj(3);
							
							if(IspitajSledeciElement(TrenutnoSelektovan)){
								PromeniVrataDesno(1);
							}
							else{
								PromeniVrataDesno(2);
							}
							
							ProveriDeo();
						}
					}
					else if(rez2 == "StrelicaLevoDuggme"){
						ctrlZvuka.PustiZvuk(8);
						PromeniLevo();
						ProveriDeo();
					}
					else if(rez2 == "StrelicaDesnoDuggme"){
						ctrlZvuka.PustiZvuk(8);
						PromeniDesno();
						ProveriDeo();
					}
					else if(rez2 == "ZakljucanoDuggme"){
						ctrlZvuka.PustiZvuk(5);
						Debug.Log("zakljucano je kupi ga skuplje");
						ZakljucanoJe();
					}
					else if(rez2 == "OtkljucanoDuggme"){
						ctrlZvuka.PustiZvuk(8);
						Debug.Log("otkljucano je kupi ga");
						OtkljucanoJeKupi();
					}
					else if(rez2 == "UpaljenoDuggme"){
						ctrlZvuka.PustiZvuk(8);
						Debug.Log("otkljucano je i kupljeno podesi ovaj deo");
						IzaberiDeo();
						ProveriDeo();
					}
					else if(rez2=="CloseDuggme"){
						ctrlZvuka.PustiZvuk(0);
						GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKupatilo");
					}
					else if(rez2 == "CoinsHolderDuggme"){
						ctrlZvuka.PustiZvuk(0);
						if(GameObject.Find("Komunikacija")!=null){
							GameObject.Find("Komunikacija").SendMessage("LogujFBDogadjaj","OtvaraShopIzDecorKupatilaSobe");
						}
						if(GameObject.Find("Komunikacija")!=null){
							GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","OtvaraShopIzDecorKupatilaSobe");
						}
						GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
					}
				
					
					
					// Recounted after every matched click, because ProveriDeo may just have
					// written a New key.
					PodesiNotifikacijeNovihStvari();
				}
			}
			// Runs on every release, even when no action ran, so a pressed animation never stays
			// stuck.
			AnimacijaDugmeta(rez,1);
		}
		
	}	
	
	/// <summary>
	/// Buys the previewed item of the active category if kontrolaNovcica accepts its price. The
	/// item is committed and the buttons refreshed before the purchase key is written. ProveriDeo
	/// does not need that key here because the preview now equals the committed index.
	/// </summary>
	void OtkljucanoJeKupi(){
			if(TrenutnoSelektovan == 0){
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneZidoviKupatilo[BrojTrenutanZid])){
				IzaberiDeo();
				ProveriDeo();
				// Only the key's presence is read later, in ProveriDeo, where it counts as owned
				// even if the unlock level is not reached.
				PlayerPrefs.SetString("ZidoviKupatilo"+BrojTrenutanZid.ToString(),"aaa");
			}
			else{
				PrikaziNemaPare();
			}
		}
		else if(TrenutnoSelektovan == 1){
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(cenePodoviKupatilo[BrojTrenutanPod])){
				IzaberiDeo();
				ProveriDeo();
				PlayerPrefs.SetString("PodoviKupatilo"+BrojTrenutanPod.ToString(),"aaa");
			}
			else{
				PrikaziNemaPare();
			}
		}
		else if(TrenutnoSelektovan == 2){
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneTepisiKupatilo[BrojTrenutanTepih])){
				IzaberiDeo();
				ProveriDeo();
				PlayerPrefs.SetString("TepisiKupatilo"+BrojTrenutanTepih.ToString(),"aaa");
			}
			else{
				PrikaziNemaPare();
			}
		}
		else if(TrenutnoSelektovan == 3){
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneVrataKupatilo[BrojTrenutnaVrata])){
				IzaberiDeo();
				ProveriDeo();
				PlayerPrefs.SetString("VrataKupatilo"+BrojTrenutnaVrata.ToString(),"aaa");
			}
			else{
				PrikaziNemaPare();
			}
		}
	}
	
	void PrikaziNemaPare(){
		Debug.Log("nema novcice");
		GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliNotEnoughCoinsDijalog");
	}
	
	/// <summary>
	/// Passes the previewed item's unlock level, price, both key prefixes and index to the locked
	/// dialog through static fields on KontrolaProtokaKrozEkrane. Those fields must be set before
	/// the message below is sent.
	/// </summary>
	void ZakljucanoJe(){
		if(TrenutnoSelektovan == 0){
			KontrolaProtokaKrozEkrane.kojiLevel = ZidoviLeveli[BrojTrenutanZid];
			KontrolaProtokaKrozEkrane.cena = ceneZidoviKupatilo[BrojTrenutanZid];
			KontrolaProtokaKrozEkrane.stajeselektovano = "ZidoviKupatilo";
			KontrolaProtokaKrozEkrane.stajeselektovano1 = "ZidoviKupatiloNew";
			KontrolaProtokaKrozEkrane.kojipatern = BrojTrenutanZid;
		}
		else if(TrenutnoSelektovan == 1){
			KontrolaProtokaKrozEkrane.kojiLevel = PodoviLeveli[BrojTrenutanPod];
			KontrolaProtokaKrozEkrane.cena = cenePodoviKupatilo[BrojTrenutanPod];
			KontrolaProtokaKrozEkrane.stajeselektovano = "PodoviKupatilo";
			KontrolaProtokaKrozEkrane.stajeselektovano1 = "PodoviKupatiloNew";
			KontrolaProtokaKrozEkrane.kojipatern =BrojTrenutanPod;
		}
		else if(TrenutnoSelektovan == 2){
			KontrolaProtokaKrozEkrane.kojiLevel = TepisiLeveli[BrojTrenutanTepih];
			KontrolaProtokaKrozEkrane.cena = ceneTepisiKupatilo[BrojTrenutanTepih];
			KontrolaProtokaKrozEkrane.stajeselektovano = "TepisiKupatilo";
			KontrolaProtokaKrozEkrane.stajeselektovano1 = "TepisiKupatiloNew";
			KontrolaProtokaKrozEkrane.kojipatern =BrojTrenutanTepih;
		}
		else if(TrenutnoSelektovan == 3){
			KontrolaProtokaKrozEkrane.kojiLevel = VrataLeveli[BrojTrenutnaVrata];
			KontrolaProtokaKrozEkrane.cena = ceneVrataKupatilo[BrojTrenutnaVrata];
			KontrolaProtokaKrozEkrane.stajeselektovano = "VrataKupatilo";
			KontrolaProtokaKrozEkrane.stajeselektovano1 = "VrataKupatiloNew";
			KontrolaProtokaKrozEkrane.kojipatern = BrojTrenutnaVrata;
		}
		
		GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliLockedUntilLevelDijalog");
		
	}
	/// <summary>
	/// While an unseen unlocked item exists, left jumps to it just like right does, because
	/// IspitajSledeciElement is checked before any stepping.
	/// </summary>
	public void PromeniLevo(){
		
		if(TrenutnoSelektovan == 0){
			if(IspitajSledeciElement(TrenutnoSelektovan)){
				PromeniZidLevo(1);
			}
			else{
				PromeniZidLevo(2);	
			}
		}
		else if(TrenutnoSelektovan == 1){
			if(IspitajSledeciElement(TrenutnoSelektovan)){
				PromeniPodLevo(1);
			}
			else{
				PromeniPodLevo(2);	
			}		
		}
		else if(TrenutnoSelektovan == 2){
			if(IspitajSledeciElement(TrenutnoSelektovan)){
				PromeniTepihLevo(1);
			}
			else{
				PromeniTepihLevo(2);	
			}
		}
		else if(TrenutnoSelektovan == 3){
			if(IspitajSledeciElement(TrenutnoSelektovan)){
				PromeniVrataLevo(1);
			}
			else{
				PromeniVrataLevo(2);	
			}
		}
	}
	public void PromeniDesno(){
		if(TrenutnoSelektovan == 0){
			if(IspitajSledeciElement(TrenutnoSelektovan)){
				PromeniZidDesno(1);
			}
			else{
				PromeniZidDesno(2);	
			}
		}
		else if(TrenutnoSelektovan == 1){
			if(IspitajSledeciElement(TrenutnoSelektovan)){
				PromeniPodDesno(1);
			}
			else{
				PromeniPodDesno(2);	
			}		
		}
		else if(TrenutnoSelektovan == 2){			
			if(IspitajSledeciElement(TrenutnoSelektovan)){
				PromeniTepihDesno(1);
			}
			else{
				PromeniTepihDesno(2);	
			}
		}
		else if(TrenutnoSelektovan == 3){
			if(IspitajSledeciElement(TrenutnoSelektovan)){
				PromeniVrataDesno(1);
			}
			else{
				PromeniVrataDesno(2);	
			}
		}
	}
	/// <summary>
	/// Makes deo the active category: it shows only that highlight and sets the treperiDugme
	/// animator bool on each highlight's grandparent, true for the active one and false for the
	/// others. It then reverts all previews and refreshes the action button.
	/// </summary>
	public void Selektuj(int deo){
		TrenutnoSelektovan = deo;
		for(int i=0; i<4;i++){
			if(i == deo){
				// GameObject.Find is looked up by this name and returns only active objects, so
				// inactive ones are skipped by the null check.
				string ime = PlaviDugmici[i].transform.parent.parent.gameObject.name;
				PlaviDugmici[i].SetActive(true);
				
				if(GameObject.Find(ime)!=null && GameObject.Find(ime).GetComponent<Animator>() != null){
					GameObject.Find(ime).GetComponent<Animator>().SetBool("treperiDugme",true);
				}
			}
			else{
				PlaviDugmici[i].SetActive(false);
				
				string ime = PlaviDugmici[i].transform.parent.parent.gameObject.name;
				if(GameObject.Find(ime)!=null && GameObject.Find(ime).GetComponent<Animator>() != null){
					GameObject.Find(ime).GetComponent<Animator>().SetBool("treperiDugme",false);
				}
			}
		}
		// Resets every category, not only deo, so switching categories drops any uncommitted
		// preview.
		VratiNaOdabrane();
		ProveriDeo();
	}
	
	/// <summary>
	/// Plays a sound and commits the previewed index of the active category; it does no price or
	/// level check of its own.
	/// </summary>
	public void IzaberiDeo(){
		ctrlZvuka.PustiZvuk(59);
		if(TrenutnoSelektovan == 0){
			IzaberiZid();		
		}
		else if(TrenutnoSelektovan == 1){
			IzaberiPod();
		}
		else if(TrenutnoSelektovan == 2){	
			IzaberiTepih();
		}
		else if(TrenutnoSelektovan == 3){
			IzaberiVrata();
		}
	}
	
	/// <summary>
	/// With arg 1 the index jumps to noviBroj, which is always 9 to 19. Otherwise it steps by one,
	/// wrapping 19 to 0 here and 0 to 19 in the left variants, which matches the 20-entry tables.
	/// </summary>
	public void PromeniVrataDesno(int arg){
		if(arg == 1){
			BrojTrenutnaVrata = noviBroj;
		}
		else{
			BrojTrenutnaVrata++;
		}
		if(BrojTrenutnaVrata > 19){
			BrojTrenutnaVrata = 0;
		}
		PrebaciSlikuVrata(BrojTrenutnaVrata);
	}
	public void PromeniVrataLevo(int arg){
		if(arg == 1){
			BrojTrenutnaVrata = noviBroj;
		}
		else{
			BrojTrenutnaVrata--;
		}
		if(BrojTrenutnaVrata < 0){
			BrojTrenutnaVrata = 19;
		}
		PrebaciSlikuVrata(BrojTrenutnaVrata);
	}
	public void PromeniTepihDesno(int arg){
		if(arg == 1){
			BrojTrenutanTepih = noviBroj;
		}
		else{
			BrojTrenutanTepih++;
		}
		if(BrojTrenutanTepih > 19){
			BrojTrenutanTepih = 0;	
		}
		PrebaciSlikuTepih(BrojTrenutanTepih);
	}
	public void PromeniTepihLevo(int arg){
		if(arg == 1){
			BrojTrenutanTepih = noviBroj;
		}
		else{
			BrojTrenutanTepih--;
		}
		if(BrojTrenutanTepih < 0){
			BrojTrenutanTepih = 19;	
		}
		PrebaciSlikuTepih(BrojTrenutanTepih);
	}
	public void PromeniPodDesno(int arg){
		if(arg == 1){
			BrojTrenutanPod = noviBroj;
		}
		else{
			BrojTrenutanPod++;
		}
		if(BrojTrenutanPod > 19){
			BrojTrenutanPod = 0;	
		}
		PrebaciSlikuPod(BrojTrenutanPod);
	}
	public void PromeniPodLevo(int arg){
		if(arg == 1){
			BrojTrenutanPod = noviBroj;
		}
		else{
			BrojTrenutanPod--;
		}
		if(BrojTrenutanPod < 0){
			BrojTrenutanPod = 19;	
		}
		PrebaciSlikuPod(BrojTrenutanPod);
	}
	public void PromeniZidDesno(int arg){
		if(arg == 1){
			BrojTrenutanZid = noviBroj;
		}
		else{
			BrojTrenutanZid++;
		}
		if(BrojTrenutanZid > 19){
			BrojTrenutanZid = 0;	
		}
		PrebaciSlikuZid(BrojTrenutanZid);
	}
	public void PromeniZidLevo(int arg){
		if(arg == 1){
			BrojTrenutanZid = noviBroj;
		}
		else{
			BrojTrenutanZid--;
		}
		if(BrojTrenutanZid < 0){
			BrojTrenutanZid = 19;	
		}
		PrebaciSlikuZid(BrojTrenutanZid);
	}
	/// <summary>
	/// The four Izaberi* methods each copy the preview into the committed index and persist it
	/// under its Selektovan*Kupatilo key.
	/// </summary>
	private void IzaberiTepih(){
		BrojIzabranTepih = BrojTrenutanTepih;
		PlayerPrefs.SetInt("SelektovanTepihKupatilo",BrojIzabranTepih);
		
	}
	private void IzaberiZid(){
		BrojIzabranZid = BrojTrenutanZid;
		PlayerPrefs.SetInt("SelektovanZidKupatilo",BrojIzabranZid);
	}
	private void IzaberiPod(){
		BrojIzabranPod = BrojTrenutanPod;
		PlayerPrefs.SetInt("SelektovanPodKupatilo",BrojIzabranPod);
	}
	private void IzaberiVrata(){
		brojIzabranaVrata = BrojTrenutnaVrata;
		PlayerPrefs.SetInt("SelektovanaVrataKupatilo",brojIzabranaVrata);
		
	}
	/// <summary>
	/// Loads the texture named by the index from Resources and scales it with the Tepih tiling
	/// table. Example: index 4 gives scale (1,1).
	/// </summary>
	private void PrebaciSlikuTepih(int broj){
		TepihMat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniTepisiKupatilo/"+broj.ToString())as Texture2D;
		TepihMat.mainTextureScale = new Vector2(TilingXTepisi[broj],TilingXTepisi[broj]);
		// Frees the texture that was replaced if nothing still references it.
		Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// The same texture and scale go onto both Zid materials. Example: index 15 has tiling 3, which
	/// doubles to (6,6).
	/// </summary>
	private void PrebaciSlikuZid(int broj){
		ZidMat.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/"+broj.ToString())as Texture2D;
		ZidMat.mainTextureScale = new Vector2(TilingXZid[broj]*2,TilingXZid[broj]*2);
		ZidStraneMat.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/"+broj.ToString())as Texture2D;
		ZidStraneMat.mainTextureScale = new Vector2(TilingXZid[broj]*2,TilingXZid[broj]*2);
		Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// One texture goes onto all three Pod and tile materials with the same scale. Example: index 2
	/// has scale (30,30).
	/// </summary>
	private void PrebaciSlikuPod(int broj){
		PodoviMat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniPlocice/"+broj.ToString())as Texture2D;
		PodoviMat.mainTextureScale = new Vector2(TilingXPodovi[broj],TilingXPodovi[broj]);
		Plocice1Mat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniPlocice/"+broj.ToString())as Texture2D;
		Plocice1Mat.mainTextureScale = new Vector2(TilingXPodovi[broj],TilingXPodovi[broj]);
		Plocice2Mat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniPlocice/"+broj.ToString())as Texture2D;
		Plocice2Mat.mainTextureScale = new Vector2(TilingXPodovi[broj],TilingXPodovi[broj]);
		Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// Only the texture changes here; no scale is set for Vrata.
	/// </summary>
	private void PrebaciSlikuVrata(int broj){
		VrataMat.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/Vrata/"+broj.ToString())as Texture2D;
		Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// Reapplies all four committed textures and syncs the previews to them. It writes the
	/// committed indices back to PlayerPrefs, so values loaded as the default 0 become stored keys.
	/// </summary>
	public void VratiNaOdabrane(){
		PrebaciSlikuZid(BrojIzabranZid);
		BrojTrenutanZid = BrojIzabranZid;
		PrebaciSlikuPod(BrojIzabranPod);
		BrojTrenutanPod = BrojIzabranPod;
		PrebaciSlikuTepih(BrojIzabranTepih);
		BrojTrenutanTepih = BrojIzabranTepih;
		PrebaciSlikuVrata(brojIzabranaVrata);
		BrojTrenutnaVrata = brojIzabranaVrata;
			
		PlayerPrefs.SetInt("SelektovanZidKupatilo",BrojIzabranZid);
		PlayerPrefs.SetInt("SelektovanPodKupatilo",BrojIzabranPod);
		PlayerPrefs.SetInt("SelektovanTepihKupatilo",BrojIzabranTepih);	
		PlayerPrefs.SetInt("SelektovanaVrataKupatilo",brojIzabranaVrata);	
	}
	
	/// <summary>
	/// Sets the action button for the previewed index of the active category, along with its
	/// unlock-level and price texts.
	/// </summary>
	public void ProveriDeo(){
		bool fixPlayerPref = false;
		
		if(TrenutnoSelektovan == 0){
			
			// Already committed: state 0, which comes before any ownership check.
			if(BrojTrenutanZid == BrojIzabranZid){
				PromeniDugme(0);
			}
			else if(ZidoviLeveli[BrojTrenutanZid] <= LevelKontroler.level || PlayerPrefs.HasKey("ZidoviKupatilo"+BrojTrenutanZid.ToString())){
				// Purchased, or index 0, which is always free: state 1, commit without paying.
				if(PlayerPrefs.HasKey("ZidoviKupatilo"+BrojTrenutanZid.ToString()) || BrojTrenutanZid == 0){
					PromeniDugme(1);
				}
				else{				
					// Unlocked but not bought: state 2. Its New key is written the first time it
					// is previewed, which takes it out of the badge count and the arrow jump.
					// Example: Zid 10 at level 12 writes ZidoviKupatiloNew10 once, and NewStuff
					// shows only on that call.
					if(ZidoviLeveli[BrojTrenutanZid] > 1 && !PlayerPrefs.HasKey("ZidoviKupatiloNew"+BrojTrenutanZid.ToString())){
						PlayerPrefs.SetString("ZidoviKupatiloNew"+BrojTrenutanZid.ToString(), "aaa");
						fixPlayerPref = true;
					}
					PromeniDugme(2);
				}
			}
			else{
				PromeniDugme(3);
			}
			
			// Texts are updated in every state, so locked items also show their required level and
			// price.
			unlocksAtText.text = ZidoviLeveli[BrojTrenutanZid].ToString();
			cenaItemaText.text = ceneZidoviKupatilo[BrojTrenutanZid].ToString();
			cenaItema2Text.text = ceneZidoviKupatilo[BrojTrenutanZid].ToString();
			
		}
		else if(TrenutnoSelektovan == 1){
			if(BrojTrenutanPod == BrojIzabranPod){
				PromeniDugme(0);
			}
			else if(PodoviLeveli[BrojTrenutanPod] <= LevelKontroler.level || PlayerPrefs.HasKey("PodoviKupatilo"+BrojTrenutanPod.ToString())){
				if(PlayerPrefs.HasKey("PodoviKupatilo"+BrojTrenutanPod.ToString()) || BrojTrenutanPod == 0){
					PromeniDugme(1);
				}
				else{
					
					if(PodoviLeveli[BrojTrenutanPod] > 1 && !PlayerPrefs.HasKey("PodoviKupatiloNew"+BrojTrenutanPod.ToString())){
						PlayerPrefs.SetString("PodoviKupatiloNew"+BrojTrenutanPod.ToString(), "aaa");
						fixPlayerPref = true;
					}
					PromeniDugme(2);
				}
			}
			else{
				PromeniDugme(3);
			}
			
			unlocksAtText.text = PodoviLeveli[BrojTrenutanPod].ToString();
			cenaItemaText.text = cenePodoviKupatilo[BrojTrenutanPod].ToString();
			cenaItema2Text.text = cenePodoviKupatilo[BrojTrenutanPod].ToString();
			
		}
		else if(TrenutnoSelektovan == 2){
			if(BrojTrenutanTepih == BrojIzabranTepih){
				PromeniDugme(0);
			}
			else if(TepisiLeveli[BrojTrenutanTepih] <= LevelKontroler.level || PlayerPrefs.HasKey("TepisiKupatilo"+BrojTrenutanTepih.ToString())){
				if(PlayerPrefs.HasKey("TepisiKupatilo"+BrojTrenutanTepih.ToString()) || BrojTrenutanTepih == 0){
					PromeniDugme(1);
				}
				else{
					if(TepisiLeveli[BrojTrenutanTepih] > 1 && !PlayerPrefs.HasKey("TepisiKupatiloNew"+BrojTrenutanTepih.ToString())){
						PlayerPrefs.SetString("TepisiKupatiloNew"+BrojTrenutanTepih.ToString(), "aaa");
						fixPlayerPref = true;
					}
					PromeniDugme(2);
				}
			}
			else{
				PromeniDugme(3);
			}
			
			unlocksAtText.text = TepisiLeveli[BrojTrenutanTepih].ToString();
			cenaItemaText.text = ceneTepisiKupatilo[BrojTrenutanTepih].ToString();
			cenaItema2Text.text = ceneTepisiKupatilo[BrojTrenutanTepih].ToString();
		}
		else if(TrenutnoSelektovan == 3){
			if(BrojTrenutnaVrata == brojIzabranaVrata){
				PromeniDugme(0);
			}
			else if(VrataLeveli[BrojTrenutnaVrata] <= LevelKontroler.level || PlayerPrefs.HasKey("VrataKupatilo"+BrojTrenutnaVrata.ToString())){
				if(PlayerPrefs.HasKey("VrataKupatilo"+BrojTrenutnaVrata.ToString()) || BrojTrenutnaVrata == 0){
					PromeniDugme(1);
				}
				else{
					if(VrataLeveli[BrojTrenutnaVrata] > 1 && !PlayerPrefs.HasKey("VrataKupatiloNew"+BrojTrenutnaVrata.ToString())){
						PlayerPrefs.SetString("VrataKupatiloNew"+BrojTrenutnaVrata.ToString(), "aaa");
						fixPlayerPref = true;
					}
					PromeniDugme(2);
				}
			}
			else{
				PromeniDugme(3);
			}
			
			unlocksAtText.text = VrataLeveli[BrojTrenutnaVrata].ToString();
			cenaItemaText.text = ceneVrataKupatilo[BrojTrenutnaVrata].ToString();
			cenaItema2Text.text = ceneVrataKupatilo[BrojTrenutnaVrata].ToString();
		}
		
		// Chooses NewStuff's visibility from the New-key marking done earlier in this same call.
		if(fixPlayerPref){
			fixPlayerPref = false;
			
			NewStuff.SetActive(true);
		}else{
			NewStuff.SetActive(false);
		}
	}
	
	/// <summary>
	/// Resets all four action buttons to unit scale and activates only the one at index koji.
	/// </summary>
	public void PromeniDugme(int koji){
		
		for(int i=0; i<4;i++){
			DugmiciSelect[i].transform.localScale = new Vector3(1f,1f,1f);
			
			if(i == koji){
				DugmiciSelect[i].SetActive(true);
			}
			else{
				DugmiciSelect[i].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Commits the previewed item and refreshes the buttons without any coin check or purchase key;
	/// it is public and has no caller within this class.
	/// </summary>
	public void PodesiPosleSkupljeKupovine(){
		
		IzaberiDeo();
		ProveriDeo();
		
	}
	
	/// <summary>
	/// With on 0 it records arg in pom and sets dugmePritisnuto. The five blinking buttons also
	/// stop treperiDugme while held.
	/// </summary>
	private void AnimacijaDugmeta(string arg,int on){
		if(on == 0){
			pom = arg;
			
			if(pom=="ZidDuggme" || pom== "PodDuggme" || pom== "TepihDuggme" || pom== "VrataDuggme" || pom== "CoinsHolderDuggme"){
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme",false);
			}
			}
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else{
			//gotovo pritisnuto
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
					// Release uses pom from the press rather than arg, so the object that was
					// pressed is always the one restored.
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
			// After release, treperiDugme is set to true on each of these five buttons, whichever
			// category is active.
			if(pom=="ZidDuggme" || pom== "PodDuggme" || pom== "TepihDuggme" || pom== "VrataDuggme" || pom== "CoinsHolderDuggme"){
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme",true);
			}
			}
		}
		
	}
}
