/*
 * Runs a room-decoration screen where the player browses three categories of kitchen items,
 * previews each one, and buys or chooses it using coins or level unlocks. Categories 0 (Zid) and 1
 * (Sto) are previewed by swapping textures and tiling on ZidMat and StoMat, while category 2
 * (Frizider) toggles entries of two parallel GameObject arrays. Update raycasts from HudCamera on
 * press and again on release, and acts only when both hit the same button; each action then runs
 * ProveriDeo to choose which of four action buttons to show, and PodesiNotifikacijeNovihStvari to
 * refresh the new-item badges. State is kept as a previewed index (BrojTrenutan*) and a chosen
 * index (BrojIzabran*) per category, plus PlayerPrefs keys for the chosen index, ownership (prefix
 * + index) and seen status (prefix + "New" + index). VratiNaOdabrane resets every preview to the
 * chosen items on Start, on every category switch, and on disable when GPlaySkripta.mozeDisable is
 * set.
 */
using System;
using UnityEngine;

public class DecorKuhinjaSoba : MonoBehaviour
{
    /// <summary>
    /// Plays sounds by index through PustiZvuk: 8 for navigation clicks, 5 for the locked button, 0
    /// for close and the coin holder, and 59 whenever a part is chosen.
    /// </summary>
    public ZvuciSve ctrlZvuka;

    /// <summary>
    /// Shown by ProveriDeo only on the view that first marks an item as seen; every other
    /// ProveriDeo call hides it.
    /// </summary>
    public GameObject NewStuff;

    /// <summary>
    /// Four action buttons, and PromeniDugme keeps exactly one of them active; the index meaning is
    /// set in ProveriDeo (0 chosen, 1 owned or free, 2 unlocked but not owned, 3 locked by level).
    /// The array needs at least four entries.
    /// </summary>
    public GameObject[] DugmiciSelect;

    /// <summary>
    /// Highlights indexed by category 0–2. The name of each highlight's grandparent object is
    /// passed to GameObject.Find to reach the Animator whose treperiDugme bool makes that button
    /// blink, so the array needs at least three entries.
    /// </summary>
    public GameObject[] PlaviDugmici;

    public Camera HudCamera;

    /// <summary>
    /// Name of the object hit on the latest press. A miss stores the empty string, which fails the
    /// "Duggme" test, so the following release does nothing.
    /// </summary>
    private string rez = string.Empty;

    public CoinsKontroler kontrolaNovcica;

    /// <summary>
    /// Refreshed by ProveriDeo with the unlock level of the previewed item; both price texts below
    /// receive its price.
    /// </summary>
    public TextMesh unlocksAtText;

    public TextMesh cenaItemaText;

    public TextMesh cenaItema2Text;

    /// <summary>
    /// The textures of these materials are replaced in place, so the change shows on every renderer
    /// that uses them.
    /// </summary>
    public Material StoMat;

    public Material ZidMat;

    /// <summary>
    /// Active category: 0 Zid, 1 Sto, 2 Frizider. Any other value makes the per-category branches
    /// below do nothing. It also indexes PlaviDugmici.
    /// </summary>
    private int TrenutnoSelektovan;

    /// <summary>
    /// BrojTrenutan* holds the index being previewed and BrojIzabran* the chosen index mirrored in
    /// the "Selektovan...Kuhinja" PlayerPrefs keys. The two differ only while the player browses
    /// away from the chosen item.
    /// </summary>
    private int BrojTrenutanZid;

    private int BrojIzabranZid;

    private int BrojTrenutanSto;

    private int BrojIzabranSto;

    /// <summary>
    /// Parallel to FrizideriPravi and indexed by the same item number. Both arrays must cover
    /// indices 0–11, which the wrap logic produces, and this one must be at least as long as
    /// FrizideriPravi because loops run over that array's length.
    /// </summary>
    public GameObject[] FrizideriDress;

    public GameObject[] FrizideriPravi;

    private int BrojTrenutanFrizider;

    private int BrojIzabranFrizider;

    /// <summary>
    /// While this or lockeduntilLevel is active in the hierarchy, Escape does not leave the screen.
    /// </summary>
    public GameObject notEnoughtEkran;

    public GameObject lockeduntilLevel;

    /// <summary>
    /// New-item badges; child 1 of each holds the TextMesh that shows the count.
    /// </summary>
    public GameObject notifZid;

    public GameObject notifStoljnak;

    public GameObject notifFrizider;

    /// <summary>
    /// Scratch counters, set back to zero at the end of PodesiNotifikacijeNovihStvari.
    /// </summary>
    private int brojNovihZidova;

    private int brojNovihFrizidera;

    private int brojNovihStoljnaka;

    /// <summary>
    /// Index of the first unlocked, unseen item found by the last IspitajSledeciElement call that
    /// returned true. A call that finds nothing leaves it unchanged.
    /// </summary>
    private int noviBroj;

    /// <summary>
    /// Unlock level per Zid index, parallel to ceneZidoviKuhinja and both Zid tiling arrays. Its 20
    /// entries match the wrap bound 19. Indices 0–8 unlock at level 1, and the new-item scans start
    /// at 9 so those are skipped.
    /// </summary>
    private int[] ZidoviLeveli = new int[]
	{
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		2,
		12,
		22,
		29,
		36,
		44,
		47,
		53,
		58,
		63,
		67
	};

    /// <summary>
    /// Same layout for Sto, parallel to ceneStolovi and the Sto tiling arrays, with the same
    /// 20-entry length and wrap bound 19.
    /// </summary>
    private int[] StoloviLeveli = new int[]
	{
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		2,
		12,
		22,
		29,
		36,
		44,
		47,
		53,
		58,
		63,
		67
	};

