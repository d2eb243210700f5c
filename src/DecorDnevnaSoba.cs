/*
 * Runs the living-room decoration screen, where the player previews and picks one of ten textures
 * for each of three parts: walls, floor and carpet. Update turns a click through the HUD camera
 * into a button name and dispatches on it. Part and arrow buttons move a preview index, the
 * PrebaciSliku methods load that texture into a shared material, and ProveriDeo decides which of
 * four action buttons to show. Each part keeps a previewed index and a saved index; the saved one
 * is stored in PlayerPrefs along with per-item bought and seen flags. IspitajSledeciElement must
 * run before a jump, because it sets noviBroj, which the Promeni methods read. Switching part or
 * leaving the screen calls VratiNaOdabrane, which restores the saved choices and drops unsaved
 * previews.
 */
using UnityEngine;

public class DecorDnevnaSoba : MonoBehaviour {


	public ZvuciSve ctrlZvuka;
	public GameObject NewStuff;
	/// <summary>
	/// Extra wall objects, indexed by wall number. PrebaciSlikuZid leaves only the entry for the
	/// shown wall active, so it needs an entry for each index from 0 to 9.
	/// </summary>
	public GameObject[] dodaciZaZidove;
	
	/// <summary>
	/// The four action buttons, indexed by the state that ProveriDeo picks: 0 already chosen, 1
	/// owned, 2 unlocked but not bought, 3 locked by level.
	/// </summary>
	public GameObject[] DugmiciSelect;
	/// <summary>
	/// Highlight markers for the wall, floor and carpet buttons, in that order. Selektuj also uses
	/// each marker's grandparent name to find the Animator that makes the button blink.
	/// </summary>
	public GameObject[] PlaviDugmici;

	public Camera HudCamera;

	/// <summary>
	/// Name hit on mouse-down. On mouse-up the click only counts when the same name is hit again,
	/// so sliding off a button cancels the click.
	/// </summary>
	private string rez;

	public CoinsKontroler kontrolaNovcica;

	public TextMesh unlocksAtText;
	public TextMesh cenaItemaText;
	public TextMesh cenaItema2Text;

	/// <summary>
	/// The part being edited: 0 walls, 1 floor, 2 carpet. Every per-part branch below switches on
	/// this value.
	/// </summary>
	private int TrenutnoSelektovan;

	public Material ZidMat;
	private int BrojTrenutanZid;  // trenutno selektovano
	private int BrojIzabranZid;  // ono sto je sacuvano

	public Material PodoviMat;
	private int BrojTrenutanPod;  // trenutno selektovano
	private int BrojIzabranPod;  // ono sto je sacuvano

	private int BrojTrenutanTepih;  // trenutno selektovano
	private int BrojIzabranTepih;  // ono sto je sacuvano

	public Material TepihMat;

	public GameObject notEnoughtEkran;
	public GameObject lockeduntilLevel;

	public TextMesh brojTXTZid;
	public TextMesh brojTXTTepih;
	public TextMesh brojTXTPod;

	public GameObject notifZid;
	public GameObject notifPod;
	public GameObject notifTepih;

	private int brojNovihZidova;
	private int brojNovihPodova;
	private int brojNovihTepiha;

	/// <summary>
	/// Level at which each wall index unlocks for coins. All per-item arrays share the same 0 to 9
	/// index as the texture file names, and the Promeni methods wrap at 9, so each array needs ten
	/// entries.
	/// </summary>
	private int[] DnevnaSobaLeveli = {1, 27, 34, 37, 44, 50, 58, 60, 64, 68};
	private int[] PodoviLeveli = {1, 1, 1, 1, 1, 30, 40, 48, 55, 61}; // kada otkljuca za novac
	private int[] TepisiLeveli = {1, 1, 1, 1, 1, 4, 14, 23, 32, 46}; // kada otkljuca za novac

	/// <summary>
	/// Coin price per index. It is shown in both price texts and checked on purchase. ProveriDeo
	/// treats index 0 as owned whatever its price.
	/// </summary>
	private int[] ceneZidoviDnevna = {1,500,700,800,900,1100,800,1200,1500,2000};
	private int[] cenePodoviDnevna = {1,50,100,150,150,200,250,300,400,500};
	private int[] ceneTepisiDnevna = {1,50,120,80,150,200,250,300,300,400};

	private int OtkljucanoDoZid = 5;

	/// <summary>
	/// Texture tiling per floor index, applied to mainTextureScale when that floor is previewed.
	/// The carpet pair below works the same way.
	/// </summary>
	private float[] TilingXPodovi = {1f,2f, 2f, 1f, 2f, 2f, 2f, 3f, 2f, 2f};
	private float[] TilingYPodovi = {1f,2f, 1f, 1f, 2f, 2f, 1f, 3f, 2f, 2f};

