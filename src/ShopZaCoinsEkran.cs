/*
 * Runs the coin shop screen, a vertically draggable column of buttons for coin purchases, a video
 * reward, social actions and links to other screens. PodesiDugmice hides buttons whose action is
 * already done or bought. It packs the rest into PozicijeDugmica slots in a fixed order and sets
 * how far the column may slide. Update turns each touch into either a drag of sliderHolder or a
 * tap, and KlikNa2DObjekat matches a tap by the hit object's name. Social taps store a pending
 * flag and PlayerPrefs keys; when the app resumes, PodesiDugmicePosleVracanjauIgru grants coins
 * for a pending action and lays the buttons out again.
 */
using UnityEngine;
using System.Collections;

public class ShopZaCoinsEkran : MonoBehaviour 
{
	/// <summary>
	/// Slot positions filled in order by the visible buttons; it needs as many entries as buttons
	/// that can be visible at once.
	/// </summary>
	public Vector3[] PozicijeDugmica;
	
	/// <summary>
	/// PodesiDugmice addresses entries by fixed indices (0, 2 to 9 and 11 to 17), so the order of
	/// this array in the scene matters.
	/// </summary>
	public Transform[] Dugmici;
	
	public Transform sliderHolder;
	
	Vector3 pocetnaSlider;
	/// <summary>
	/// Lower slide bound; nothing here assigns it, so it stays 0 and the column cannot move below
	/// its start.
	/// </summary>
	float granicaDole;
	/// <summary>
	/// Upper slide bound; PodesiDugmice overwrites it with 12 minus 1.2 per hidden button.
	/// </summary>
	float granicaGore = 2.4f;
	Vector3 pocetnaMis;
	/// <summary>
	/// Time of the press, used to tell a tap (under 0.14 s) from a drag.
	/// </summary>
	float vremeKlika;
	
	public Camera HudCamera;
	
	string rez2dKamera;
	
	/// <summary>
	/// Static flag set while the shop is open; Escape and the close button clear it.
	/// </summary>
	public static bool upaljenShopEkran = false;
	
	bool minigames,ukljuciInvite;
	
	/// <summary>
	/// Set when the other-games panel is opened, so Escape closes that panel first; ZatvorenBee7
	/// clears it.
	/// </summary>
	bool aktivanBee7;
	
	/// <summary>
	/// When true, Update ignores drags; PodesiDugmice sets it once more than 8 buttons are hidden.
	/// </summary>
	bool blokirajSlide;
	
	Komunikacija kom;
	
	public TextMesh brojacInvajtaTXT;
	public TextMesh dobitakVideoTXT;
	public TextMesh[] ceneInapovaTXT;

    /// <summary>
    /// Writes a store price into row red_broj and shrinks long strings. "1.234,99 €" (10
    /// characters) gets size 0.07, while "$0.99" (5) keeps 0.09. red_broj must be within
    /// ceneInapovaTXT.
    /// </summary>
    public void PodesiCenu(int red_broj, string cena)
    {
        ceneInapovaTXT[red_broj].text = cena;
        
        if (cena.Length > 8)
        {
            ceneInapovaTXT[red_broj].characterSize = 0.07f;
        }
        else
        {
            ceneInapovaTXT[red_broj].characterSize = 0.09f;
        }
    }

    /// <summary>
    /// Fills rows 0 to 5 from prices cached in PlayerPrefs; a missing key leaves that row's label
    /// as it was.
    /// </summary>
    private void ProveriIPodesiCene()
    {
        if (PlayerPrefs.HasKey("cenaDouble"))
            PodesiCenu(0, PlayerPrefs.GetString("cenaDouble"));

        if (PlayerPrefs.HasKey("cenaInApp1"))
            PodesiCenu(1, PlayerPrefs.GetString("cenaInApp1"));

        if (PlayerPrefs.HasKey("cenaInApp2"))
            PodesiCenu(2, PlayerPrefs.GetString("cenaInApp2"));

        if (PlayerPrefs.HasKey("cenaInApp3"))
            PodesiCenu(3, PlayerPrefs.GetString("cenaInApp3"));

        if (PlayerPrefs.HasKey("cenaInApp4"))
            PodesiCenu(4, PlayerPrefs.GetString("cenaInApp4"));

        if (PlayerPrefs.HasKey("cenaInApp5"))
            PodesiCenu(5, PlayerPrefs.GetString("cenaInApp5"));

    }
	
