/*
 * Runs the bedroom screen. On enable it restores the avatar to sleeping or awake from the shared
 * EnergyKontroler flag, matches the ambient light and loads the potion count. Update raycasts the
 * pointer on press and release, through the HUD camera first and then the main camera. A click
 * counts only when both land on the same named object. A press that starts on the head goes to
 * Glava as a tap or swipe instead. The lamp moves between sleep and wake through the Zaspi and
 * ProbudiAvatara coroutines, which update the static sleep flags and store OstavljenDaSpava.
 */
using UnityEngine;
using System.Collections;

public class SpavacaSoba : MonoBehaviour
{

    public KontrolaAnimacijaAvatara kontrolaAnimacija;
    public EnergyKontroler kontrolaEnergija;
    public Transform SlonceModel;
	public Camera HudCamera;
    /// <summary>
    /// Object names hit at press time; they are compared with the release hits to decide whether a
    /// click happened.
    /// </summary>
    private string rez2dKamera;
    private string rez3dKamera;
    /// <summary>
    /// Static so other scripts can read it; the lamp, nose and head handlers all branch on it.
    /// </summary>
    public static bool spavaAvatar = false;
    /// <summary>
    /// Lamp state for the awake toggle branch of KlikNaLampu; the ambient light is set alongside
    /// it.
    /// </summary>
    private bool UpaljenoSvetlo=true;
    private bool PoceoStomak;
    private bool PoceoSwipe;
    private bool PoceoGlava;
    /// <summary>
    /// True during the 5-second Zaspi preparation, so head, nose and lamp clicks are ignored until
    /// the sleep loop starts.
    /// </summary>
    private bool blokirajKlik;
    private Vector3 PozicijaMisPocetna;
    private Vector3 PozicijaMisKrajnja;
    /// <summary>
    /// Screen width in pixels, read once in Start; a fifth of it is the swipe threshold on both
    /// axes.
    /// </summary>
    private float Sirina;
    private bool drziPristisnuto;

    public GameObject AktivnoDugmeZaSobu;
    public GameObject bubbleKuhinja;
    public GameObject bubbleKupatilo;
    /// <summary>
    /// Set just before the dress-up screen is requested from here, and reset to false each time
    /// this screen is enabled.
    /// </summary>
    public static bool DressUpIzSpavace;
    public GameObject efekatZvezdica;

    

    /// <summary>
    /// Four potion counts stored under the key kolicinaNamirnicaPotions; only index 0 is read or
    /// spent on this screen.
    /// </summary>
    int[] kolicinaNamirnicaPotions = new int[4];

    public TextMesh potionDugmeText;
    public GameObject zvezdice;

    /// <summary>
    /// Set to true before the fridge is opened because no potion is left; nothing in this class
    /// resets it.
    /// </summary>
    public static bool FriziderIzSpavaceSobe;

    public ZvuciSve kojiZvuk;

    private void OnEnable()
    {
        blokirajKlik = false;
        DressUpIzSpavace = false;
        if (GameObject.Find("MiniGamesBubble") != null)
        {
            GameObject.Find("MiniGamesBubble").SetActive(false);
        }
        if (GameObject.Find("KasetifonBubble") != null)
        {
            GameObject.Find("KasetifonBubble").SetActive(false);
        }
        SlonceModel.position = PozicijeSlonceta.PozSpavacaSoba;
        AktivnoDugmeZaSobu.SetActive(true);
       
        // Sleep survives leaving the screen through the static EnergyKontroler.spavaTrenutno. On
        // return, energy of 100 or more wakes the avatar, and anything lower resumes the sleep
        // loop with the light off.
        if (EnergyKontroler.spavaTrenutno)
        {   
            if (kontrolaEnergija.VratiEnergijuSpavaca() >= 100)
            {
                EnergyKontroler.spavaTrenutno = false;
                // The woken avatar keeps gray light and UpaljenoSvetlo false. If energy is still
                // 100 or more and pishkiMuSe is not set, the next lamp click takes the toggle
                // branch and lights the room.
                RenderSettings.ambientLight = Color.gray;
                spavaAvatar = false;
                UpaljenoSvetlo = false;
                kontrolaAnimacija.PustiIdle("IzSpavaceSobe");

            }
            else
            {
                spavaAvatar = true;
                UpaljenoSvetlo = false;
                UgasiSvetlo();
                kontrolaAnimacija.SpavanjeLoop();
                efekatZvezdica.SetActive(true);

            }
        }
        else
        {
            Debug.Log("NE Spava");
            EnergyKontroler.spavaTrenutno = false;
            spavaAvatar = false;
            UpaljenoSvetlo = true;
            UpaliSvetlo();
            kontrolaAnimacija.PustiIdle("IzSpavaceSobe");
        }
        // A missing key yields four zeros through the default argument; the label is refreshed
        // right after.
        kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
        PodesiBrojPotiona();
        

    }