	private float[] TilingXTepisi = {3f,2f, 4f, 3f, 1f, 5f, 3f, 3f, 2f, 2f};
	private float[] TilingYTepisi = {2f,2f, 4f, 3f, 1f, 5f, 3f, 3f, 2f, 2f};

	private int OtkljucanoDoPod=3;

	/// <summary>
	/// The first OnEnable runs before Start, so the avatar message is skipped only on that first
	/// enable.
	/// </summary>
	private bool prviUlaz = true;

	/// <summary>
	/// Name of the button pressed last. AnimacijaDugmeta reads this on release instead of its
	/// argument.
	/// </summary>
	private string pom = string.Empty;

	//FOLDERI za SAVE U PREFS
	//ZidoviDnevna
	//PodoviDnevna
	//TepisiDnevna

	//ZidoviDnevnaNew
	//PodoviDnevnaNew
	//TepisiDnevnaNew

	//SelektovanTepihDnevna
	//SelektovanZidDnevna
	//SelektovanPodDnevna

	void Start () {
		// Loads the saved choices, applies their textures, then hides the screen. Deactivating the
		// object also triggers OnDisable.
		BrojIzabranZid = PlayerPrefs.GetInt("SelektovanZidDnevna", 0);
		BrojTrenutanZid = BrojIzabranZid;
		BrojIzabranPod =  PlayerPrefs.GetInt("SelektovanPodDnevna", 0);
		BrojTrenutanPod = BrojIzabranPod;
		BrojIzabranTepih = PlayerPrefs.GetInt("SelektovanTepihDnevna", 0);
		BrojTrenutanTepih = BrojIzabranTepih;
		VratiNaOdabrane();
		this.gameObject.SetActive(false);
	}

	void OnEnable()
	{
		// After the first enable, the avatar controller is told to stop waiting each time the
		// screen opens.
		if (!prviUlaz && GameObject.Find ("KontrolaAnimacijaAvatara") != null) {
			GameObject.Find ("KontrolaAnimacijaAvatara").SendMessage("ZaustaviCekanje",1);
		}

		prviUlaz = false;

		if (GameObject.Find ("KontrolaAnimacijaAvatara") != null) {
			GameObject.Find ("KontrolaAnimacijaAvatara").SendMessage("UgasiSlushanje");
		}

		// Re-reads the saved choices on every open so the preview indices start at what is stored.
		// Selecting walls then applies the textures and refreshes the action button.
		BrojIzabranZid = PlayerPrefs.GetInt("SelektovanZidDnevna", 0);
		BrojTrenutanZid = BrojIzabranZid;
		BrojIzabranPod =  PlayerPrefs.GetInt("SelektovanPodDnevna", 0);
		BrojTrenutanPod = BrojIzabranPod;
		BrojIzabranTepih = PlayerPrefs.GetInt("SelektovanTepihDnevna", 0);
		BrojTrenutanTepih = BrojIzabranTepih;

		Selektuj(0);

		PodesiNotifikacijeNovihStvari();
	}

	void OnDisable()
	{
		if(GPlaySkripta.mozeDisable)
		{
			VratiNaOdabrane();
		}

	}

	/// <summary>
	/// Casts a ray from the HUD camera through a screen point. It returns the name of the first
	/// collider within 30 units, or an empty string when nothing is hit. Update matches these names
	/// as strings, so renaming a button object changes what the button does.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		else
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// Plays the click animation at double speed, only when Onoff is 1 and the object's name
	/// contains Duggme.
	/// </summary>
	void AnimateButton(GameObject btn,int Onoff)
	{
		if(Onoff == 1)
		{
			if(btn.name.Contains("Duggme"))
			{
				btn.GetComponent<Animation>()["click_Button"].speed = 2.0f;				
				btn.GetComponent<Animation>().Play("click_Button");	
			}
		}
	}
	
