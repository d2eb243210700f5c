/*
 * Runs one fridge shop screen of eight foods, where items 4–5 unlock at level 19 and items 6–7 at
 * level 36. Update turns a left-mouse press and release over the same HUD collider into a click,
 * and KlikNa2DObjekat routes that click to navigation, the coin shop or a purchase. KupiHranu
 * checks the price with the coin controller, then spawns the food under the holder and bumps its
 * bought count. The counts are loaded from PlayerPrefsX in OnEnable and written back in OnDisable.
 */
using UnityEngine;

public class Frizider4Meals : MonoBehaviour {



	public Transform holderZaKupljenuHranu;
	public Camera HudCamera;
	private string rez2dKamera;
	/// <summary>
	/// Indexed by food number 0–7. Entry i is where prefab i of hraneKojePadaju spawns, so both
	/// arrays need eight entries in the same order.
	/// </summary>
	public Transform[] hraneZaPozicije;
	public GameObject[] hraneKojePadaju;
	public CoinsKontroler KontrolerNovcica;
    public GameObject notCoinsDijalog;
    public TextMesh[] ceneProizvoda;
    public TextMesh[] ceneProizvodaIza;

    public GameObject lock1, lock2;
    public SpriteRenderer sp1, sp2, sp3, sp4;



    /// <summary>
    /// Pairs share a price, so Hrana4 and Hrana5 both cost 15. This table's length drives the label
    /// loop in Start.
    /// </summary>
    private int[] ceneHraneMeals = new int[] { 8,8,12,12,15,15,20,20 };
	/// <summary>
	/// Replaced by the saved array in OnEnable, so this initial value only lasts until the first
	/// enable.
	/// </summary>
	private int[] kolicinaNamirnicaMeals = new int[8];

	private Transform prosli;
    private int pomCount;


    /// <summary>
    /// Name of the object under the last press. The release step reads it to clear that same
    /// button's pressed state.
    /// </summary>
    private string pom = string.Empty;


    public ZvuciSve kojiZvuk;


    void Start()
    {
        // These level limits must match the ones checked in KlikNa2DObjekat, or a shown lock and
        // the purchase rule disagree.
        if (LevelKontroler.level >= 19)
        {
            OtkljucajPrvo();
        }
        if (LevelKontroler.level >= 36)
        {
            OtkljucajDrugo();
        }

        for (int i =0; i < ceneHraneMeals.Length; i++)
        {
            ceneProizvoda[i].text = ceneHraneMeals[i].ToString();
            ceneProizvodaIza[i].text = ceneHraneMeals[i].ToString();
        }
    }
    

    private void OtkljucajPrvo()
    {
        lock1.SetActive(false);
        sp1.color = Color.white;
        sp2.color = Color.white;
    }

    private void OtkljucajDrugo()
    {
        lock2.SetActive(false);
        sp3.color = Color.white;
        sp4.color = Color.white;
    }



    void OnEnable()
	{
        // Repeated on each enable because the level may have risen while the screen was off.
        // Unlocking only hides locks and never shows them again.
        if (LevelKontroler.level >= 19)
        {
            OtkljucajPrvo();
        }
        if (LevelKontroler.level >= 36)
        {
            OtkljucajDrugo();
        }

        // Reads eight saved counts, each defaulting to 0 when nothing has been stored.
        kolicinaNamirnicaMeals = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaMeals", 0, 8);
	}
		
	void OnDisable()
	{		
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaMeals", kolicinaNamirnicaMeals);
	}

	void KupioHranu(int kojaHrana)
	{
		kolicinaNamirnicaMeals [kojaHrana]++;
	}

	void Update()
	{
		// Escape first dismisses the overlay when Komunikacija.Chartboost is set. Otherwise, only
		// while the not-enough-coins dialog is hidden, it returns to the bedroom if the fridge was
		// opened from there, clearing that flag, or else it goes to the kitchen.
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
            if (Komunikacija.Chartboost)
            {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            if (SpavacaSoba.FriziderIzSpavaceSobe && notCoinsDijalog.activeInHierarchy == false)
            {
                SpavacaSoba.FriziderIzSpavaceSobe = false;
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
            }
            else
            if (notCoinsDijalog.activeInHierarchy == false)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKuhinju");
            }
		}