    /// <summary>
    /// Wakes the avatar from outside this class; the coroutine resets the sleep flags, hides the
    /// stars and picks the wake animation by energy.
    /// </summary>
    public void ProbudiAvataraKadaSeNaspava()
    {
        spavaAvatar = false;
        UpaljenoSvetlo = false;
        StartCoroutine("ProbudiAvatara");
    }

    void OnDisable()
    {
        // Potion counts are written back only while GPlaySkripta.mozeDisable is true; otherwise
        // potions spent here are not saved by this method.
        if (GPlaySkripta.mozeDisable)
        {

            PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
        }

        
        // Stopping these keeps a pending sleep or interrupted-sleep coroutine from reapplying the
        // sleep loop after the screen is left; the light is then reset to white.
        StopCoroutine("Zaspi");
        StopCoroutine("PrekidSpavanjaAnim");
        RenderSettings.ambientLight = Color.white;
        if (AktivnoDugmeZaSobu != null)
        {
            AktivnoDugmeZaSobu.SetActive(false);
        }
        if (bubbleKupatilo != null)
        {
            bubbleKupatilo.SetActive(false);
        }
        if (bubbleKuhinja != null)
        {
            bubbleKuhinja.SetActive(false);
        }
        if (efekatZvezdica != null)
        {
            efekatZvezdica.SetActive(false);
        }
    }

    /// <summary>
    /// Reports a swipe when press and release differ by more than a fifth of the screen width on
    /// either axis. With Sirina 1080 the threshold is 216, so a drag from x 600 to 300 (300 apart)
    /// counts, while one 150 apart does not.
    /// </summary>
    bool IspitivanjeSvajpa()
    {
        if ((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) > Sirina / 5f)
        {
            return true;
        }
        else if ((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) < -Sirina / 5f)
        {
            return true;
        }
        else if ((PozicijaMisPocetna.y - PozicijaMisKrajnja.y) > Sirina / 5f)
        {
            return true;
        }
        else if ((PozicijaMisPocetna.y - PozicijaMisKrajnja.y) < -Sirina / 5f)
        {
            return true;
        }
        return false;


    }

    /// <summary>
    /// A tap slaps straight; a horizontal swipe slaps left when the pointer moved left and right
    /// when it moved right. A vertical-only swipe passes the swipe test but matches neither
    /// horizontal branch, so nothing plays. While asleep, every played case runs PrekidSpavanjaAnim
    /// instead.
    /// </summary>
    public void Glava()
    {
        
        if (!IspitivanjeSvajpa())
        {
            if (!spavaAvatar)
            {
                kontrolaAnimacija.SamarPravo();
            }
            else
            {
                StartCoroutine("PrekidSpavanjaAnim");
            }
            
        }
        else
        {
            if ((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) > Sirina / 5f)
            {
                if (!spavaAvatar)
                {
                    kontrolaAnimacija.SamarLevo();
                }
                else
                {
                    StartCoroutine("PrekidSpavanjaAnim");
                }
            }
            else if ((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) < -Sirina / 5f)
            {
                if (!spavaAvatar)
                {
                    kontrolaAnimacija.SamarDesno();
                }
                else
                {
                    StartCoroutine("PrekidSpavanjaAnim");
                }
            }

        }
        // Cleared so the next release is not routed here unless a new press starts on the head.
        PoceoGlava = false;
        
    }

    void Start()
    {
        // Width is captured once; a later change of screen size does not move the swipe threshold.
        Sirina = Screen.width;
        
    }
       