	void Start () 
	{
		// Resets the screen state and lays out the buttons; OnEnable repeats most of this each
		// time the screen is shown.
		aktivanBee7 = false;
		
		upaljenShopEkran = true;
		
		blokirajSlide = false;
		
		
		sliderHolder.position = Vector3.zero;
		
		PodesiDugmice();
		
		
	}
	
	public void PodesiBrojInvajtova()
	{
		// Shows the stored invite count, 0 if none was saved.
		brojacInvajtaTXT.text = PlayerPrefs.GetInt("brojacInvajtova", 0).ToString();
	}
	/// <summary>
	/// On leaving, asks CoinsKontroler to refresh its coin display, returns the column to the
	/// origin and cancels any pending ProveravajVideoReklame invoke.
	/// </summary>
	void OnDisable()
	{
		if (GameObject.Find("CoinsKontroler") != null)
			GameObject.Find("CoinsKontroler").SendMessage("OsveziBrojKoina");
		
		sliderHolder.position = Vector3.zero;
		
		CancelInvoke("ProveravajVideoReklame");
	}
	
	void OnEnable()
	{
		
        ProveriIPodesiCene();

        // The video reward grows by 100 every five levels under integer division. Levels 1 to 5
        // give 100, level 12 gives 100 + 2 × 100 = 300, and from level 21 the cap below holds it
        // at 500.
        Komunikacija.dobitakVideo = 100 + ((LevelKontroler.level-1)/5 * 100);
		
        if (Komunikacija.dobitakVideo >= 500)
        {
            Komunikacija.dobitakVideo = 500;
        }
        
        
        dobitakVideoTXT.text = "+" + Komunikacija.dobitakVideo;

		PodesiCoinSliku();
		
		sliderHolder.position = Vector3.zero;
		
		// GameObject.Find only returns active objects, so a bubble that is already hidden is
		// skipped.
		if (GameObject.Find("MiniGamesBubble") != null)
			GameObject.Find("MiniGamesBubble").SetActive(false);
		
		
		if (GameObject.Find("KasetifonBubble") != null)
			GameObject.Find("KasetifonBubble").SetActive(false);
		
		PodesiBrojInvajtova();
		
		upaljenShopEkran = true;
		
		blokirajSlide = false;
		
		
		// kom is looked up each time the screen opens; if no Komunikacija object exists, kom keeps
		// whatever value it had before.
		if (GameObject.Find("Komunikacija") != null)
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		
		if (kom != null)
			kom.ProveriVideoReklame();
		
		if (kom != null)
			kom.PodesiShopInstalirane();
		
	}
	
	public void PodesiDugmicePosleProvere()
	{
		// Public entry point for laying out the buttons again from outside this class.
		PodesiDugmice();
	}
    
   
	