    /// <summary>
    /// Twelve entries matching the Frizider wrap bound 11. Only index 0 unlocks at level 1, so the
    /// scans start at 1.
    /// </summary>
    private int[] FrizideriLeveli = new int[]
	{
		1,
		6,
		15,
		18,
		21,
		26,
		31,
		38,
		43,
		50,
		60,
		66
	};

    /// <summary>
    /// Coin price per Zid index. Only the OtkljucanoDuggme path checks it against coins; the locked
    /// path passes it on through KontrolaProtokaKrozEkrane.cena. Index 0 is never bought, because
    /// ProveriDeo treats it as owned.
    /// </summary>
    private int[] ceneZidoviKuhinja = new int[]
	{
		1,
		50,
		100,
		150,
		200,
		100,
		250,
		300,
		350,
		200,
		400,
		400,
		200,
		250,
		300,
		450,
		200,
		300,
		400,
		600
	};

    private int[] ceneStolovi = new int[]
	{
		1,
		50,
		80,
		100,
		120,
		100,
		150,
		200,
		250,
		200,
		150,
		200,
		150,
		120,
		200,
		200,
		250,
		400,
		450,
		350
	};

    private int[] ceneFrizideriKuhinja = new int[]
	{
		1,
		250,
		350,
		450,
		550,
		250,
		600,
		700,
		800,
		1000,
		1200,
		1800
	};

    /// <summary>
    /// Texture repeat counts per Zid index: 15 and 16 use 3×3 and the rest use 5×5. PrebaciSlikuZid
    /// casts them to float.
    /// </summary>
    private int[] TilingXZid = new int[]
	{
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		3,
		3,
		5,
		5,
		5
	};

    private int[] TilingYZid = new int[]
	{
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		5,
		3,
		3,
		5,
		5,
		5
	};

    /// <summary>
    /// Only Sto index 15 uses 3×3 tiling; every other index uses 5×5.
    /// </summary>
    private float[] TilingXSto = new float[]
	{
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		3f,
		5f,
		5f,
		5f,
		5f
	};

    private float[] TilingYSto = new float[]
	{
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		5f,
		3f,
		5f,
		5f,
		5f,
		5f
	};

    /// <summary>
    /// Set to false by the first OnEnable, which Unity runs before Start, so that first enable does
    /// not send ZaustaviCekanje.
    /// </summary>
    private bool prviUlaz = true;

    /// <summary>
    /// Press target kept from press to release by AnimacijaDugmeta.
    /// </summary>
    private string pom = string.Empty;

    /// <summary>
    /// Unity calls this after the first OnEnable. It loads the chosen indices (defaulting to 0),
    /// applies them to the room, then deactivates the screen so it stays hidden until something
    /// enables it.
    /// </summary>
    private void Start()
    {
        this.BrojIzabranZid = PlayerPrefs.GetInt("SelektovanZidKuhinja", 0);
        this.BrojTrenutanZid = this.BrojIzabranZid;
        this.BrojIzabranSto = PlayerPrefs.GetInt("SelektovanStoKuhinja", 0);
        this.BrojTrenutanSto = this.BrojIzabranSto;
        this.BrojIzabranFrizider = PlayerPrefs.GetInt("SelektovanFriziderKuhinja", 0);
        this.BrojTrenutanFrizider = this.BrojIzabranFrizider;
        this.VratiNaOdabrane();
        base.gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        if (!this.prviUlaz && GameObject.Find("KontrolaAnimacijaAvatara") != null)
        {
            GameObject.Find("KontrolaAnimacijaAvatara").SendMessage("ZaustaviCekanje", 1);
        }
        this.prviUlaz = false;
        if (GameObject.Find("KontrolaAnimacijaAvatara") != null)
        {
            GameObject.Find("KontrolaAnimacijaAvatara").SendMessage("UgasiSlushanje");
        }
        // Selections are read again on every enable, so the screen opens on whatever PlayerPrefs
        // holds now. Selektuj(0) then opens category 0 with all previews reset to those values.
        this.BrojIzabranZid = PlayerPrefs.GetInt("SelektovanZidKuhinja", 0);
        this.BrojTrenutanZid = this.BrojIzabranZid;
        this.BrojIzabranSto = PlayerPrefs.GetInt("SelektovanStoKuhinja", 0);
        this.BrojTrenutanSto = this.BrojIzabranSto;
        this.BrojIzabranFrizider = PlayerPrefs.GetInt("SelektovanFriziderKuhinja", 0);
        this.BrojTrenutanFrizider = this.BrojIzabranFrizider;
        this.Selektuj(0);
        this.PodesiNotifikacijeNovihStvari();
    }

    private void OnDisable()
    {
        // Previews are reverted only when this static flag is set; otherwise an unchosen preview
        // stays on the materials and objects after the screen hides.
        if (GPlaySkripta.mozeDisable)
        {
            this.VratiNaOdabrane();
        }
    }