    void Update()
    {
        // The back key first closes a Chartboost overlay if one is flagged; otherwise, with no
        // dialog shown, it asks the energy controller to record the exit with argument 2.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                if (!KontrolaDijaloga.upaljenDijalog)
                {
                    Debug.Log("ugasi igricu iz Spavace Sobe");
                    kontrolaEnergija.ZapamtiNaIzlazuIzIgre(2);
                }
                
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            // Every new press stops the listening state before the hits are taken.
            kontrolaAnimacija.UgasiSlushanje();
            PozicijaMisPocetna = Input.mousePosition;
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            // Starts the pressed animation on the HUD object under the pointer; the name is kept
            // in pom for the release.
            AnimacijaDugmeta(rez2dKamera, 0);

            // HUD hits take precedence: the 3D scene is considered only when the press missed
            // every HUD collider.
            if (rez2dKamera == string.Empty)
            {
                if (rez3dKamera == "StomakColl")
                {
                }
                else if (rez3dKamera == "GlavaColl" && !blokirajKlik && KontrolaAnimacijaAvatara.zabranaKlika)
                {
                    // Reached only when clicks are not blocked by sleep preparation and
                    // KontrolaAnimacijaAvatara.zabranaKlika is true.
                    PoceoGlava = true;
                }
                else if (rez3dKamera == string.Empty)
                {
                    PoceoSwipe = true;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            PozicijaMisKrajnja = Input.mousePosition;
            string rez2dKameraKraj = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dKameraKraj = RaycastFunct3DCamera(Input.mousePosition);

            drziPristisnuto = false;
            // A head press always goes to Glava, wherever the release lands, so its movement can
            // be read as a swipe. Other 3D and HUD clicks need the release to hit the same object
            // as the press.
            if (rez2dKamera == string.Empty)
            {
                if (PoceoGlava)
                {
                    Glava();
                }
                else if (rez3dKamera == rez3dKameraKraj)
                {
                    KlikNa3DObjekat(rez3dKameraKraj);
                }
            }
            else if (rez2dKamera == rez2dKameraKraj)
            {
                KlikNa2DObjekat(rez2dKameraKraj);
            }


            // With on set to 1 the argument is ignored, and the name saved in pom at press time is
            // released.
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }


    /// <summary>
    /// Nose and lamp clicks need KontrolaAnimacijaAvatara.zabranaKlika true and no sleep
    /// preparation running. A nose click while asleep plays the interruption instead of the nose
    /// reaction.
    /// </summary>
    void KlikNa3DObjekat(string imeObjekta)
    {
        if (KontrolaAnimacijaAvatara.zabranaKlika)
        {
            Debug.Log("imeObjekta");
            if (imeObjekta == "NosColl" && !blokirajKlik)
            {
                if (!spavaAvatar)
                {
                    kontrolaAnimacija.KlikNaNos();
                }
                else
                {
                    StartCoroutine("PrekidSpavanjaAnim");
                }
            }
            else if (imeObjekta == "LampaCol" && !blokirajKlik)
            {
                Debug.Log("KlikNaLampu");
                KlikNaLampu();
            }
        }
        
     
    }
    /// <summary>
    /// Plays the hit reaction, then returns to the sleep loop after 5 seconds. ProbudiAvatara and
    /// OnDisable stop it by name, so a wake in between is not overridden.
    /// </summary>
    IEnumerator PrekidSpavanjaAnim()
    {
        kontrolaAnimacija.PrekidSpavanjaUdarac();
        yield return new WaitForSeconds(5f);
        kontrolaAnimacija.SpavanjeLoop();

    }
    /// <summary>
    /// An asleep avatar wakes and the room lights. An awake one falls asleep if pishkiMuSe is not
    /// set and energy is below 100. Otherwise the lamp only toggles the ambient light, and if
    /// EnergyKontroler.pishkiMuSe is set the bathroom bubble replaces the kitchen one.
    /// </summary>
    void KlikNaLampu()
    {
        Debug.Log("KLik na Lampu " +spavaAvatar);
        if (spavaAvatar)
        {
            kojiZvuk.PustiZvuk(43);
            StartCoroutine("ProbudiAvatara");
            UpaliSvetlo();
            efekatZvezdica.SetActive(false);
        }
        else if(!EnergyKontroler.pishkiMuSe && kontrolaEnergija.VratiEnergijuSpavaca()<100)
        {
            kojiZvuk.PustiZvuk(44);
            StartCoroutine("Zaspi", true);
        }
        else
        {
            if (UpaljenoSvetlo)
            {
                kojiZvuk.PustiZvuk(44);
                UpaljenoSvetlo = false;
                RenderSettings.ambientLight = Color.gray;
            }
            else
            {
                kojiZvuk.PustiZvuk(43);
                UpaljenoSvetlo = true;
                RenderSettings.ambientLight = Color.white;
            }
            Debug.Log("Necu da spavam");
            if (EnergyKontroler.pishkiMuSe)
            {
                bubbleKuhinja.SetActive(false);
                bubbleKupatilo.SetActive(true);
            }
        }
        
      
        
    }
    /// <summary>
    /// Marks the shared sleep flag at once and blocks clicks for the 5-second preparation
    /// animation. It then starts the loop and stars and stores da under OstavljenDaSpava. Stopping
    /// ProbudiAvatara first keeps a wake from running over the new sleep.
    /// </summary>
    IEnumerator Zaspi(bool lampa)
    {
        blokirajKlik = true;
        StopCoroutine("ProbudiAvatara");
        EnergyKontroler.spavaTrenutno = true;
        // The ad request is sent only when a Komunikacija object exists in the scene.
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("Reklame", "Spavanje");
        }
        
        UgasiSvetlo();
        kontrolaAnimacija.PripremaSpavanja();
        yield return new WaitForSeconds(5f);
        blokirajKlik = false;
        kontrolaAnimacija.SpavanjeLoop();
        efekatZvezdica.SetActive(true);
        PlayerPrefs.SetString("OstavljenDaSpava", "da");
    }
    private void UpaliSvetlo()
    {
        spavaAvatar = false;
        UpaljenoSvetlo = true;
        RenderSettings.ambientLight = Color.white;

    }
    /// <summary>
    /// Unlike UpaliSvetlo, this leaves UpaljenoSvetlo unchanged and only sets the avatar flag and
    /// the gray light.
    /// </summary>
    private void UgasiSvetlo()
    {
        RenderSettings.ambientLight = Color.gray;
        spavaAvatar = true;

    }
    /// <summary>
    /// Resets every sleep flag and stores ne under OstavljenDaSpava before choosing the wake
    /// animation.
    /// </summary>
    IEnumerator ProbudiAvatara()
    {
        // Stops a pending Zaspi or PrekidSpavanjaAnim so neither can reapply the sleep loop after
        // this wake.
        StopCoroutine("Zaspi");
        StopCoroutine("PrekidSpavanjaAnim");
        blokirajKlik = false;
        spavaAvatar = false;
        EnergyKontroler.spavaTrenutno = false;
        efekatZvezdica.SetActive(false);

        PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        // Energy below 10 picks Budjenje2 and 10 or more picks Budjenje1, so 9 and 10 fall on
        // different sides.
        if (kontrolaEnergija.VratiEnergijuSpavaca() < 10)
        {
            kontrolaAnimacija.Budjenje2();
        }
        else {
            kontrolaAnimacija.Budjenje1();
        }
        // All work happens before this single yield, and the coroutine ends on the next frame.
        yield return null;

    }
    /// <summary>
    /// Dispatches a completed HUD click by object name; unknown names do nothing. Screen changes go
    /// out as SendMessage calls to KontrolaProtokaKrozEkrane, found by name each time.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "KuhinjaSobaDugme")
        {
            kojiZvuk.PustiZvuk(0);
            // Leaving for the kitchen, living room, bathroom or dress-up clears sleep, so the
            // avatar is not restored asleep on return. Decor, level, settings and camera buttons
            // skip this, so sleep survives those screens.
            ProbudiSlonce();
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKuhinju");
        }
        else if (imeObjekta == "DnevnaSobaDugme")
        {

            kojiZvuk.PustiZvuk(0);
            ProbudiSlonce();
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuDnevnu");
        }
        else if (imeObjekta == "KupatiloSobaDugme")
        {

            kojiZvuk.PustiZvuk(0);
            ProbudiSlonce();
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKupatilo");
        }
        else if (imeObjekta == "DressUpDugme")
        {
            kojiZvuk.PustiZvuk(0);
            ProbudiSlonce();
            DressUpIzSpavace = true;
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDressUpSobu");

        }
        else if (imeObjekta == "DecorDugme")
        {
            kojiZvuk.PustiZvuk(0);
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDecorSobuSpavacu");
        }
        else if (imeObjekta == "LevelDugme")
        {

            kojiZvuk.PustiZvuk(0);
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliLevelInfo");
        }
        else if (imeObjekta == "ScreenshotDugme")
        {
            kojiZvuk.PustiZvuk(2);
            TakeScreenshot();
        }
        else if (imeObjekta == "SlikajSeDugme")
        {
            kojiZvuk.PustiZvuk(0);
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSlikanjeKameromSobu");
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {
            kojiZvuk.PustiZvuk(0);
            // Both analytics messages need the Komunikacija object; the shop opens whether or not
            // it exists.
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFBDogadjaj", "OtvaraShopDugmeGoreLevo");
            }
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "OtvaraShopDugmeGoreLevo");
            }
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
        }
        else if (imeObjekta == "CoinsHolderDugmeDole")
        {
            kojiZvuk.PustiZvuk(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFBDogadjaj", "OtvaraShopDugmeGoreDesno");
            }
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "OtvaraShopDugmeGoreDesno");
            }
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");

        }
        else if (imeObjekta == "SettingsDugme")
        {
            kojiZvuk.PustiZvuk(0);
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
        }
        else if (imeObjekta == "RecordVideosDugme")
        {
            kontrolaAnimacija.UgasiSlushanje();
            // The camera idle plays only when awake, so a sleeping avatar keeps its sleep
            // animation while the recording message is sent.
            if (!EnergyKontroler.spavaTrenutno)
            {
                kontrolaAnimacija.PustiIdle("kamkorde");
            }
            kojiZvuk.PustiZvuk(8);
            GameObject.Find("KamcordKontrola").SendMessage("SnimanjeDugme");

        }
        else if (imeObjekta == "WatchVideosDugme")
        {
            kontrolaAnimacija.UgasiSlushanje();
            if (!EnergyKontroler.spavaTrenutno)
            {
                kontrolaAnimacija.PustiIdle("kamkorde");
            }
            kojiZvuk.PustiZvuk(8);
            GameObject.Find("KamcordKontrola").SendMessage("PrikaziVideoKlipove");


        }
        else if (imeObjekta == "PotionDugmeSpavaca")
        {
            // With 2 potions, a tap spends one, leaving 1, and asks EnergyKontroler to apply the
            // sleep-energy potion. At 0 the fridge opens with argument 6 instead.
            if (kolicinaNamirnicaPotions[0] > 0)
            {
                kojiZvuk.PustiZvuk(17);
                Debug.Log("popij");
                kolicinaNamirnicaPotions[0]--;
                GameObject.Find("EnergyKontroler").SendMessage("PopioPotionEnergijaSpavanjeIzSpavaceSobe");
                zvezdice.SetActive(true);
            }
            else
            {
                kojiZvuk.PustiZvuk(0);
                FriziderIzSpavaceSobe = true;
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider", 6);
            }
            // The label is refreshed on both paths; the decrement is saved only in OnDisable.
            PodesiBrojPotiona();


        }
        
    }
    /// <summary>
    /// Clears only the shared sleep flag and the stored preference; the local spavaAvatar and the
    /// ambient light stay as they are.
    /// </summary>
    void ProbudiSlonce()
    {
        EnergyKontroler.spavaTrenutno = false;
        PlayerPrefs.SetString("OstavljenDaSpava", "ne");
    }
    void TakeScreenshot()
    {
        GameObject.Find("ScreenshotKontroler").SendMessage("Slikaj");
    }
    void PodesiBrojPotiona()
    {
        // Shows index 0 only, as plain digits.
        potionDugmeText.text = "" + kolicinaNamirnicaPotions[0];
    }
    /// <summary>
    /// Name of the last pressed HUD object, kept between the press and release calls of
    /// AnimacijaDugmeta.
    /// </summary>
    string pom = string.Empty;
    /// <summary>
    /// An on value of 0 sets the Animator bool dugmePritisnuto on the named object; any other value
    /// clears it on the object remembered from the press. Objects without an Animator are skipped.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);

            }

        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);

            }
        }
    }
    /// <summary>
    /// Returns the name of the first collider hit within 30 units along the HUD camera ray through
    /// the pointer, or an empty string on a miss.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
    }

    /// <summary>
    /// Same as the HUD version except the ray comes from Camera.main.
    /// </summary>
    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