	void PodesiDugmice()
	{
		
		// Index of the next free slot in PozicijeDugmica; each shown button takes one slot and
		// advances it, so the order of the blocks below is the on-screen order.
		int deoKojiMenjaPozicije = 0;
		
		
		int brojUgasenih = 0;
		
		granicaGore = 3.6f;
		
        // Buttons 12 to 17 are the purchase offers; a bought game or a stored InApp key hides the
        // matching button, and no slot is used.
        if (Komunikacija.kupljenaIgra)
		{
            Dugmici[12].gameObject.SetActive(false);
            brojUgasenih++;
			
		}
        else
        {
            Dugmici[12].gameObject.SetActive(true);
            Dugmici[12].position = PozicijeDugmica[deoKojiMenjaPozicije];
            deoKojiMenjaPozicije++;
        }


        if (PlayerPrefs.HasKey("InApp1")) 
		{
			Dugmici[13].gameObject.SetActive(false);
			brojUgasenih++;
		}
        else
        {
            Dugmici[13].gameObject.SetActive(true);
            Dugmici[13].position = PozicijeDugmica[deoKojiMenjaPozicije];
            deoKojiMenjaPozicije++;
        }

        if (PlayerPrefs.HasKey("InApp2"))
        {
            Dugmici[14].gameObject.SetActive(false);
            brojUgasenih++;
        }
        else
        {
            Dugmici[14].gameObject.SetActive(true);
            Dugmici[14].position = PozicijeDugmica[deoKojiMenjaPozicije];
            deoKojiMenjaPozicije++;
        }

        if (PlayerPrefs.HasKey("InApp3"))
        {
            Dugmici[15].gameObject.SetActive(false);
            brojUgasenih++;
        }
        else
        {
            Dugmici[15].gameObject.SetActive(true);
            Dugmici[15].position = PozicijeDugmica[deoKojiMenjaPozicije];
            deoKojiMenjaPozicije++;
        }

        if (PlayerPrefs.HasKey("InApp4"))
        {
            Dugmici[16].gameObject.SetActive(false);
            brojUgasenih++;
        }
        else
        {
            Dugmici[16].gameObject.SetActive(true);
            Dugmici[16].position = PozicijeDugmica[deoKojiMenjaPozicije];
            deoKojiMenjaPozicije++;
        }
        if (PlayerPrefs.HasKey("InApp5"))
        {
            Dugmici[17].gameObject.SetActive(false);
            brojUgasenih++;
        }
        else
        {
            Dugmici[17].gameObject.SetActive(true);
            Dugmici[17].position = PozicijeDugmica[deoKojiMenjaPozicije];
            deoKojiMenjaPozicije++;
        }


		if (!Komunikacija.imaVideoReklame)
		{
			Dugmici[0].gameObject.SetActive(false);
			brojUgasenih++;
		}
		else
		{
			Dugmici[0].gameObject.SetActive(true);
			Dugmici[0].position = PozicijeDugmica[deoKojiMenjaPozicije];
			deoKojiMenjaPozicije++;
		}
			
		
		if (PlayerPrefs.HasKey("emailSubscribe"))
		{
			Dugmici[11].gameObject.SetActive(false);
			brojUgasenih++;
		}
		else
		{
			Dugmici[11].gameObject.SetActive(true);
			Dugmici[11].position = PozicijeDugmica[deoKojiMenjaPozicije];
			deoKojiMenjaPozicije++;
		}
		
		
		
		
		// Social buttons hide when their action is already recorded (its key exists) or when the
		// Ima key for that network is absent.
		if (PlayerPrefs.HasKey("vk") || ! PlayerPrefs.HasKey("ImaVK"))
		{
			Dugmici[7].gameObject.SetActive(false);
			brojUgasenih++;
		}
		else
		{
			Dugmici[7].gameObject.SetActive(true);
			Dugmici[7].position = PozicijeDugmica[deoKojiMenjaPozicije];
			deoKojiMenjaPozicije++;
		}
	
		if (PlayerPrefs.HasKey("youtube") || ! PlayerPrefs.HasKey("ImaYoutube"))
		{
			Dugmici[8].gameObject.SetActive(false);
			brojUgasenih++;
		}
		else
		{
			Dugmici[8].gameObject.SetActive(true);
			Dugmici[8].position = PozicijeDugmica[deoKojiMenjaPozicije];
			deoKojiMenjaPozicije++;
		}	
	
	
		if (PlayerPrefs.HasKey("LikeCompany") || ! PlayerPrefs.HasKey("ImaFacebook"))
		{
			Dugmici[2].gameObject.SetActive(false);
			brojUgasenih++;
		}
		else
		{
			Dugmici[2].gameObject.SetActive(true);
			Dugmici[2].position = PozicijeDugmica[deoKojiMenjaPozicije];
			deoKojiMenjaPozicije++;
		}
		
		if (PlayerPrefs.HasKey("LikeGame") || ! PlayerPrefs.HasKey("ImaFacebook"))
		{
			Dugmici[3].gameObject.SetActive(false);
			brojUgasenih++;
		}
		else
		{
			Dugmici[3].gameObject.SetActive(true);
			Dugmici[3].position = PozicijeDugmica[deoKojiMenjaPozicije];
			deoKojiMenjaPozicije++;
		}
		
		if (PlayerPrefs.HasKey("Share"))
		{
			Dugmici[6].gameObject.SetActive(false);
			brojUgasenih++;
		}
		else
		{
			Dugmici[6].gameObject.SetActive(true);
			Dugmici[6].position = PozicijeDugmica[deoKojiMenjaPozicije];
			deoKojiMenjaPozicije++;
		}
		
		
		if (PlayerPrefs.HasKey("FollowOnTwitter") || ! PlayerPrefs.HasKey("ImaTwitter"))
		{
			Dugmici[4].gameObject.SetActive(false);
			brojUgasenih++;
		}
		else
		{
			Dugmici[4].gameObject.SetActive(true);
			Dugmici[4].position = PozicijeDugmica[deoKojiMenjaPozicije];
			deoKojiMenjaPozicije++;
		}
		
		if (PlayerPrefs.HasKey("Tweet") || ! PlayerPrefs.HasKey("ImaTwitter"))
		{
			Dugmici[5].gameObject.SetActive(false);
			brojUgasenih++;
		}
		else
		{
			
			Dugmici[5].position = PozicijeDugmica[deoKojiMenjaPozicije];
			Dugmici[5].gameObject.SetActive(true);
			deoKojiMenjaPozicije++;
		}
		
		// When hidden, the mini-games button is not added to brojUgasenih.
		if (minigames)
		{
			Dugmici[9].gameObject.SetActive(false);
		}
		else
		{
			Dugmici[9].gameObject.SetActive(true);
			Dugmici[9].position = PozicijeDugmica[deoKojiMenjaPozicije];
			deoKojiMenjaPozicije++;
		}
		
		
		Debug.Log("Ugaseni su broj " + brojUgasenih);
		
		// Example: 5 hidden buttons give 12 - 5 × 1.2 = 6, so sliderHolder may rise up to 6 units;
		// 9 hidden would give 1.2, but that case also blocks sliding.
		float razlika = 12 - brojUgasenih * 1.2f;
		
		Debug.Log("Broj ugasenih dugmica : " + brojUgasenih + " razlika je " + razlika);
		granicaGore = razlika;
		
		//ako su ugaseni svi ili tako da mu nema potrebe da ima moguckost Slide-a
		if (brojUgasenih > 8)
			blokirajSlide = true;
		
	}
    
	
	
	
	void Update () 
	{
		
		// Escape backs out one level at a time, in this order. First the overlay flagged by
		// Komunikacija.Chartboost, then the other-games panel, then the screen the shop was opened
		// from. If 6RewardDialog is present, no screen is switched, but upaljenShopEkran is still
		// cleared.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			//ako je bio nakon iz frizidera ili nakon sobice gde su pkm i glavna igra, moram da se vratim
            if (Komunikacija.Chartboost)
            {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else if (aktivanBee7)
            {
                aktivanBee7 = false;
                GameObject.Find("Komunikacija").SendMessage("SkloniBee7");
            }
			else if (KontrolaProtokaKrozEkrane.upaliPrethodniFrizider)
			{
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodniFrizider");
			}
			else if (KontrolaProtokaKrozEkrane.upaljenaPKMSoba)
			{
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPKMSobu");
			}
            else if (GameObject.Find("6RewardDialog") == null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
            }

			upaljenShopEkran = false;
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			// On press, the hit name, slider position, pointer world position and time are stored
			// so that drag and release are measured against them.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika = Time.time;
				
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButton(0) && !blokirajSlide)
		{
				// The drag offset is the pointer's world y change since the press, added to the
				// slider's start y and clamped. For example, start 1 and a move of +0.5 with an
				// upper bound of 6 give 1.5.
				float pomY = HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;

				float novaY = Mathf.Clamp(pocetnaSlider.y + pomY , granicaDole, granicaGore);
					
				sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x,novaY,sliderHolder.localPosition.z);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			
			// A tap counts only if the release hits the same object as the press within 0.14 s.
			// Two misses both give an empty string, which passes the test and only plays the click
			// sound.
			if (rez2dKamera == rez2dKamera2 && (Time.time - vremeKlika) < 0.14f)
			{
				KlikNa2DObjekat(rez2dKamera2);
			}
			
			// Release clears the pressed look on the object remembered at press time, even if the
			// pointer has moved off it.
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	float pozX;
	
	/// <summary>
	/// Default coin icon y; languages that set no y of their own keep whatever value this field
	/// last held.
	/// </summary>
	float pozY = -0.183f;
	
	public ZvuciSve kojiZvuk;
	
	string pom = string.Empty;
	
	/// <summary>
	/// Pending social actions that the next reward pass will pay for.
	/// </summary>
	bool facelike,companylike,share,followonvk,youtube,followTwitter,twitshare;
	
	
	public GameObject coin;
	
	public GameObject coin2;
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		// Click sound 0 plays for every accepted tap, before the name is matched.
		kojiZvuk.PustiZvuk(0);
		
		if ( imeObjekta == "xDugme")
		{
			// Close leaves by the same route as Escape, without the overlay and 6RewardDialog
			// checks.
			upaljenShopEkran = false;
			
			if (KontrolaProtokaKrozEkrane.upaliPrethodniFrizider)
			{
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodniFrizider");
			}
			else if (KontrolaProtokaKrozEkrane.upaljenaPKMSoba)
			{
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPKMSobu");
			}
			else
			{
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
			}
			
		}
		else if (imeObjekta == "item0Video")
		{
			if (Komunikacija.imaVideoReklame)
			{
				Debug.Log(" VideoReklame ");
				kom.PustiVideoReklame();
			}
		}
		else if ( imeObjekta == "item1InviteFriends" )
		{
            if (kom != null)
                kom.RazneFunkcije("Invite");
      }
		else if (imeObjekta == "item2LikeCompany")
		{
			// Every social action follows the same steps. It logs the event, starts the action
			// through kom and sets the pending flag. It then stores two keys: the done key that
			// makes PodesiDugmice hide the button, and a Poceo key that the reward pass deletes.
			if (kom != null)
				kom.LogujFBDogadjaj("SHOP:CompanyLike");	
			
			if (kom != null)
				kom.LogujFlurryDogadjaj("SHOP:CompanyLike");
			
			if (kom != null)
				kom.RazneFunkcije("LikeCompany");
			companylike = true;
			PlayerPrefs.SetString("LikeCompany","ss");
            PlayerPrefs.SetString("PoceoCompanyLike", "sss");

		}
		else if (imeObjekta == "item3LikeGame")
		{
			if (kom != null)
				kom.LogujFBDogadjaj("SHOP:LikeGame");	
			
			if (kom != null)
				kom.LogujFlurryDogadjaj("SHOP:LikeGame");
			
			if (kom != null)
				kom.RazneFunkcije("LikeGame");
			facelike = true;
			PlayerPrefs.SetString("LikeGame","ss");
            PlayerPrefs.SetString("PoceoObicanLike", "sss");
		}
		else if (imeObjekta == "item5FollowTwitter")
		{
			if (kom != null)
				kom.LogujFBDogadjaj("SHOP:FollowTwitter");	
			
			if (kom != null)
				kom.LogujFlurryDogadjaj("SHOP:FollowTwitter");
			
			if (kom != null)
				kom.RazneFunkcije("FollowOnTwitter");
			followTwitter = true;
			PlayerPrefs.SetString("FollowOnTwitter","ss");
            PlayerPrefs.SetString("PoceoFollowTwetter", "sss");
			
		}
		else if (imeObjekta == "item4Tweet")
		{
			if (kom != null)
				kom.LogujFBDogadjaj("SHOP:TwitterShare");	
			
			if (kom != null)
				kom.LogujFlurryDogadjaj("SHOP:TwitterShare");
			
			if (kom != null)
				kom.RazneFunkcije("Tweet");
			twitshare = true;
			PlayerPrefs.SetString("Tweet","ss");
            PlayerPrefs.SetString("PoceoTweetShare", "sss");
			
		}
		else if (imeObjekta == "item6Share")
		{
			if (kom != null)
				kom.LogujFBDogadjaj("SHOP:DefaultShare");	
			
			if (kom != null)
				kom.LogujFlurryDogadjaj("SHOP:DefaultShare");
			
			if (kom != null)
				kom.RazneFunkcije("Share");
			share = true;
			PlayerPrefs.SetString("Share","ss");
            PlayerPrefs.SetString("PoceoObicanShare", "sss");
			
		}
		else if ( imeObjekta == "item7FollowVK" )
		{
			if (kom != null)
				kom.LogujFBDogadjaj("SHOP:VKLike");	
			
			if (kom != null)
				kom.LogujFlurryDogadjaj("SHOP:VKLike");
			
			if (kom != null)
				kom.RazneFunkcije("FollowOnVK");
			followonvk = true;
			PlayerPrefs.SetString("vk","ss");
            PlayerPrefs.SetString("PoceoVKLike", "sss");
		}
		else if (imeObjekta == "item8YouTube")
		{
			if (kom != null)
				kom.LogujFBDogadjaj("SHOP:YouTubeSubscribe");	
			
			if (kom != null)
				kom.LogujFlurryDogadjaj("SHOP:YouTubeSubscribe");
			
			if (kom != null)
				kom.RazneFunkcije("YouTube");
			youtube = true;
			PlayerPrefs.SetString("youtube","ss");
            PlayerPrefs.SetString("PoceoYoutube", "sss");
		}
		else if (imeObjekta == "item9PlayGames")
		{
			if (kom != null)
				kom.LogujFBDogadjaj("SHOP:MiniGames");	
			
			if (kom != null)
				kom.LogujFlurryDogadjaj("SHOP:MiniGames");
			
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliMiniGames");
			
		}
		else if (imeObjekta == "item10TryOtherGames")
		{
			// Marks the panel as open so that Escape routes to SkloniBee7.
			aktivanBee7 = true;
			
			if (kom != null)
				kom.LogujFBDogadjaj("SHOP:TryOtherGames");	
			
			if (kom != null)
				kom.LogujFlurryDogadjaj("SHOP:TryOtherGames");
			
			if (kom != null)
				kom.RazneFunkcije("tryothergames");
			
		}
		else if (imeObjekta == "item10DoubleCoins")
		{
			// Purchase taps pass a product id to kom.InAppKupovina; nothing in this class grants
			// coins for them.
			if (kom != null)
				kom.InAppKupovina("double_coins_elly");
		}
        else if (imeObjekta == "item12InApp1")
        {
            if (kom != null)
                kom.InAppKupovina("pile_of_coins_elly");
        }
        else if (imeObjekta == "item13InApp2")
        {
            if (kom != null)
                kom.InAppKupovina("bag_of_coins_elly");
        }
        else if (imeObjekta == "item14InApp3")
        {
            if (kom != null)
                kom.InAppKupovina("pot_of_coins_elly");
        }
        else if (imeObjekta == "item15InApp4")
        {
            if (kom != null)
                kom.InAppKupovina("chest_of_coins_elly");
        }

        else if (imeObjekta == "item16InApp5")
        {
            if (kom != null)
                kom.InAppKupovina("vault_of_coins_elly");
        }
        else if (imeObjekta == "item11Subscribe")
        {
            if (kom != null)
                kom.LogujFlurryDogadjaj("SHOP: EmailSubscribe");

            // Subscribing opens a separate screen; the emailSubscribe key that hides this button
            // is not written here.
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSubscribeEkran");
        }
	
	}
	