    /// <summary>
    /// Returns the name of the first collider within 30 units along the HudCamera ray through the
    /// screen point, or the empty string on a miss. Callers compare the result against fixed button
    /// names, so renaming a button object breaks its handler.
    /// </summary>
    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit raycastHit;
        Ray ray = this.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        string result;
        if (Physics.Raycast(ray, out raycastHit, 30f))
        {
            result = raycastHit.transform.name;
        }
        else
        {
            result = string.Empty;
        }
        return result;
    }

    /// <summary>
    /// With Onoff 1, plays click_Button at double speed on objects whose name contains "Duggme",
    /// which requires an Animation component holding that clip. Any other value does nothing.
    /// </summary>
    private void AnimateButton(GameObject btn, int Onoff)
    {
        if (Onoff == 1)
        {
            if (btn.name.Contains("Duggme"))
            {
                btn.GetComponent<Animation>()["click_Button"].speed = 2f;
                btn.GetComponent<Animation>().Play("click_Button");
            }
        }
        else
        {
            if (btn.name.Contains("Duggme"))
            {
            }
        }
    }

    /// <summary>
    /// Counts the items in each category that the current LevelKontroler.level unlocks but whose
    /// seen key is absent, then shows the count on the badge or hides the badge at zero. Example at
    /// level 22 with no seen keys: Zid indices 9, 10 and 11 (levels 2, 12, 22) give 3, Sto also
    /// gives 3, and Frizider indices 1–4 (levels 6, 15, 18, 21) give 4.
    /// </summary>
    private void PodesiNotifikacijeNovihStvari()
    {
        this.brojNovihZidova = 0;
        this.brojNovihFrizidera = 0;
        this.brojNovihStoljnaka = 0;
        // Starting at 9 here and at 1 for Frizider leaves out the items that unlock at level 1, so
        // starter items never count as new.
        for (int i = 9; i < this.ZidoviLeveli.Length; i++)
        {
            if (this.ZidoviLeveli[i] <= LevelKontroler.level && !PlayerPrefs.HasKey("ZidoviKuhinjaNew" + i.ToString()))
            {
                this.brojNovihZidova++;
            }
        }
        for (int i = 9; i < this.StoloviLeveli.Length; i++)
        {
            if (this.StoloviLeveli[i] <= LevelKontroler.level && !PlayerPrefs.HasKey("StoloviKuhinjaNew" + i.ToString()))
            {
                this.brojNovihStoljnaka++;
            }
        }
        for (int i = 1; i < this.FrizideriLeveli.Length; i++)
        {
            if (this.FrizideriLeveli[i] <= LevelKontroler.level && !PlayerPrefs.HasKey("FrizideriKuhinjaNew" + i.ToString()))
            {
                this.brojNovihFrizidera++;
            }
        }
        if (this.brojNovihZidova > 0)
        {
            this.notifZid.SetActive(true);
            this.notifZid.transform.GetChild(1).GetComponent<TextMesh>().text = this.brojNovihZidova.ToString();
        }
        else
        {
            this.notifZid.SetActive(false);
        }
        if (this.brojNovihStoljnaka > 0)
        {
            this.notifStoljnak.SetActive(true);
            this.notifStoljnak.transform.GetChild(1).GetComponent<TextMesh>().text = this.brojNovihStoljnaka.ToString();
        }
        else
        {
            this.notifStoljnak.SetActive(false);
        }
        if (this.brojNovihFrizidera > 0)
        {
            this.notifFrizider.SetActive(true);
            this.notifFrizider.transform.GetChild(1).GetComponent<TextMesh>().text = this.brojNovihFrizidera.ToString();
        }
        else
        {
            this.notifFrizider.SetActive(false);
        }
        this.brojNovihZidova = 0;
        this.brojNovihFrizidera = 0;
        this.brojNovihStoljnaka = 0;
    }

    /// <summary>
    /// Applies the same test as the badge count, so it returns true exactly when that category's
    /// badge would show a nonzero count. The first matching index goes to noviBroj. An arg outside
    /// 0–2 returns false.
    /// </summary>
    private bool IspitajSledeciElement(int arg)
    {
        if (arg == 0)
        {
            for (int i = 9; i < this.ZidoviLeveli.Length; i++)
            {
                if (this.ZidoviLeveli[i] <= LevelKontroler.level && !PlayerPrefs.HasKey("ZidoviKuhinjaNew" + i.ToString()))
                {
                    this.noviBroj = i;
                    UnityEngine.Debug.Log("Broj sledeceg zida je  " + this.noviBroj);
                    return true;
                }
            }
            UnityEngine.Debug.Log("********* Novi Zid Kuhinja JE *********** " + this.noviBroj);
        }
        else if (arg == 1)
        {
            for (int i = 9; i < this.StoloviLeveli.Length; i++)
            {
                if (this.StoloviLeveli[i] <= LevelKontroler.level && !PlayerPrefs.HasKey("StoloviKuhinjaNew" + i.ToString()))
                {
                    this.noviBroj = i;
                    return true;
                }
            }
            UnityEngine.Debug.Log("********* Novi Astal JE *********** " + this.noviBroj);
        }
        else if (arg == 2)
        {
            for (int i = 1; i < this.FrizideriLeveli.Length; i++)
            {
                if (this.FrizideriLeveli[i] <= LevelKontroler.level && !PlayerPrefs.HasKey("FrizideriKuhinjaNew" + i.ToString()))
                {
                    this.noviBroj = i;
                    return true;
                }
            }
            UnityEngine.Debug.Log("********* Novi Frizider JE *********** " + this.noviBroj);
        }
        return false;
    }

    /// <summary>
    /// Raycasts on press and again on release, so a button fires only when both hit the same
    /// object. Sliding off before release cancels the click, but the press animation is still
    /// undone at the end.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // While the Chartboost flag is set, Escape only sends SkloniChartboost and does not
            // leave the screen.
            if (Komunikacija.Chartboost)
            {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else if (!this.notEnoughtEkran.activeInHierarchy && !this.lockeduntilLevel.activeInHierarchy)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKuhinju");
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            this.rez = this.RaycastFunct(Input.mousePosition);
            if (this.rez.Contains("Duggme"))
            {
                this.AnimacijaDugmeta(this.rez, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (this.rez.Contains("Duggme"))
            {
                string rez2 = this.RaycastFunct(Input.mousePosition);
                // Comparing the release hit with the press hit is what allows a click to be
                // cancelled by dragging off the button.
                if (this.rez == rez2)
                {
                    if (rez2 == "ZidDuggme")
                    {
                        this.ctrlZvuka.PustiZvuk(8);
                        // Pressing the active category's button steps within that category.
                        // Pressing another category's button first switches through Selektuj,
                        // which resets every preview to the chosen item, and then steps from
                        // there. In both cases an unseen unlocked item is jumped to directly (arg
                        // 1); otherwise the index advances by one (arg 2).
                        if (this.TrenutnoSelektovan == 0)
                        {
                            if (this.IspitajSledeciElement(this.TrenutnoSelektovan))
                            {
                                this.PromeniZidDesno(1);
                            }
                            else
                            {
                                this.PromeniZidDesno(2);
                            }
                            // ProveriDeo marks the newly shown item as seen, so the next press
                            // jumps to the next unseen one. Example: at level 12 with Zid 9 and 10
                            // unseen and unowned, the first press shows 9, the second shows 10,
                            // and the third finds nothing new and steps to 11.
                            this.ProveriDeo();
                        }
                        else
                        {
                            this.Selektuj(0);
                            if (this.IspitajSledeciElement(this.TrenutnoSelektovan))
                            {
                                this.PromeniZidDesno(1);
                            }
                            else
                            {
                                this.PromeniZidDesno(2);
                            }
                            this.ProveriDeo();
                        }
                    }
                    else if (rez2 == "StoDuggme")
                    {
                        this.ctrlZvuka.PustiZvuk(8);
                        if (this.TrenutnoSelektovan == 1)
                        {
                            if (this.IspitajSledeciElement(this.TrenutnoSelektovan))
                            {
                                this.PromeniPodDesno(1);
                            }
                            else
                            {
                                this.PromeniPodDesno(2);
                            }
                            this.ProveriDeo();
                        }
                        else
                        {
                            this.Selektuj(1);
                            if (this.IspitajSledeciElement(this.TrenutnoSelektovan))
                            {
                                this.PromeniPodDesno(1);
                            }
                            else
                            {
                                this.PromeniPodDesno(2);
                            }
                            this.ProveriDeo();
                        }
                    }
                    else if (rez2 == "FriziderDuggme")
                    {
                        this.ctrlZvuka.PustiZvuk(8);
                        if (this.TrenutnoSelektovan == 2)
                        {
                            if (this.IspitajSledeciElement(this.TrenutnoSelektovan))
                            {
                                this.PromeniFriziderDesno(1);
                            }
                            else
                            {
                                this.PromeniFriziderDesno(2);
                            }
                            this.ProveriDeo();
                        }
                        else
                        {
                            this.Selektuj(2);
                            if (this.IspitajSledeciElement(this.TrenutnoSelektovan))
                            {
                                this.PromeniFriziderDesno(1);
                            }
                            else
                            {
                                this.PromeniFriziderDesno(2);
                            }
                            this.ProveriDeo();
                        }
                    }
                    else if (rez2 == "StrelicaLevoDuggme")
                    {
                        this.ctrlZvuka.PustiZvuk(8);
                        this.PromeniLevo();
                        this.ProveriDeo();
                    }
                    else if (rez2 == "StrelicaDesnoDuggme")
                    {
                        this.ctrlZvuka.PustiZvuk(8);
                        this.PromeniDesno();
                        this.ProveriDeo();
                    }
                    else if (rez2 == "ZakljucanoDuggme")
                    {
                        // Item still locked by level: the dialog is given its data through static
                        // fields.
                        this.ctrlZvuka.PustiZvuk(5);
                        UnityEngine.Debug.Log("zakljucano je kupi ga skuplje");
                        this.ZakljucanoJe();
                    }
                    else if (rez2 == "OtkljucanoDuggme")
                    {
                        // Unlocked but not owned: a coin check decides between buying and the
                        // not-enough dialog.
                        this.ctrlZvuka.PustiZvuk(8);
                        UnityEngine.Debug.Log("otkljucano je kupi ga");
                        this.OtkljucanoJeKupi();
                    }
                    else if (rez2 == "UpaljenoDuggme")
                    {
                        // Already owned: it becomes the chosen item with no coin check.
                        this.ctrlZvuka.PustiZvuk(8);
                        UnityEngine.Debug.Log("otkljucano je i kupljeno podesi ovaj deo");
                        this.IzaberiDeo();
                        this.ProveriDeo();
                    }
                    else if (rez2 == "CloseDuggme")
                    {
                        this.ctrlZvuka.PustiZvuk(0);
                        GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKuhinju");
                    }
                    else if (rez2 == "CoinsHolderDuggme")
                    {
                        this.ctrlZvuka.PustiZvuk(0);
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("LogujFBDogadjaj", "OtvaraShopIzDecorKuhinjeSobe");
                        }
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "OtvaraShopIzDecorKuhinjeSobe");
                        }
                        GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
                    }
                    // Runs after every completed button click, whatever the button, so the badges
                    // follow the seen keys that ProveriDeo has just written.
                    this.PodesiNotifikacijeNovihStvari();
                }
            }
            // Runs on every release, including cancelled ones and misses, because AnimacijaDugmeta
            // works on the pom saved at press. The click handler above has already run, so a
            // category switch is already reflected in which button blinks afterwards.
            this.AnimacijaDugmeta(this.rez, 1);
        }
    }

    /// <summary>
    /// For the active category, asks kontrolaNovcica whether the price at the previewed index is
    /// affordable. If so, it makes the item chosen, refreshes the buttons and writes the ownership
    /// key, whose presence rather than value is what ProveriDeo checks; otherwise it opens the
    /// not-enough dialog. ProveriDeo runs before the ownership key is written, but it still shows
    /// state 0 because the previewed item now equals the chosen one.
    /// </summary>
    private void OtkljucanoJeKupi()
    {
        if (this.TrenutnoSelektovan == 0)
        {
            if (this.kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(this.ceneZidoviKuhinja[this.BrojTrenutanZid]))
            {
                this.IzaberiDeo();
                this.ProveriDeo();
                UnityEngine.Debug.Log("Broj trenutni zid je  " + this.BrojTrenutanZid);
                PlayerPrefs.SetString("ZidoviKuhinja" + this.BrojTrenutanZid.ToString(), "aaa");
            }
            else
            {
                this.PrikaziNemaPare();
            }
        }
        else if (this.TrenutnoSelektovan == 1)
        {
            if (this.kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(this.ceneStolovi[this.BrojTrenutanSto]))
            {
                this.IzaberiDeo();
                this.ProveriDeo();
                PlayerPrefs.SetString("StoloviKuhinja" + this.BrojTrenutanSto.ToString(), "aaa");
            }
            else
            {
                this.PrikaziNemaPare();
            }
        }
        else if (this.TrenutnoSelektovan == 2)
        {
            if (this.kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(this.ceneFrizideriKuhinja[this.BrojTrenutanFrizider]))
            {
                this.IzaberiDeo();
                this.ProveriDeo();
                PlayerPrefs.SetString("FrizideriKuhinja" + this.BrojTrenutanFrizider.ToString(), "aaa");
            }
            else
            {
                this.PrikaziNemaPare();
            }
        }
    }

    private void PrikaziNemaPare()
    {
        UnityEngine.Debug.Log("nema novcice");
        GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliNotEnoughCoinsDijalog");
    }

    /// <summary>
    /// Passes the previewed item's unlock level, price, ownership and seen key prefixes, and index
    /// through static fields of KontrolaProtokaKrozEkrane. The fields are set before SendMessage,
    /// which runs the receiving method immediately, so the dialog reads the current item.
    /// </summary>
    private void ZakljucanoJe()
    {
        if (this.TrenutnoSelektovan == 0)
        {
            KontrolaProtokaKrozEkrane.kojiLevel = this.ZidoviLeveli[this.BrojTrenutanZid];
            KontrolaProtokaKrozEkrane.cena = this.ceneZidoviKuhinja[this.BrojTrenutanZid];
            KontrolaProtokaKrozEkrane.stajeselektovano = "ZidoviKuhinja";
            KontrolaProtokaKrozEkrane.stajeselektovano1 = "ZidoviKuhinjaNew";
            KontrolaProtokaKrozEkrane.kojipatern = this.BrojTrenutanZid;
        }
        else if (this.TrenutnoSelektovan == 1)
        {
            KontrolaProtokaKrozEkrane.kojiLevel = this.StoloviLeveli[this.BrojTrenutanSto];
            KontrolaProtokaKrozEkrane.cena = this.ceneStolovi[this.BrojTrenutanSto];
            KontrolaProtokaKrozEkrane.stajeselektovano = "StoloviKuhinja";
            KontrolaProtokaKrozEkrane.stajeselektovano1 = "StoloviKuhinjaNew";
            KontrolaProtokaKrozEkrane.kojipatern = this.BrojTrenutanSto;
        }
        else if (this.TrenutnoSelektovan == 2)
        {
            KontrolaProtokaKrozEkrane.kojiLevel = this.FrizideriLeveli[this.BrojTrenutanFrizider];
            KontrolaProtokaKrozEkrane.cena = this.ceneFrizideriKuhinja[this.BrojTrenutanFrizider];
            KontrolaProtokaKrozEkrane.stajeselektovano = "FrizideriKuhinja";
            KontrolaProtokaKrozEkrane.stajeselektovano1 = "FrizideriKuhinjaNew";
            KontrolaProtokaKrozEkrane.kojipatern = this.BrojTrenutanFrizider;
        }
        GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliLockedUntilLevelDijalog");
    }

    /// <summary>
    /// Like the right arrow, this jumps straight to the first unseen unlocked item when there is
    /// one. The left arrow therefore steps backwards only when the category has nothing new.
    /// </summary>
    public void PromeniLevo()
    {
        if (this.TrenutnoSelektovan == 0)
        {
            if (this.IspitajSledeciElement(this.TrenutnoSelektovan))
            {
                this.PromeniZidLevo(1);
            }
            else
            {
                this.PromeniZidLevo(2);
            }
        }
        else if (this.TrenutnoSelektovan == 1)
        {
            if (this.IspitajSledeciElement(this.TrenutnoSelektovan))
            {
                this.PromeniPodLevo(1);
            }
            else
            {
                this.PromeniPodLevo(2);
            }
        }
        else if (this.TrenutnoSelektovan == 2)
        {
            if (this.IspitajSledeciElement(this.TrenutnoSelektovan))
            {
                this.PromeniFriziderLevo(1);
            }
            else
            {
                this.PromeniFriziderLevo(2);
            }
        }
    }

    public void PromeniDesno()
    {
        if (this.TrenutnoSelektovan == 0)
        {
            if (this.IspitajSledeciElement(this.TrenutnoSelektovan))
            {
                this.PromeniZidDesno(1);
            }
            else
            {
                this.PromeniZidDesno(2);
            }
        }
        else if (this.TrenutnoSelektovan == 1)
        {
            if (this.IspitajSledeciElement(this.TrenutnoSelektovan))
            {
                this.PromeniPodDesno(1);
            }
            else
            {
                this.PromeniPodDesno(2);
            }
        }
        else if (this.TrenutnoSelektovan == 2)
        {
            if (this.IspitajSledeciElement(this.TrenutnoSelektovan))
            {
                this.PromeniFriziderDesno(1);
            }
            else
            {
                this.PromeniFriziderDesno(2);
            }
        }
    }

    /// <summary>
    /// Makes deo the active category, shows only its highlight and sets only its button blinking.
    /// VratiNaOdabrane then discards the previews in all three categories, and ProveriDeo sets the
    /// action button for the new category.
    /// </summary>
    public void Selektuj(int deo)
    {
        this.TrenutnoSelektovan = deo;
        for (int i = 0; i < 3; i++)
        {
            if (i == deo)
            {
                // The Animator sits on the highlight's grandparent, which is found again by name
                // and skipped when missing or lacking an Animator.
                string name = this.PlaviDugmici[i].transform.parent.parent.gameObject.name;
                this.PlaviDugmici[i].SetActive(true);
                if (GameObject.Find(name) != null && GameObject.Find(name).GetComponent<Animator>() != null)
                {
                    GameObject.Find(name).GetComponent<Animator>().SetBool("treperiDugme", true);
                }
            }
            else
            {
                this.PlaviDugmici[i].SetActive(false);
                string name = this.PlaviDugmici[i].transform.parent.parent.gameObject.name;
                if (GameObject.Find(name) != null && GameObject.Find(name).GetComponent<Animator>() != null)
                {
                    GameObject.Find(name).GetComponent<Animator>().SetBool("treperiDugme", false);
                }
            }
        }
        this.VratiNaOdabrane();
        this.ProveriDeo();
    }

    /// <summary>
    /// Copies the previewed index to the chosen index for the active category only and persists it.
    /// It does not check ownership or coins itself.
    /// </summary>
    public void IzaberiDeo()
    {
        this.ctrlZvuka.PustiZvuk(59);
        if (this.TrenutnoSelektovan == 0)
        {
            this.IzaberiZid();
        }
        else if (this.TrenutnoSelektovan == 1)
        {
            this.IzaberiSto();
        }
        else if (this.TrenutnoSelektovan == 2)
        {
            this.IzaberiFrizider();
        }
    }

    /// <summary>
    /// arg 1 jumps to noviBroj; any other value steps by one. The index wraps past 11 back to 0,
    /// covering the 12 Frizider items, for example 11 steps to 12 and becomes 0, before that item
    /// is shown.
    /// </summary>
    public void PromeniFriziderDesno(int arg)
    {
        if (arg == 1)
        {
            this.BrojTrenutanFrizider = this.noviBroj;
        }
        else
        {
            this.BrojTrenutanFrizider++;
        }
        if (this.BrojTrenutanFrizider > 11)
        {
            this.BrojTrenutanFrizider = 0;
        }
        this.PrebaciSlikuFrizider(this.BrojTrenutanFrizider);
    }

    /// <summary>
    /// Stepping left from 0 gives -1, which wraps to 11.
    /// </summary>
    public void PromeniFriziderLevo(int arg)
    {
        if (arg == 1)
        {
            this.BrojTrenutanFrizider = this.noviBroj;
        }
        else
        {
            this.BrojTrenutanFrizider--;
        }
        if (this.BrojTrenutanFrizider < 0)
        {
            this.BrojTrenutanFrizider = 11;
        }
        this.PrebaciSlikuFrizider(this.BrojTrenutanFrizider);
    }

    /// <summary>
    /// Same stepping for Sto over 20 textures, wrapping 19 to 0.
    /// </summary>
    public void PromeniPodDesno(int arg)
    {
        if (arg == 1)
        {
            this.BrojTrenutanSto = this.noviBroj;
        }
        else
        {
            this.BrojTrenutanSto++;
        }
        if (this.BrojTrenutanSto > 19)
        {
            this.BrojTrenutanSto = 0;
        }
        this.PrebaciSlikuPod(this.BrojTrenutanSto);
    }

    public void PromeniPodLevo(int arg)
    {
        if (arg == 1)
        {
            this.BrojTrenutanSto = this.noviBroj;
        }
        else
        {
            this.BrojTrenutanSto--;
        }
        if (this.BrojTrenutanSto < 0)
        {
            this.BrojTrenutanSto = 19;
        }
        this.PrebaciSlikuPod(this.BrojTrenutanSto);
    }

    /// <summary>
    /// Same stepping for Zid over 20 textures, wrapping 19 to 0; PromeniZidLevo wraps -1 to 19.
    /// </summary>
    public void PromeniZidDesno(int arg)
    {
        if (arg == 1)
        {
            this.BrojTrenutanZid = this.noviBroj;
        }
        else
        {
            this.BrojTrenutanZid++;
        }
        if (this.BrojTrenutanZid > 19)
        {
            this.BrojTrenutanZid = 0;
        }
        this.PrebaciSlikuZid(this.BrojTrenutanZid);
    }

    public void PromeniZidLevo(int arg)
    {
        if (arg == 1)
        {
            this.BrojTrenutanZid = this.noviBroj;
        }
        else
        {
            this.BrojTrenutanZid--;
        }
        if (this.BrojTrenutanZid < 0)
        {
            this.BrojTrenutanZid = 19;
        }
        this.PrebaciSlikuZid(this.BrojTrenutanZid);
    }

    /// <summary>
    /// Each of these three methods makes the previewed index the chosen one and writes it to its
    /// Selektovan key straight away.
    /// </summary>
    private void IzaberiFrizider()
    {
        this.BrojIzabranFrizider = this.BrojTrenutanFrizider;
        PlayerPrefs.SetInt("SelektovanFriziderKuhinja", this.BrojIzabranFrizider);
    }

    private void IzaberiZid()
    {
        this.BrojIzabranZid = this.BrojTrenutanZid;
        PlayerPrefs.SetInt("SelektovanZidKuhinja", this.BrojIzabranZid);
    }

    private void IzaberiSto()
    {
        this.BrojIzabranSto = this.BrojTrenutanSto;
        PlayerPrefs.SetInt("SelektovanStoKuhinja", this.BrojIzabranSto);
    }

    /// <summary>
    /// Activates only index broj in both arrays and hides every other index; an out-of-range broj
    /// hides all of them.
    /// </summary>
    private void PrebaciSlikuFrizider(int broj)
    {
        for (int i = 0; i < this.FrizideriPravi.Length; i++)
        {
            if (i == broj)
            {
                this.FrizideriDress[i].SetActive(true);
                this.FrizideriPravi[i].SetActive(true);
            }
            else
            {
                this.FrizideriDress[i].SetActive(false);
                this.FrizideriPravi[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Loads "MenjanjeSoba/Kuhinja/PaterniZid/&lt;broj&gt;" from Resources, so the texture assets
    /// must be named by their bare index; a missing asset gives null through the as cast. Tiling
    /// comes from the arrays, for example broj 15 gives (3, 3). UnloadUnusedAssets then frees
    /// textures no longer referenced, such as the one just replaced.
    /// </summary>
    private void PrebaciSlikuZid(int broj)
    {
        this.ZidMat.mainTexture = (Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/" + broj.ToString()) as Texture2D);
        this.ZidMat.mainTextureScale = new Vector2((float)this.TilingXZid[broj], (float)this.TilingYZid[broj]);
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Same as PrebaciSlikuZid for Sto, loading from the Stoljanjaci folder and using the float
    /// tiling arrays.
    /// </summary>
    private void PrebaciSlikuPod(int broj)
    {
        this.StoMat.mainTexture = (Resources.Load("MenjanjeSoba/Kuhinja/Stoljanjaci/" + broj.ToString()) as Texture2D);
        this.StoMat.mainTextureScale = new Vector2(this.TilingXSto[broj], this.TilingYSto[broj]);
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Resets all three previews to the chosen indices and writes those indices back to
    /// PlayerPrefs. Its null checks let empty Frizider slots pass, which PrebaciSlikuFrizider does
    /// not do.
    /// </summary>
    public void VratiNaOdabrane()
    {
        this.PrebaciSlikuZid(this.BrojIzabranZid);
        this.BrojTrenutanZid = this.BrojIzabranZid;
        this.PrebaciSlikuPod(this.BrojIzabranSto);
        this.BrojTrenutanSto = this.BrojIzabranSto;
        for (int i = 0; i < this.FrizideriPravi.Length; i++)
        {
            if (this.FrizideriPravi[i] != null)
            {
                this.FrizideriPravi[i].SetActive(false);
            }
            if (this.FrizideriDress[i] != null)
            {
                this.FrizideriDress[i].SetActive(false);
            }
        }
        if (this.FrizideriPravi[this.BrojIzabranFrizider] != null)
        {
            this.FrizideriPravi[this.BrojIzabranFrizider].SetActive(true);
        }
        if (this.FrizideriDress[this.BrojIzabranFrizider] != null)
        {
            this.FrizideriDress[this.BrojIzabranFrizider].SetActive(true);
        }
        this.BrojTrenutanFrizider = this.BrojIzabranFrizider;
        PlayerPrefs.SetInt("SelektovanZidKuhinja", this.BrojIzabranZid);
        PlayerPrefs.SetInt("SelektovanStoKuhinja", this.BrojIzabranSto);
        PlayerPrefs.SetInt("SelektovanFriziderKuhinja", this.BrojIzabranFrizider);
    }

    /// <summary>
    /// Sets the action button state for the active category: 0 if the previewed item is the chosen
    /// one, 1 if its ownership key exists or it is index 0, 2 if the level reaches its unlock level
    /// without ownership, and 3 otherwise. An ownership key lets an item past the level check.
    /// Example: at level 30, unowned and unseen Zid 12 (level 22, price 400) gets state 2, writes
    /// ZidoviKuhinjaNew12, turns NewStuff on and shows "22" and "400".
    /// </summary>
    public void ProveriDeo()
    {
        bool flag = false;
        if (this.TrenutnoSelektovan == 0)
        {
            if (this.BrojTrenutanZid == this.BrojIzabranZid)
            {
                this.PromeniDugme(0);
            }
            else if (this.ZidoviLeveli[this.BrojTrenutanZid] <= LevelKontroler.level || PlayerPrefs.HasKey("ZidoviKuhinja" + this.BrojTrenutanZid.ToString()))
            {
                if (PlayerPrefs.HasKey("ZidoviKuhinja" + this.BrojTrenutanZid.ToString()) || this.BrojTrenutanZid == 0)
                {
                    this.PromeniDugme(1);
                }
                else
                {
                    // The seen key is written on the first view of an unlocked, unowned item. The
                    // level > 1 test excludes starter items, matching the scans that skip them.
                    if (this.ZidoviLeveli[this.BrojTrenutanZid] > 1 && !PlayerPrefs.HasKey("ZidoviKuhinjaNew" + this.BrojTrenutanZid.ToString()))
                    {
                        PlayerPrefs.SetString("ZidoviKuhinjaNew" + this.BrojTrenutanZid.ToString(), "aaa");
                        flag = true;
                    }
                    this.PromeniDugme(2);
                }
            }
            else
            {
                this.PromeniDugme(3);
            }
            this.unlocksAtText.text = this.ZidoviLeveli[this.BrojTrenutanZid].ToString();
            this.cenaItemaText.text = this.ceneZidoviKuhinja[this.BrojTrenutanZid].ToString();
            this.cenaItema2Text.text = this.ceneZidoviKuhinja[this.BrojTrenutanZid].ToString();
        }
        else if (this.TrenutnoSelektovan == 1)
        {
            if (this.BrojTrenutanSto == this.BrojIzabranSto)
            {
                this.PromeniDugme(0);
            }
            else if (this.StoloviLeveli[this.BrojTrenutanSto] <= LevelKontroler.level || PlayerPrefs.HasKey("StoloviKuhinja" + this.BrojTrenutanSto.ToString()))
            {
                if (PlayerPrefs.HasKey("StoloviKuhinja" + this.BrojTrenutanSto.ToString()) || this.BrojTrenutanSto == 0)
                {
                    this.PromeniDugme(1);
                }
                else
                {
                    if (this.StoloviLeveli[this.BrojTrenutanSto] > 1 && !PlayerPrefs.HasKey("StoloviKuhinjaNew" + this.BrojTrenutanSto.ToString()))
                    {
                        PlayerPrefs.SetString("StoloviKuhinjaNew" + this.BrojTrenutanSto.ToString(), "aaa");
                        flag = true;
                    }
                    this.PromeniDugme(2);
                }
            }
            else
            {
                this.PromeniDugme(3);
            }
            this.unlocksAtText.text = this.StoloviLeveli[this.BrojTrenutanSto].ToString();
            this.cenaItemaText.text = this.ceneStolovi[this.BrojTrenutanSto].ToString();
            this.cenaItema2Text.text = this.ceneStolovi[this.BrojTrenutanSto].ToString();
        }
        else if (this.TrenutnoSelektovan == 2)
        {
            if (this.BrojTrenutanFrizider == this.BrojIzabranFrizider)
            {
                this.PromeniDugme(0);
            }
            else if (this.FrizideriLeveli[this.BrojTrenutanFrizider] <= LevelKontroler.level || PlayerPrefs.HasKey("FrizideriKuhinja" + this.BrojTrenutanFrizider.ToString()))
            {
                if (PlayerPrefs.HasKey("FrizideriKuhinja" + this.BrojTrenutanFrizider.ToString()) || this.BrojTrenutanFrizider == 0)
                {
                    this.PromeniDugme(1);
                }
                else
                {
                    if (this.FrizideriLeveli[this.BrojTrenutanFrizider] > 1 && !PlayerPrefs.HasKey("FrizideriKuhinjaNew" + this.BrojTrenutanFrizider.ToString()))
                    {
                        PlayerPrefs.SetString("FrizideriKuhinjaNew" + this.BrojTrenutanFrizider.ToString(), "aaa");
                        flag = true;
                    }
                    this.PromeniDugme(2);
                }
            }
            else
            {
                this.PromeniDugme(3);
            }
            this.unlocksAtText.text = this.FrizideriLeveli[this.BrojTrenutanFrizider].ToString();
            this.cenaItemaText.text = this.ceneFrizideriKuhinja[this.BrojTrenutanFrizider].ToString();
            this.cenaItema2Text.text = this.ceneFrizideriKuhinja[this.BrojTrenutanFrizider].ToString();
        }
        if (flag)
        {
            flag = false;
            this.NewStuff.SetActive(true);
        }
        else
        {
            this.NewStuff.SetActive(false);
        }
    }

    /// <summary>
    /// Resets every button to unit scale before activating only button koji; a koji outside 0–3
    /// leaves all four hidden.
    /// </summary>
    public void PromeniDugme(int koji)
    {
        for (int i = 0; i < 4; i++)
        {
            this.DugmiciSelect[i].transform.localScale = new Vector3(1f, 1f, 1f);
            if (i == koji)
            {
                this.DugmiciSelect[i].SetActive(true);
            }
            else
            {
                this.DugmiciSelect[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Makes the previewed item chosen and refreshes the buttons. It does not write the ownership
    /// key itself.
    /// </summary>
    public void PodesiPosleSkupljeKupovine()
    {
        this.IzaberiDeo();
        this.ProveriDeo();
    }

    /// <summary>
    /// on == 0 is press, anything else is release. The pressed name is kept in pom, so the release
    /// always targets the object that was pressed, even if the pointer moved off it. The three
    /// category buttons and the coin holder stop blinking while held; afterwards the coin holder
    /// and the selected category blink again.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            this.pom = arg;
            if (this.pom == "ZidDuggme" || this.pom == "StoDuggme" || this.pom == "FriziderDuggme" || this.pom == "CoinsHolderDuggme")
            {
                if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(this.pom).GetComponent<Animator>().SetBool("treperiDugme", false);
                }
            }
            if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
            if (this.pom == "ZidDuggme" || this.pom == "StoDuggme" || this.pom == "FriziderDuggme" || this.pom == "CoinsHolderDuggme")
            {
                if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
                {
                    // Blinking resumes only for the coin holder, or for the category button whose
                    // name matches the current highlight's grandparent; the other category buttons
                    // stay still.
                    GameObject.Find(this.pom).GetComponent<Animator>().SetBool("treperiDugme", this.pom == "CoinsHolderDuggme" || this.pom == this.PlaviDugmici[this.TrenutnoSelektovan].transform.parent.parent.gameObject.name);
                }
            }
        }
    }
}
