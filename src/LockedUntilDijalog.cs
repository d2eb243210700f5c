/*
 * Shows a purchase offer for a locked item and handles its close and buy buttons. When enabled, it
 * raises the shared KontrolaDijaloga.upaljenDijalog flag and fills the level and price labels from
 * static values on KontrolaProtokaKrozEkrane; disabling lowers the flag. Update ray-casts pointer
 * presses and releases through HudCamera, animates the pressed button, and passes a completed
 * click to KlikNa2DObjekat. A purchase with enough coins stores two PlayerPrefs markers, notifies
 * the active room and hides the dialog; with too few coins, control passes to the not-enough-coins
 * dialog.
 */
using UnityEngine;

public class LockedUntilDijalog : MonoBehaviour
{

    public CoinsKontroler kontrolaNovcica;
    public Camera HudCamera;
    /// <summary>
    /// Name of the object hit when the button went down. It is compared on release, so a click
    /// counts only if press and release land on the same object.
    /// </summary>
    string rez2dKamera;
    int novaCena = 0;
    public TextMesh brojLevela; 
    public TextMesh cena;


    public GameObject DnevnaSoba;
    public GameObject KuhinjaSoba;
    public GameObject KupatiloSoba;
    public GameObject SpavacaSoba;
    public GameObject DressUpSobaO;


    public ZvuciSve kojiZvuk;

    /// <summary>
    /// Name of the button animated on press, kept so the release un-presses that same button even
    /// if the pointer has moved.
    /// </summary>
    string pom = string.Empty;

    void OnEnable()
    {
        KontrolaDijaloga.upaljenDijalog = true;
        PodesiSe();
    }

    void OnDisable()
    {
        KontrolaDijaloga.upaljenDijalog = false;
    }
    public void PodesiSe()
    {
        Debug.Log("Selektovan "+ KontrolaProtokaKrozEkrane.stajeselektovano + KontrolaProtokaKrozEkrane.kojipatern.ToString());
        brojLevela.text = KontrolaProtokaKrozEkrane.kojiLevel.ToString();
        // The charged price is the stored price plus 500, so a stored price of 1000 shows and
        // charges 1500.
        novaCena = KontrolaProtokaKrozEkrane.cena + 500;
        cena.text = novaCena.ToString();
       
    }

    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // While the Chartboost flag is set, Escape dismisses that overlay and leaves this
            // dialog open.
            if (Komunikacija.Chartboost)
            {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                this.gameObject.SetActive(false);
            }

        }
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rez)
            {
                KlikNa2DObjekat(rez);
 
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {

        // Nothing is played or done for a name that matches no branch, such as the empty name
        // returned when nothing was hit.
        if (imeObjekta == "xDugme")
        {
            kojiZvuk.PustiZvuk(0);
            this.gameObject.SetActive(false);
          
        }

        else if (imeObjekta == "BuyNowDugme")
        {
            if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(novaCena))
            {
                kojiZvuk.PustiZvuk(6);
                Debug.Log("KUPI ZA VISE PARA");
                // Both keys combine a selection prefix with the pattern number, and the stored
                // value is the same fixed marker for both.
                PlayerPrefs.SetString(KontrolaProtokaKrozEkrane.stajeselektovano + KontrolaProtokaKrozEkrane.kojipatern.ToString(), "aaa");
                PlayerPrefs.SetString(KontrolaProtokaKrozEkrane.stajeselektovano1 + KontrolaProtokaKrozEkrane.kojipatern.ToString(), "aaa");
                DressUpSoba.promenioStajling = true;
                // Only the first active room in this order receives the message, even if several
                // are active.
                if (DnevnaSoba.activeInHierarchy)
                {
                    DnevnaSoba.SendMessage("PodesiPosleSkupljeKupovine");
                }
                else if(DressUpSobaO.activeInHierarchy)
                {
                    DressUpSobaO.SendMessage("PodesiPosleSkupljeKupovine");
                }
                else if (KuhinjaSoba.activeInHierarchy)
                {
                    KuhinjaSoba.SendMessage("PodesiPosleSkupljeKupovine");
                }
                else if (KupatiloSoba.activeInHierarchy)
                {
                    KupatiloSoba.SendMessage("PodesiPosleSkupljeKupovine");
                }
                else if (SpavacaSoba.activeInHierarchy)
                {
                    SpavacaSoba.SendMessage("PodesiPosleSkupljeKupovine");
                }

                this.gameObject.SetActive(false);
            }
            else
            {
                kojiZvuk.PustiZvuk(0);
                Debug.Log("NEMa PARA OTVARAM SHOP");
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliNotEnoughCoinsDijalog");
            }
           
        }

    }
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Casts at most 30 units and returns the hit transform's name, or an empty string when
        // nothing is hit; callers compare and dispatch on that name.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