	public void OsveziShop()
	{
		// Runs the same delayed reward check and re-layout as resuming the app does.
		StartCoroutine("PodesiDugmicePosleVracanjauIgru");
	}
	
	void OnApplicationPause(bool paused)
	{
		// Only resuming (paused false) triggers the reward check; pausing does nothing here.
		if (paused ==  false)
		{
            StartCoroutine("PodesiDugmicePosleVracanjauIgru");
		}
            
	}
	
	/// <summary>
	/// Waits 0.5 s, then rewards at most one pending action per run, checked in this order: company
	/// like, game like, share, VK, YouTube, tweet, Twitter follow. Likes, shares and tweets give
	/// 200 coins; VK, YouTube and Twitter follows give 150. Any other pending flags stay set for a
	/// later run. Finally it lays the buttons out again so that the completed action's button
	/// disappears.
	/// </summary>
	IEnumerator PodesiDugmicePosleVracanjauIgru()
	{
		sliderHolder.position = Vector3.zero;
		
		yield return new WaitForSeconds(0.5f);
		
		if (companylike)
		{
			companylike = false;
			
            
            
            CoinsKontroler.brojKoina += 200;
            
			kojiZvuk.PustiZvuk(47);
			
			PlayerPrefs.DeleteKey("PoceoCompanyLike");
          
        }
		else if (facelike)
		{
			facelike = false;
			
            CoinsKontroler.brojKoina += 200;
			
			kojiZvuk.PustiZvuk(47);
			PlayerPrefs.DeleteKey("PoceoObicanLike");
         
        }
		else if (share)
		{
			share = false;
			
            CoinsKontroler.brojKoina += 200;
			
			kojiZvuk.PustiZvuk(47);
			PlayerPrefs.DeleteKey("PoceoObicanShare");
          
        }
		else if (followonvk)
		{
			followonvk = false;
			
            CoinsKontroler.brojKoina += 150;
			
			kojiZvuk.PustiZvuk(47);
			PlayerPrefs.DeleteKey("PoceoVKLike");
            
        }
		else if (youtube)
		{
			youtube = false;
			
			CoinsKontroler.brojKoina += 150;
			
			kojiZvuk.PustiZvuk(47);
			PlayerPrefs.DeleteKey("PoceoYoutube");
       
        }
		else if (twitshare)
		{
			twitshare = false;
			
            CoinsKontroler.brojKoina += 200;
			
			kojiZvuk.PustiZvuk(47);
			PlayerPrefs.DeleteKey("PoceoTweetShare");
           
        }
		else if (followTwitter)
		{
			followTwitter = false;
			
            CoinsKontroler.brojKoina += 150;
			
			kojiZvuk.PustiZvuk(47);
			PlayerPrefs.DeleteKey("PoceoFollowTwetter");
            

        }
		
		PodesiDugmice();
		
	}
	
	
	