		// A click fires only when press and release hit the same name. Releasing over a different
		// button just clears the press animation. Empty space gives an empty string, which matches
		// no case.
		if (Input.GetMouseButtonDown (0)) 
		{
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		}
		else
		if (Input.GetMouseButtonUp (0)) 
		{
			string pomCamera = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == pomCamera) 
			{
				KlikNa2DObjekat (pomCamera);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}


	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		Debug.Log ("klik na " + imeObjekta);
		if (imeObjekta == "xDugme") 
		{
            kojiZvuk.PustiZvuk(0);
            if (SpavacaSoba.FriziderIzSpavaceSobe && notCoinsDijalog.activeInHierarchy == false)
            {
                SpavacaSoba.FriziderIzSpavaceSobe = false;
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
            }
            else
            if (notCoinsDijalog.activeInHierarchy == false)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKuhinju");
            }
        }
        else
        if (imeObjekta == "StrelicaLevoDugme")
        {
            kojiZvuk.PustiZvuk(0);
			// Moves to a neighbouring fridge screen: 2 for the left arrow, 4 for the right.
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliFrizider", 2);
		}
        else
        if (imeObjekta == "StrelicaDesnoDugme")
        {
            kojiZvuk.PustiZvuk(0);
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliFrizider", 4);
		}
        else
        if (imeObjekta.Contains ("Hrana")) 
		{
			// Substring(5) skips the five letters of Hrana, so Hrana6 gives 6.
			int broj = int.Parse(imeObjekta.Substring (5));

            // A locked item plays sound 5 instead of buying. Items 0–3 are never gated.
            if ( (broj == 6) || (broj == 7) )
            {
                if (LevelKontroler.level >= 36)
                {
                    KupiHranu(broj);
                }
                else
                {
                    kojiZvuk.ZaustaviZvuk();
                    kojiZvuk.PustiZvuk(5);
                }
            }
            else
                if ((broj == 4) || (broj == 5))
            {
                if (LevelKontroler.level >= 19)
                {
                    KupiHranu(broj);
                }
                else
                {
                    kojiZvuk.ZaustaviZvuk();
                    kojiZvuk.PustiZvuk(5);
                }
            }
            else
            {
                KupiHranu(broj);
            }
		}
        else
        if (imeObjekta == "CoinsHolderDugme") 
		{
            kojiZvuk.PustiZvuk(0);
            if (GameObject.Find ("Komunikacija") != null)
                GameObject.Find ("Komunikacija").SendMessage ("LogujFBDogadjaj", "OtvaraShopIzFriziderMeals");
            if (GameObject.Find ("Komunikacija") != null)
                GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "OtvaraShopIzFriziderMeals");
            GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliShopZaCoins");
		}
	}

	void KupiHranu (int kojaHrana)
	{
		// The item's price, for example 20 for Hrana7, is passed to the coin controller. On true
		// the food spawns and is counted; on false sound 5 plays and the not-enough-coins dialog
		// opens.
		if (KontrolerNovcica.ProveriDaLiImaDovoljnoKoina (ceneHraneMeals [kojaHrana])) 
		{
            kojiZvuk.ZaustaviZvuk();
            kojiZvuk.PustiZvuk(6);
            InstancirajHranu (kojaHrana);
			KupioHranu (kojaHrana);
		} 
		else 
		{
            kojiZvuk.PustiZvuk(5);
            Debug.Log ("prikazi not enought coins");
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliNotEnoughCoinsDijalog");
		}
	}

	void InstancirajHranu(int kojaHrana)
	{
		// Spawns the food with no rotation, parents it to the holder at sibling index 0, then
		// notifies the holder with DodataHrana.
		GameObject instanca = Instantiate (hraneKojePadaju[kojaHrana], hraneZaPozicije [kojaHrana].position, Quaternion.identity) as GameObject;
		instanca.transform.parent = holderZaKupljenuHranu;
        instanca.transform.SetAsFirstSibling();
        prosli = instanca.transform;
        Debug.Log("bacena");
        holderZaKupljenuHranu.SendMessage ("DodataHrana");
	}
    

    private void AnimacijaDugmeta (string arg, int on)
	{
		if (on == 0) 
		{
			pom = arg;
			if ((GameObject.Find (pom) != null) && (GameObject.Find (pom).GetComponent<Animator> () != null))
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
		} 
		else 
		{
			if ((GameObject.Find (pom) != null) && (GameObject.Find (pom).GetComponent<Animator> () != null))
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
		}
	}


	private string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit hit;
		// The mouse point is shifted 4.71 on z before HudCamera makes the ray. The ray is cast up
		// to 30 units, and the method returns the hit name or an empty string.
		Vector3 pomeraj = 4.71f * Vector3.forward;
		Ray ray2 = HudCamera.ScreenPointToRay (tach + pomeraj);
		if (Physics.Raycast (ray2, out hit, 30f)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}


}
