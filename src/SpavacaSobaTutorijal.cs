/*
 * Runs the scripted bedroom step of the tutorial. The first lamp press starts a timed
 * sleep-and-wake sequence. A second press after it ends restores the light and, a second later,
 * shows the pet-naming object. Update treats a press and release on the same named object as a
 * click, checking HUD colliders before scene colliders. Two tutorial steps are logged to
 * analytics, each only while its PlayerPrefs key is absent.
 */
using UnityEngine;
using System.Collections;

public class SpavacaSobaTutorijal : MonoBehaviour
{
    public KontrolaAnimacijaAvatara kontrolaAnimacija;
    public EnergyKontrolerTutorijal kontrolaEnergija;
    public Transform SlonceModel;
    public Camera HudCamera;
    private string rez2dKamera;
    private string rez3dKamera;
    public static bool spavaAvatar = false;
    public GameObject AktivnoDugmeZaSobu;


    public ZvuciSve zvuk;
    Komunikacija kom;
    /// <summary>
    /// uspavajSlona records that the sleep sequence has started; uspavajSlona1 records that it has
    /// finished and the final lamp press is expected.
    /// </summary>
    private bool uspavajSlona;
    private bool uspavajSlona1;

    public GameObject buuble;
    public GameObject buuble2;
    public GameObject rukabuuble2;
    public GameObject upaliNameYourPat;
    public GameObject zvezdice;

    public GameObject lodaer;

    void OnEnable()
    {
       
        SlonceModel.position = PozicijeSlonceta.PozSpavacaSoba;
        AktivnoDugmeZaSobu.SetActive(true);
        // The Komunikacija component is looked up only while the cache is empty; if the object is
        // absent, the logging calls below are skipped.
        if (kom == null)
        {
            GameObject komObjekat = GameObject.Find("Komunikacija");
            if (komObjekat != null)
            {
                kom = komObjekat.GetComponent<Komunikacija>();
            }
        }
        // The key is written before logging, so step 7 is sent only the first time this screen is
        // enabled while the key is missing.
        if (!PlayerPrefs.HasKey("tutkorak7"))
        {
            PlayerPrefs.SetString("tutkorak7", "aa");
            if (kom != null)
            {
                kom.LogujFBDogadjaj("Tutorijal:Korak7UsaoUSpavacu");
            }
            if (kom != null)
            {
                kom.LogujFlurryDogadjaj("Tutorijal:Korak7UsaoUSpavacu");
            }
            
        }
    }

    void OnDisable()
    {
        AktivnoDugmeZaSobu.SetActive(false);
        RenderSettings.ambientLight = Color.white;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                // With neither the naming nor the reward dialog found, the back key only writes a
                // log line here.
                if (GameObject.Find("0NameYouPat") == null && GameObject.Find("6RewardDialog") == null)
                {
                    Debug.Log("ugasi igricu iz Spavace Sobe");
                }
            }

        }
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraKraj = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dKameraKraj = RaycastFunct3DCamera(Input.mousePosition);

            // Same routing as the regular bedroom but without head gestures: a scene click needs
            // matching press and release hits, and only counts when the press missed the HUD.
            if (rez2dKamera == string.Empty)
            {
                if (rez3dKamera == rez3dKameraKraj)
                {
                    KlikNa3DObjekat(rez3dKameraKraj);
                }
            }
            else if (rez2dKamera == rez2dKameraKraj)
            {
                KlikNa2DObjekat(rez2dKameraKraj);
            }
        }
    }

    void KlikNa3DObjekat(string imeObjekta)
    {

        if (imeObjekta == "LampaCol")
        {
            KlikNaLampu();
        }
    }

    void KlikNaLampu()
    {
        // Lamp presses during the running sequence do nothing, because uspavajSlona is already
        // true while uspavajSlona1 is still false.
        if(!uspavajSlona)
        {
            zvuk.PustiZvuk(43);
            buuble.SetActive(false);
            uspavajSlona = true;
            StartCoroutine("Zaspi", true);
            
        }
        else if(uspavajSlona1)
        {
            zvuk.PustiZvuk(44);
            UpaliSvetlo();
            buuble2.SetActive(false);
            rukabuuble2.SetActive(false);
            zvezdice.SetActive(false);
            // The bubbles hide at once, and the coroutine shows upaliNameYourPat one second later.
            StartCoroutine("UpaliDnevnuPosleTut");
        }

    }
    IEnumerator UpaliDnevnuPosleTut()
    {
        yield return new WaitForSeconds(1f);
        buuble2.SetActive(false);
        upaliNameYourPat.SetActive(true);
    }

    /// <summary>
    /// Fixed timeline: 5 s of preparation, then the sleep loop, stars and SpavaTut on the energy
    /// controller. After 3 s more, EnergyKontroler.umoranJe is cleared and the wake plays. After
    /// another 3.33 s come the idle, the second bubble and the final-stage flag.
    /// </summary>
    IEnumerator Zaspi(bool lampa)
    {
        StopCoroutine("ProbudiAvatara");
        UgasiSvetlo();
        kontrolaAnimacija.PripremaSpavanja();
        yield return new WaitForSeconds(5f);
        kontrolaAnimacija.SpavanjeLoop();
        zvezdice.SetActive(true);
        kontrolaEnergija.SpavaTut();
        yield return new WaitForSeconds(3f);
        EnergyKontroler.umoranJe = false;
        kontrolaAnimacija.Budjenje1();
        yield return new WaitForSeconds(3.33f);
        kontrolaAnimacija.PustiIdle("TUT");
        buuble2.SetActive(true);
        uspavajSlona1 = true;
        zvezdice.SetActive(false);
        // Step 8 is logged once, guarded the same way as step 7.
        if (!PlayerPrefs.HasKey("tutkorak8"))
        {
            PlayerPrefs.SetString("tutkorak8", "aa");
            if (kom != null)
            {
                kom.LogujFBDogadjaj("Tutorijal:Korak8NaspavaoSe");
            }
            if (kom != null)
            {
                kom.LogujFlurryDogadjaj("Tutorijal:Korak8NaspavaoSe");
            }

        }
    }
    
    private void UpaliSvetlo()
    {
        RenderSettings.ambientLight = Color.white;

    }
    private void UgasiSvetlo()
    {
        RenderSettings.ambientLight = Color.gray;

    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        // Every completed HUD click plays sound 0, even for names that trigger nothing.
        zvuk.PustiZvuk(0);
        if (imeObjekta == "SkipTut")
        {
            // Skipping writes both PrikazaoReward and tutorijalSlonce, then shows the loader
            // object.
            PlayerPrefs.SetString("PrikazaoReward", "sadsa");
            PlayerPrefs.SetString("tutorijalSlonce", "sss");
            lodaer.SetActive(true);
        }
    }
    /// <summary>
    /// Same ray helpers as the regular bedroom: the name of the first collider hit within 30 units,
    /// or an empty string.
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
    void NeMozeDaSeIgra()
    {
        
    }

   
}