	/// <summary>
	/// Places coin and coin2 for the language stored under jezik, which defaults to Engleski. A
	/// language not listed keeps the previous pozX, and pozY keeps its last value for languages
	/// that set none.
	/// </summary>
	void PodesiCoinSliku()
	{
		string jeziik = PlayerPrefs.GetString("jezik","Engleski");
		
		if (jeziik == "Arapski")
		{
			pozX = 0.1f;
		}
		else if (jeziik == "Danski")
		{
			pozX = 0f;
		}
		else if (jeziik == "Engleski")
		{
			pozX = 0.776f;
		}
		else if (jeziik == "Francuski")
		{
			pozX = 0.165f;
		}
		else if (jeziik == "Holandski")
		{
			pozX = 0.776f;
		}
		else if (jeziik == "Hrvatski")
		{
			pozX = 0f;
		}
		else if (jeziik == "Indonezanski")
		{
			pozX = -0.11f;
			pozY = -0.077f;
		}
		else if (jeziik == "Italijanski")
		{
			pozX = 0.58f;
		}
		else if (jeziik == "Malezijski")
		{
			pozX = 0.7f;
			pozY = -0.194f;
		}
		else if (jeziik == "Nemacki")
		{
			pozX = 0.776f;
		}
		else if (jeziik == "Poljski")
		{
			pozX = 0f;
			pozY = -0.134f;
		}
		else if (jeziik == "Portugalski")
		{
			pozX = 0.23f;
			pozY = -0.117f;
		}
		else if (jeziik == "Ruski")
		{
			pozX = 0.435f;
			pozY = -0.160f;
		}
		else if (jeziik == "Spanski")
		{
			pozX = 0.152f;
			pozY = -0.137f;
		}
		else if (jeziik == "Srpski")
		{
			pozX = 0f;
		}
		else if (jeziik == "Tajlandski")
		{
			pozX = -0.17f;
			pozY = -0.182f;
		}
		else if (jeziik == "Turski")
		{
			pozX = 0.54f;
			pozY = -0.129f;
		}
		else if (jeziik == "Vijetnamski")
		{
			pozX = -0.220f;
			pozY = -0.075f;
		}
		
		coin.transform.localPosition = new Vector3(pozX,pozY,coin.transform.localPosition.z);
		
		coin2.transform.localPosition = new Vector3(pozX,pozY,coin2.transform.localPosition.z);
	}
	
	
	public void ZatvorenBee7(string arg)
	{
		// Clears the flag when the other-games panel reports it closed, so Escape stops routing to
		// SkloniBee7.
		aktivanBee7 = false;
	}
	
	/// <summary>
	/// With on 0, the pressed name is remembered in pom and dugmePritisnuto is set. Any other value
	/// clears it on the remembered object, so press and release always target the same button.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on)
	{
		if (on == 0)
		{
			pom = arg;
			
			if (GameObject.Find(pom) != null)
			{
				if (GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
			
			
		}
		else
		{
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}
	
	/// <summary>
	/// Casts a ray from HudCamera through the screen point, up to 30 units, and returns the hit
	/// object's name, or an empty string when nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		
				
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