	void Update () {

		// The back key first closes an open Chartboost overlay. Otherwise it returns to the living
		// room, unless the not-enough-coins or locked dialog is showing.
		if (Input.GetKeyUp(KeyCode.Escape)) {
		
			if(Komunikacija.Chartboost) {
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else {
				if(!notEnoughtEkran.activeInHierarchy && !lockeduntilLevel.activeInHierarchy) {
					GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuDnevnu");
				}
			}
		
		}

		// A press stores the hit name. The release acts only if the same button is still under the
		// pointer.
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			if(rez.Contains("Duggme"))
			{
				AnimacijaDugmeta (rez,0);
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			
			if(rez.Contains("Duggme"))
			{
				string refreshed;
				refreshed = RaycastFunct(Input.mousePosition);
				if(rez == refreshed)
				{
					// Pressing the part that is already selected jumps to its next new item, or
					// steps one forward if there is none. Pressing another part first calls
					// Selektuj, which resets all previews to the saved choices.
					if(refreshed == "ZidDuggme")
					{
						ctrlZvuka.PustiZvuk(8);
						if(TrenutnoSelektovan == 0)
						{
							// IspitajSledeciElement must run first, because it sets noviBroj,
							// which PromeniZidDesno(1) reads.
							if(IspitajSledeciElement(TrenutnoSelektovan))
							{
								PromeniZidDesno(1);
							}
							else
							{
								PromeniZidDesno(2);
							}
							ProveriDeo();
						}
						else
						{						
							Selektuj(0);	
							if(IspitajSledeciElement(TrenutnoSelektovan))
							{
								PromeniZidDesno(1);
							}
							else
							{
								PromeniZidDesno(2);
							}
							ProveriDeo();
						}
						
					}
					else if(refreshed == "PodDuggme")
					{
						ctrlZvuka.PustiZvuk(8);
						if(TrenutnoSelektovan == 1)
						{
							if(IspitajSledeciElement(TrenutnoSelektovan))
							{
								PromeniPodDesno(1);
							}
							else
							{
								PromeniPodDesno(2);
							}
							ProveriDeo();
						}
						else
						{
							Selektuj(1);	
							if(IspitajSledeciElement(TrenutnoSelektovan))
							{
								PromeniPodDesno(1);
							}
							else
							{
								PromeniPodDesno(2);
							}
							ProveriDeo();
						}
						
					}
					else if(refreshed == "TepihDuggme")
					{
						ctrlZvuka.PustiZvuk(8);
						if(TrenutnoSelektovan == 2)
						{
							if(IspitajSledeciElement(TrenutnoSelektovan))
							{
								PromeniTepihDesno(1);
							}
							else
							{
								PromeniTepihDesno(2);
							}
							ProveriDeo();
						}
						else
						{
							Selektuj(2);	
							if(IspitajSledeciElement(TrenutnoSelektovan))
							{
								PromeniTepihDesno(1);
							}
							else
							{
								PromeniTepihDesno(2);
							}
							ProveriDeo();
						}
						
					}
					else if(refreshed == "StrelicaLevoDuggme")
					{
						ctrlZvuka.PustiZvuk(8);
						PromeniLevo();
						ProveriDeo();
					}
					else if(refreshed == "StrelicaDesnoDuggme")
					{
						ctrlZvuka.PustiZvuk(8);
						PromeniDesno();
						ProveriDeo();
					}
					else if(refreshed == "ZakljucanoDuggme")
					{
						// Locked items are not bought here. Their level and price are handed to
						// the screen controller for the locked dialog.
						ctrlZvuka.PustiZvuk(5);
						Debug.Log("zakljucano je kupi ga skuplje");
						ZakljucanoJe();
					}
					else if(refreshed == "OtkljucanoDuggme")
					{
						ctrlZvuka.PustiZvuk(8);
						Debug.Log("otkljucano je kupi ga");
						OtkljucanoJeKupi();
					}
					else if(refreshed == "UpaljenoDuggme")
					{
						ctrlZvuka.PustiZvuk(8);
						Debug.Log("otkljucano je i kupljeno podesi ovaj deo");
						// The item is owned, so it becomes the saved choice. The refresh then
						// shows the already-chosen button.
						IzaberiDeo();
						ProveriDeo();
					}
					else if (refreshed == "CloseDuggme")
					{
						ctrlZvuka.PustiZvuk(0);
						GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuDnevnu");
					}
					else if (refreshed == "CoinsHolderDuggme")
					{
						ctrlZvuka.PustiZvuk(0);

						if(GameObject.Find("Komunikacija") != null) {
							GameObject.Find("Komunikacija").SendMessage("LogujFBDogadjaj","OtvaraShopIzDecorDnevneSobe"); 
						}

						if(GameObject.Find("Komunikacija") != null) {
							GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","OtvaraShopIzDecorDnevneSobe"); 
						}

						GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
					}

					// Badges are recounted after every counted click, because ProveriDeo may have
					// just marked an item as seen.
					PodesiNotifikacijeNovihStvari();

				}
			}
			// This runs on every release, even when the click did not count, so the pressed state
			// is always cleared.
			AnimacijaDugmeta (rez,1);
		}
	}

	/// <summary>
	/// For each part, counts the items whose unlock level is reached but whose New key is not yet
	/// stored. It shows that count on the part's badge, or hides the badge at zero. Walls are
	/// scanned from index 1 and floors and carpets from 5, so items that unlock at level 1 are
	/// never counted. Example: at level 30 carpets 5, 6 and 7 (levels 4, 14, 23) qualify, so with
	/// none seen the carpet badge reads 3.
	/// </summary>
	private void PodesiNotifikacijeNovihStvari()
	{

		brojNovihZidova = 0;
		brojNovihPodova = 0;
		brojNovihTepiha = 0;

		for(int i=1;i<DnevnaSobaLeveli.Length;i++){
			if(DnevnaSobaLeveli[i]<=LevelKontroler.level)
			{
				if(PlayerPrefs.HasKey("ZidoviDnevnaNew"+i.ToString()))
				{

				}
				else
				{
					brojNovihZidova++;
				}
			}
		}

		
		for(int i=5;i<PodoviLeveli.Length;i++){
			if(PodoviLeveli[i]<=LevelKontroler.level)
			{
				if(PlayerPrefs.HasKey("PodoviDnevnaNew"+i.ToString()))
				{
				}
				else
				{
					brojNovihPodova++;
				}
			}
		}

		for(int i=5;i<TepisiLeveli.Length;i++){
			if(TepisiLeveli[i]<=LevelKontroler.level)
			{
				if(PlayerPrefs.HasKey("TepisiDnevnaNew"+i.ToString()))
				{
				}
				else
				{
					brojNovihTepiha++;
				}
			}
		}

		if(brojNovihZidova > 0)
		{
			notifZid.SetActive(true);
			brojTXTZid.text = brojNovihZidova.ToString();
		}
		else
		{
			notifZid.SetActive(false);
		}

		if(brojNovihPodova > 0)
		{
			notifPod.SetActive(true);
			brojTXTPod.text = brojNovihPodova.ToString();
		}
		else
		{
			notifPod.SetActive(false);
		}

		if(brojNovihTepiha > 0)
		{
			notifTepih.SetActive(true);
			brojTXTTepih.text = brojNovihTepiha.ToString();
		}
		else
		{
			notifTepih.SetActive(false);
		}

		// The counters are zeroed again; only the badge texts keep the counts.
		brojNovihZidova = 0;
		brojNovihPodova = 0;
		brojNovihTepiha = 0;


	}

	/// <summary>
	/// Index found by the last successful IspitajSledeciElement call, read by the Promeni methods
	/// when arg is 1. A failed search does not clear it, so it can still hold an index from another
	/// part.
	/// </summary>
	private int noviBroj;
	/// <summary>
	/// Scans the same ranges as the badge count. It returns true and sets noviBroj to the lowest
	/// index of the given part that is unlocked by level and not yet seen, and returns false
	/// otherwise. Example: walls at level 30 with ZidoviDnevnaNew1 missing give noviBroj 1.
	/// </summary>
	private bool IspitajSledeciElement(int arg)
	{
		if(arg == 0)
		{
			for(int i=1;i<DnevnaSobaLeveli.Length;i++){
				if(DnevnaSobaLeveli[i]<=LevelKontroler.level)
				{
					if(PlayerPrefs.HasKey("ZidoviDnevnaNew"+i.ToString()))
					{
					}
					else
					{
						noviBroj = i;
						return true;
					}
				}
			}
			Debug.Log("********* Novi Zid JE *********** "+noviBroj);
		}
		else if(arg == 1)
		{
			for(int i=5;i<PodoviLeveli.Length;i++){
				
				if(PodoviLeveli[i]<=LevelKontroler.level)
				{
					if(PlayerPrefs.HasKey ("PodoviDnevnaNew"+i.ToString()))
					{
					}
					else
					{
						noviBroj = i;
						return true;
					}
				}
			}
			Debug.Log("********* Novi POD JE *********** "+noviBroj);
		}
		else if(arg == 2)
		{
			for(int i=5;i<TepisiLeveli.Length;i++){
				
				if(TepisiLeveli[i]<=LevelKontroler.level)
				{
					if(PlayerPrefs.HasKey("TepisiDnevnaNew"+i.ToString()))
					{
					}
					else
					{
						noviBroj = i;
						return true;
					}
				}
			}
			Debug.Log("********* Novi TEPIH JE *********** "+noviBroj);
		}
		
		return false;
	}

	/// <summary>
	/// Buy path for items unlocked by level; the coin check is left to CoinsKontroler. On success
	/// the item becomes the saved choice and gets its bought flag, which later makes ProveriDeo
	/// show it as owned.
	/// </summary>
	private void OtkljucanoJeKupi()
	{
		if(TrenutnoSelektovan == 0)
		{
			
			// pitam da li ima dovoljno parova za to
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneZidoviDnevna[BrojTrenutanZid]))
			{
				IzaberiDeo();
				ProveriDeo();
				// The bought flag is written after ProveriDeo. By then the item is the saved
				// choice, so the button shown is state 0 either way.
				PlayerPrefs.SetString("ZidoviDnevna"+BrojTrenutanZid.ToString(),"aaa");
			}
			else
			{
				PrikaziNemaPare();
			}
		}
		else if(TrenutnoSelektovan == 1)
		{
			
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(cenePodoviDnevna[BrojTrenutanPod]))
			{
				IzaberiDeo();
				ProveriDeo();
				PlayerPrefs.SetString("PodoviDnevna"+BrojTrenutanPod.ToString(),"aaa");
			}
			else
			{
				PrikaziNemaPare();
			}
		}
		else if(TrenutnoSelektovan == 2)
		{
			
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(ceneTepisiDnevna[BrojTrenutanTepih]))
			{
				IzaberiDeo();
				ProveriDeo();
				PlayerPrefs.SetString("TepisiDnevna"+BrojTrenutanTepih.ToString(),"aaa");
			}
			else
			{
				PrikaziNemaPare();
			}
		}
		
	}

	private void PrikaziNemaPare()
	{
		Debug.Log ("nema novcice");
		GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliNotEnoughCoinsDijalog");
	}


	/// <summary>
	/// Puts the previewed item's unlock level, price, bought and seen key prefixes and index into
	/// static fields of KontrolaProtokaKrozEkrane. It then asks that object to open the
	/// locked-until-level dialog.
	/// </summary>
	private void ZakljucanoJe()
	{
		if(TrenutnoSelektovan == 0)
		{
			KontrolaProtokaKrozEkrane.kojiLevel = DnevnaSobaLeveli[BrojTrenutanZid];
			KontrolaProtokaKrozEkrane.cena = ceneZidoviDnevna[BrojTrenutanZid];
			KontrolaProtokaKrozEkrane.stajeselektovano = "ZidoviDnevna";
			KontrolaProtokaKrozEkrane.stajeselektovano1 = "ZidoviDnevnaNew";
			KontrolaProtokaKrozEkrane.kojipatern = BrojTrenutanZid;
		}
		else if(TrenutnoSelektovan == 1)
		{
			KontrolaProtokaKrozEkrane.kojiLevel = PodoviLeveli[BrojTrenutanPod];
			KontrolaProtokaKrozEkrane.cena = cenePodoviDnevna[BrojTrenutanPod];
			KontrolaProtokaKrozEkrane.stajeselektovano = "PodoviDnevna";
			KontrolaProtokaKrozEkrane.stajeselektovano1 = "PodoviDnevnaNew";
			KontrolaProtokaKrozEkrane.kojipatern = BrojTrenutanPod;
		}
		else if(TrenutnoSelektovan == 2)
		{
			KontrolaProtokaKrozEkrane.kojiLevel = TepisiLeveli[BrojTrenutanTepih];
			KontrolaProtokaKrozEkrane.cena = ceneTepisiDnevna[BrojTrenutanTepih];
			KontrolaProtokaKrozEkrane.stajeselektovano = "TepisiDnevna";
			KontrolaProtokaKrozEkrane.stajeselektovano1 = "TepisiDnevnaNew";
			KontrolaProtokaKrozEkrane.kojipatern = BrojTrenutanTepih;
		}
		
		GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliLockedUntilLevelDijalog");
	}
	
	
	/// <summary>
	/// The left arrow also jumps to the first new item when one exists. Both arrows therefore land
	/// on the same unseen item, and once ProveriDeo marks it seen, normal stepping resumes.
	/// </summary>
	public void PromeniLevo() {

		if(TrenutnoSelektovan == 0)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniZidLevo(1);
			}
			else
			{
				PromeniZidLevo(2);
			}
		}
		else if(TrenutnoSelektovan == 1)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniPodLevo(1);
			}
			else
			{
				PromeniPodLevo(2);
			}
		}
		else if(TrenutnoSelektovan == 2)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniTepihLevo(1);
			}
			else
			{
				PromeniTepihLevo(2);
			}
		}
	}
	
	public void PromeniDesno() {

		if(TrenutnoSelektovan == 0)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniZidDesno(1);
			}
			else
			{
				PromeniZidDesno(2);
			}
		}
		else if(TrenutnoSelektovan == 1)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniPodDesno(1);
			}
			else
			{
				PromeniPodDesno(2);
			}
		}
		else if(TrenutnoSelektovan == 2)
		{
			if(IspitajSledeciElement(TrenutnoSelektovan))
			{
				PromeniTepihDesno(1);
			}
			else
			{
				PromeniTepihDesno(2);
			}
		}

	}
	
	/// <summary>
	/// Switches the edited part and shows only that part's highlight. It sets the blinking flag on
	/// each part button's Animator, then restores the saved textures for all parts, so previews of
	/// the previous part are discarded.
	/// </summary>
	public void Selektuj(int deo) {
		
		TrenutnoSelektovan = deo;
		
		for(int i=0;i<3;i++)
		{
			if(i == deo)
			{
				string ime =  PlaviDugmici[i].transform.parent.parent.gameObject.name;
				PlaviDugmici[i].SetActive(true);
				if(GameObject.Find(ime) != null && GameObject.Find (ime).GetComponent<Animator>() != null)
				{
					GameObject.Find(ime).GetComponent<Animator>().SetBool("treperiDugme",true);
				}
			}
			else
			{
				PlaviDugmici[i].SetActive(false);
				string ime =  PlaviDugmici[i].transform.parent.parent.gameObject.name;
				if(GameObject.Find(ime) != null && GameObject.Find (ime).GetComponent<Animator>() != null)
				{
					GameObject.Find(ime).GetComponent<Animator>().SetBool("treperiDugme",false);
				}
			}
		}
		
		VratiNaOdabrane();
		ProveriDeo() ;
	}	
	
	public void IzaberiDeo() {
		ctrlZvuka.PustiZvuk(59);
		
		if(TrenutnoSelektovan == 0)
		{
			IzaberiZid();
		}
		else if(TrenutnoSelektovan == 1)
		{
			IzaberiPod();
		}
		else if(TrenutnoSelektovan == 2)
		{
			IzaberiTepih();
		}
		
	}
	
	/// <summary>
	/// When arg is 1 it jumps to noviBroj; any other value steps one forward. The index wraps from
	/// 9 to 0 before the texture is swapped. The other five Promeni methods follow the same
	/// pattern, and the Levo ones step back and wrap from 0 to 9.
	/// </summary>
	public void PromeniTepihDesno(int arg) {

		if(arg == 1)
		{
			BrojTrenutanTepih = noviBroj;
		}
		else
		{
			BrojTrenutanTepih++;
		}

		if(BrojTrenutanTepih > 9) {
			BrojTrenutanTepih = 0;
		}
		PrebaciSlikuTepih(BrojTrenutanTepih);
	}
	
	public void PromeniTepihLevo(int arg) {

		if(arg == 1)
		{
			BrojTrenutanTepih = noviBroj;
		}
		else
		{
			BrojTrenutanTepih--;
		}

		if(BrojTrenutanTepih < 0)
		{
			BrojTrenutanTepih = 9;
		}
		PrebaciSlikuTepih(BrojTrenutanTepih);
	}
	
	public void PromeniPodDesno(int arg) {

		if(arg == 1)
		{
			BrojTrenutanPod = noviBroj;
		}
		else
		{
			BrojTrenutanPod++;
		}

		if(BrojTrenutanPod > 9) {
			BrojTrenutanPod = 0;
		}
		PrebaciSlikuPod(BrojTrenutanPod);
	}
	
	public void PromeniPodLevo(int arg) {

		if(arg == 1)
		{
			BrojTrenutanPod = noviBroj;
		}
		else
		{
			BrojTrenutanPod--;
		}

		if(BrojTrenutanPod < 0) {
			BrojTrenutanPod = 9;
		}
		PrebaciSlikuPod(BrojTrenutanPod);
	}
	
	public void PromeniZidDesno(int arg) {

		if(arg == 1)
		{
			BrojTrenutanZid = noviBroj;
		}
		else
		{
			BrojTrenutanZid++;
		}

		if(BrojTrenutanZid > 9) {
			BrojTrenutanZid = 0;
		}
		PrebaciSlikuZid(BrojTrenutanZid);
	}
	
	public void PromeniZidLevo(int arg) {

		if(arg == 1)
		{
			BrojTrenutanZid = noviBroj;
		}
		else
		{
			BrojTrenutanZid--;
		}

		if(BrojTrenutanZid < 0) {
			BrojTrenutanZid = 9;
		}

		PrebaciSlikuZid(BrojTrenutanZid);
	}
	
	/// <summary>
	/// Makes the previewed carpet the saved choice and stores it. The wall and floor versions below
	/// do the same.
	/// </summary>
	private void IzaberiTepih()
	{
		BrojIzabranTepih = BrojTrenutanTepih;
		PlayerPrefs.SetInt("SelektovanTepihDnevna",BrojIzabranTepih);
	}
	
	private void IzaberiZid()
	{
		BrojIzabranZid = BrojTrenutanZid;
		PlayerPrefs.SetInt("SelektovanZidDnevna",BrojIzabranZid);
	}
	
	private void IzaberiPod()
	{
		BrojIzabranPod = BrojTrenutanPod;
		PlayerPrefs.SetInt("SelektovanPodDnevna",BrojIzabranPod);
	}
	
	/// <summary>
	/// Loads texture number broj from Resources into the shared carpet material and applies its
	/// tiling. It then unloads assets that nothing references anymore, such as the previous
	/// texture. If the file is missing or is not a texture, mainTexture becomes null.
	/// </summary>
	private void PrebaciSlikuTepih(int broj)
	{
		TepihMat.mainTexture = Resources.Load("MenjanjeSoba/Dnevna/PaterniTepihDnevna/" + broj.ToString()) as Texture2D;

		TepihMat.mainTextureScale = new Vector2(TilingXTepisi[broj], TilingYTepisi[broj]);

		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Wall textures get no tiling change. Instead, only the extra object for this index is left
	/// active.
	/// </summary>
	private void PrebaciSlikuZid(int broj)
	{

		ZidMat.mainTexture = Resources.Load("MenjanjeSoba/Dnevna/PaterniZid/" + broj.ToString()) as Texture2D;

		for(int i=0;i<dodaciZaZidove.Length;i++)
		{
			dodaciZaZidove[i].SetActive(false);
		}

		dodaciZaZidove[broj].SetActive(true);

		Resources.UnloadUnusedAssets();
	}
	
	private void PrebaciSlikuPod(int broj)
	{
		PodoviMat.mainTexture = Resources.Load("MenjanjeSoba/Dnevna/PaterniPodDnevna/" + broj.ToString()) as Texture2D;
		PodoviMat.mainTextureScale = new Vector2(TilingXPodovi[broj], TilingYPodovi[broj]);
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Applies the saved choice of all three parts and resets each preview index to it. It also
	/// writes the three choices back to PlayerPrefs.
	/// </summary>
	public void VratiNaOdabrane()
	{
		PrebaciSlikuZid(BrojIzabranZid);
		BrojTrenutanZid = BrojIzabranZid;
		PrebaciSlikuPod(BrojIzabranPod);
		BrojTrenutanPod = BrojIzabranPod;
		PrebaciSlikuTepih(BrojIzabranTepih);
		BrojTrenutanTepih = BrojIzabranTepih;
		
		PlayerPrefs.SetInt("SelektovanZidDnevna",BrojIzabranZid);
		PlayerPrefs.SetInt("SelektovanPodDnevna",BrojIzabranPod);
		PlayerPrefs.SetInt("SelektovanTepihDnevna",BrojIzabranTepih);
	}
	
	/// <summary>
	/// Picks the action button for the previewed item of the current part and fills the
	/// unlock-level and price texts. States: 0 if it is the saved choice; 1 if it is bought or is
	/// index 0; 2 if its level is reached but it is not bought, which also stores its New key; 3
	/// otherwise. Example: wall 1 at level 30, neither bought nor chosen: 27 &lt;= 30 and there is
	/// no bought key, so state 2 with price 500.
	/// </summary>
	public void ProveriDeo() {

		bool refresovaoNew =  false;
		
		if(TrenutnoSelektovan == 0)
		{
			if(BrojTrenutanZid == BrojIzabranZid)
			{
				// ako je tvoj izabrani item
				PromeniDugme(0);
			}
			else if(DnevnaSobaLeveli[BrojTrenutanZid] <= LevelKontroler.level || PlayerPrefs.HasKey("ZidoviDnevna"+BrojTrenutanZid.ToString()))
			{
				// A bought item counts as owned even below its unlock level.
				if(PlayerPrefs.HasKey("ZidoviDnevna"+BrojTrenutanZid.ToString()) || BrojTrenutanZid == 0)
				{
					PromeniDugme(1);
				}
				else
				{
					// Items that unlock at level 1 never get a New key, which matches the ranges
					// counted for the badges.
					if(DnevnaSobaLeveli[BrojTrenutanZid] > 1)
					{
						if(!PlayerPrefs.HasKey("ZidoviDnevnaNew"+BrojTrenutanZid.ToString()))
						{
							PlayerPrefs.SetString("ZidoviDnevnaNew"+BrojTrenutanZid.ToString(),"aaa");
							refresovaoNew = true;
						}
					}
					PromeniDugme(2);
				}
			}
			else
			{
				PromeniDugme(3);
			}
			
			unlocksAtText.text = DnevnaSobaLeveli[BrojTrenutanZid].ToString();
			cenaItemaText.text = ceneZidoviDnevna[BrojTrenutanZid].ToString();
			cenaItema2Text.text = ceneZidoviDnevna[BrojTrenutanZid].ToString();
			
		}
		else if(TrenutnoSelektovan == 1)
		{
			if(BrojTrenutanPod == BrojIzabranPod)
			{
				// ako je tvoj izabrani item
				PromeniDugme(0);
			}
			else if(PodoviLeveli[BrojTrenutanPod] <= LevelKontroler.level || PlayerPrefs.HasKey("PodoviDnevna"+BrojTrenutanPod.ToString()))
			{
				if(PlayerPrefs.HasKey("PodoviDnevna"+BrojTrenutanPod.ToString()) || BrojTrenutanPod == 0)
				{
					PromeniDugme(1);
				}
				else
				{
					if(PodoviLeveli[BrojTrenutanPod] > 1)
					{
						if(!PlayerPrefs.HasKey("PodoviDnevnaNew"+BrojTrenutanPod.ToString()))
						{
							PlayerPrefs.SetString("PodoviDnevnaNew"+BrojTrenutanPod.ToString(),"aaa");
							refresovaoNew = true;
						}
					}
					PromeniDugme(2);
				}
			}
			else
			{
				PromeniDugme(3);
			}
			
			unlocksAtText.text = PodoviLeveli[BrojTrenutanPod].ToString();
			cenaItemaText.text = cenePodoviDnevna[BrojTrenutanPod].ToString();
			cenaItema2Text.text = cenePodoviDnevna[BrojTrenutanPod].ToString();
			
		}
		else if(TrenutnoSelektovan == 2)
		{
			if(BrojTrenutanTepih == BrojIzabranTepih)
			{
				// ako je tvoj izabrani item
				PromeniDugme(0);
			}
			else if(TepisiLeveli[BrojTrenutanTepih] <= LevelKontroler.level || PlayerPrefs.HasKey("TepisiDnevna"+BrojTrenutanTepih.ToString()))
			{
				if(PlayerPrefs.HasKey("TepisiDnevna"+BrojTrenutanTepih.ToString()) || BrojTrenutanTepih == 0)
				{
					PromeniDugme(1);
				}
				else
				{
					if(TepisiLeveli[BrojTrenutanTepih] > 1)
					{
						if(!PlayerPrefs.HasKey("TepisiDnevnaNew"+BrojTrenutanTepih.ToString()))
						{
							PlayerPrefs.SetString("TepisiDnevnaNew"+BrojTrenutanTepih.ToString(),"aaa");
							refresovaoNew = true;
						}
					}
					PromeniDugme(2);
				}
			}
			else
			{
				PromeniDugme(3);
			}
			
			unlocksAtText.text = TepisiLeveli[BrojTrenutanTepih].ToString();
			cenaItemaText.text = ceneTepisiDnevna[BrojTrenutanTepih].ToString();
			cenaItema2Text.text = ceneTepisiDnevna[BrojTrenutanTepih].ToString();
		}
		
		
		// NewStuff is shown only when this call stored a New key, which happens the first time an
		// item is viewed after it unlocks.
		if(refresovaoNew)
		{
			refresovaoNew = false;
			NewStuff.SetActive(true);
		}
		else
		{
			NewStuff.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Shows only button koji of the four and resets every button's scale to 1.
	/// </summary>
	public void PromeniDugme(int koji) {
		
		for(int i=0;i<4;i++)
		{
			DugmiciSelect[i].transform.localScale = new Vector3(1f,1f,1f);
			if(i == koji)
			{
				DugmiciSelect[i].SetActive(true);
			}
			else
			{
				DugmiciSelect[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Public entry that saves the previewed item as the choice and refreshes the button. It does
	/// not set the bought flag.
	/// </summary>
	public void PodesiPosleSkupljeKupovine()
	{
		IzaberiDeo();
		ProveriDeo();
	}

	/// <summary>
	/// When on is 0 this is a press: remember the name, stop the blinking on part and coins
	/// buttons, and set the pressed flag. Any other value is a release: clear the pressed flag and
	/// turn blinking back on for those four buttons, using the name stored at press.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(pom == "ZidDuggme" || pom == "PodDuggme" || pom == "TepihDuggme" || pom == "CoinsHolderDuggme")
			{
				if(GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool ("treperiDugme",false);
				}
			}
			
			if(GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool ("dugmePritisnuto",true);
			}
		}
		else
		{
			if(GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool ("dugmePritisnuto",false);
			}
			
			if(pom == "ZidDuggme" || pom == "PodDuggme" || pom == "TepihDuggme" || pom == "CoinsHolderDuggme")
			{
				if(GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool ("treperiDugme",true);
				}
			}
		}
	}

}
