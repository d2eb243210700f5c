/*
 * Shows a veggies fridge shop of eight foods: items 4–5 open at level 13 and items 6–7 at level
 * 28. Update detects the Escape key and same-object mouse clicks through a raycast from HudCamera.
 * KlikNa2DObjekat then sends navigation messages to KontrolaProtokaKrozEkrane, opens the coin
 * shop, or buys a food. A purchase needs the coin controller's approval of the price, spawns the
 * food as a child of the holder and adds one to its count. OnEnable loads the counts and OnDisable
 * saves them.
 */
using UnityEngine;

public class Frizider6Veggies : MonoBehaviour {



	public Transform holderZaKupljenuHranu;
	public Camera HudCamera;
	private string rez2dKamera;
	/// <summary>
	/// Same order as hraneKojePadaju: index i holds the spawn point for food i.
	/// </summary>
	public Transform[] hraneZaPozicije;
	public GameObject[] hraneKojePadaju;
	public CoinsKontroler KontrolerNovcica;
    public GameObject notCoinsDijalog;
    public TextMesh[] ceneProizvoda;
    /// <summary>
    /// Filled once in Start from the price table; later changes to prices would not reach these
    /// labels.
    /// </summary>
    public TextMesh[] ceneProizvodaIza;

    public GameObject lock1, lock2;
    public SpriteRenderer sp1, sp2, sp3, sp4;



    /// <summary>
    /// Two foods per price step, so Hrana0 and Hrana1 cost 3 while Hrana7 costs 10.
    /// </summary>
    private int[] ceneHraneVeggies = new int[] { 3,3,5,5,7,7,10,10 };
	/// <summary>
	/// Counts per food; this array is swapped for the loaded one on each enable.
	/// </summary>
	private int[] kolicinaNamirnicaVeggies = new int[8];

	private Transform prosli;
    private int pomCount;


    private string pom = string.Empty;


    public ZvuciSve kojiZvuk;


    void Start()
    {
        // Level 13 opens items 4–5 and level 28 items 6–7.
        if (LevelKontroler.level >= 13)
        {
            OtkljucajPrvo();
        }
        if (LevelKontroler.level >= 28)
        {
            OtkljucajDrugo();
        }

        for (int i = 0; i < ceneHraneVeggies.Length; i++)
        {
            ceneProizvoda[i].text = ceneHraneVeggies[i].ToString();
            ceneProizvodaIza[i].text = ceneHraneVeggies[i].ToString();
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
        if (LevelKontroler.level >= 13)
        {
            OtkljucajPrvo();
        }
        if (LevelKontroler.level >= 28)
        {
            OtkljucajDrugo();
        }

        // Returns an eight-entry array with 0 for any missing data.
        kolicinaNamirnicaVeggies = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaVeggies", 0, 8);
	}
		
	void OnDisable()
	{		
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaVeggies", kolicinaNamirnicaVeggies);
	}

	void KupioHranu(int kojaHrana)
	{
		kolicinaNamirnicaVeggies [kojaHrana]++;
	}

	void Update()
	{
		// The order of checks sets the priority: overlay, then return to the bedroom, then the
		// kitchen. The last two are blocked while the coin dialog shows.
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

		if (Input.GetMouseButtonDown (0)) 
		{
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		}
		else
		if (Input.GetMouseButtonUp (0)) 
		{
			string pomCamera = RaycastFunct2DCamera (Input.mousePosition);
			// Equal strings mean press and release hit the same object. Two misses also compare
			// equal, but an empty name triggers nothing.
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
			// Passes 4 for the left arrow and 6 for the right.
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliFrizider", 4);
		}
        else
        if (imeObjekta == "StrelicaDesnoDugme")
        {
            kojiZvuk.PustiZvuk(0);
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliFrizider", 6);
		}
        else
        if (imeObjekta.Contains ("Hrana")) 
		{
			// Takes everything after the first five characters as the number, for example Hrana7
			// gives 7.
			int broj = int.Parse(imeObjekta.Substring (5));

            // Items 6–7 need level 28 and items 4–5 need level 13. Below that, sound 5 replaces
            // the purchase.
            if ( (broj == 6) || (broj == 7) )
            {
                if (LevelKontroler.level >= 28)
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
                if (LevelKontroler.level >= 13)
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
                GameObject.Find ("Komunikacija").SendMessage ("LogujFBDogadjaj", "OtvaraShopIzFriziderVeggies");
            if (GameObject.Find ("Komunikacija") != null)
                GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "OtvaraShopIzFriziderVeggies");
            GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliShopZaCoins");
		}
	}

	void KupiHranu (int kojaHrana)
	{
		// When the coin controller returns false, nothing spawns, the count is unchanged and the
		// dialog request goes to KontrolaProtokaKrozEkrane.
		if (KontrolerNovcica.ProveriDaLiImaDovoljnoKoina (ceneHraneVeggies [kojaHrana])) 
		{
            kojiZvuk.ZaustaviZvuk();
            kojiZvuk.PustiZvuk(6);
            // The spawn happens before the count is incremented. Both use the same index.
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
			// Stores the name so the release can reset the same Animator's dugmePritisnuto flag.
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
		// Casts up to 30 units from the mouse point offset by 4.71 on z, and returns the hit
		// transform's name or an empty string.
		Vector3 pomeraj = 4.71f * Vector3.forward;
		Ray ray2 = HudCamera.ScreenPointToRay (tach + pomeraj);
		if (Physics.Raycast (ray2, out hit, 30f)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}


}
