/*
 * Runs the sweets fridge screen: eight foods priced from a fixed table, with items 4–5 unlocked at
 * level 10 and items 6–7 at level 24. Mouse presses and releases are raycast through HudCamera,
 * and only a release on the object that was pressed counts as a click. A food click goes through
 * the level gate to KupiHranu, which spawns the item only when the coin controller approves its
 * price. Bought counts are kept in an array that is loaded on enable and saved on disable.
 */
using UnityEngine;

public class Frizider5Sweets : MonoBehaviour {



	public Transform holderZaKupljenuHranu;
	public Camera HudCamera;
	private string rez2dKamera;
	/// <summary>
	/// Anchor i matches prefab i in hraneKojePadaju; both are indexed by the number parsed from a
	/// HranaN name.
	/// </summary>
	public Transform[] hraneZaPozicije;
	public GameObject[] hraneKojePadaju;
	public CoinsKontroler KontrolerNovcica;
    public GameObject notCoinsDijalog;
    /// <summary>
    /// Start writes price i into index i of both label arrays, so each needs at least eight
    /// entries.
    /// </summary>
    public TextMesh[] ceneProizvoda;
    public TextMesh[] ceneProizvodaIza;

    public GameObject lock1, lock2;
    public SpriteRenderer sp1, sp2, sp3, sp4;


    /// <summary>
    /// Costs by food number, for example Hrana6 costs 10 coins.
    /// </summary>
    private int[] ceneHraneSweets = new int[] { 3,3,5,5,7,7,10,10 };
	private int[] kolicinaNamirnicaSweets = new int[8];

	private Transform prosli;
    private int pomCount;


    /// <summary>
    /// Holds the pressed button's name between the press and the release call of AnimacijaDugmeta.
    /// </summary>
    private string pom = string.Empty;


    public ZvuciSve kojiZvuk;





    void Start()
    {
        // Level 10 opens the first locked pair and level 24 the second, matching the gates in
        // KlikNa2DObjekat.
        if (LevelKontroler.level >= 10)
        {
            OtkljucajPrvo();
        }
        if (LevelKontroler.level >= 24)
        {
            OtkljucajDrugo();
        }

        for (int i = 0; i < ceneHraneSweets.Length; i++)
        {
            ceneProizvoda[i].text = ceneHraneSweets[i].ToString();
            ceneProizvodaIza[i].text = ceneHraneSweets[i].ToString();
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



    /// <summary>
    /// OnEnable runs before Start on the first activation and again on every re-activation, so it
    /// refreshes the locks and reloads the counts each time the screen is shown.
    /// </summary>
    void OnEnable()
	{
        if (LevelKontroler.level >= 10)
        {
            OtkljucajPrvo();
        }
        if (LevelKontroler.level >= 24)
        {
            OtkljucajDrugo();
        }

        kolicinaNamirnicaSweets = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaSweets", 0, 8);
	}
		
	void OnDisable()
	{		
		// Saved under the same key OnEnable reads, so counts survive the screen being turned off.
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaSweets", kolicinaNamirnicaSweets);
	}

	void KupioHranu(int kojaHrana)
	{
		kolicinaNamirnicaSweets [kojaHrana]++;
	}

	void Update()
	{
		// While the not-enough-coins dialog is visible, Escape does nothing, unless the overlay
		// flag is set.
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

		// The press saves the hit name. The release compares against it, so the release clears the
		// pressed look on the pressed button even when the click is cancelled.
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
			// Passes 3 for the left arrow and 5 for the right.
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliFrizider", 3);
		}
        else
        if (imeObjekta == "StrelicaDesnoDugme")
        {
            kojiZvuk.PustiZvuk(0);
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliFrizider", 5);
		}
        else
        if (imeObjekta.Contains ("Hrana")) 
		{
			// The digits after Hrana give the index, so Hrana4 gives 4.
			int broj = int.Parse(imeObjekta.Substring (5));

            // Items 6–7 need level 24 and items 4–5 need level 10. Locked items only play sound 5.
            if ( (broj == 6) || (broj == 7) )
            {
                if (LevelKontroler.level >= 24)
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
                if (LevelKontroler.level >= 10)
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
            // The shop opens even when Komunikacija is absent; only the two log messages depend on
            // it.
            if (GameObject.Find ("Komunikacija") != null)
                GameObject.Find ("Komunikacija").SendMessage ("LogujFBDogadjaj", "OtvaraShopIzFriziderSweets");
            if (GameObject.Find ("Komunikacija") != null)
                GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "OtvaraShopIzFriziderSweets");
            GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliShopZaCoins");
		}
	}

	void KupiHranu (int kojaHrana)
	{
		// Buying Hrana2 asks the coin controller about 5 coins. The spawn and the count update
		// happen only on true.
		if (KontrolerNovcica.ProveriDaLiImaDovoljnoKoina (ceneHraneSweets [kojaHrana])) 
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
		GameObject instanca = Instantiate (hraneKojePadaju[kojaHrana], hraneZaPozicije [kojaHrana].position, Quaternion.identity) as GameObject;
		instanca.transform.parent = holderZaKupljenuHranu;
        // Moves the new instance to index 0 among the holder's children before the holder is told
        // with DodataHrana.
        instanca.transform.SetAsFirstSibling();
        prosli = instanca.transform;
        Debug.Log("bacena");
        holderZaKupljenuHranu.SendMessage ("DodataHrana");
	}
    

    private void AnimacijaDugmeta (string arg, int on)
	{
		// Any value of on other than 0 is treated as a release. A missing object or Animator is
		// skipped.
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
		Vector3 pomeraj = 4.71f * Vector3.forward;
		Ray ray2 = HudCamera.ScreenPointToRay (tach + pomeraj);
		if (Physics.Raycast (ray2, out hit, 30f)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}


}
