/*
 * Tells the player they lack coins and offers to open the coin shop. Enabling and disabling raise
 * and lower the shared KontrolaDijaloga.upaljenDijalog flag. Update turns a press and release on
 * the same HudCamera raycast target into a click and animates the pressed button in between.
 * Escape dismisses a Chartboost overlay if one is flagged and otherwise hides the dialog.
 */
using UnityEngine;

public class NotEnoughCoinsDijalog : MonoBehaviour
{

    public Camera HudCamera;
    /// <summary>
    /// Object name under the pointer at press. A release over a different name is not a click.
    /// </summary>
    string rez2dKamera;
    public ZvuciSve kojiZvuk;
    /// <summary>
    /// Last pressed button, so the release un-presses it even if the pointer has moved off.
    /// </summary>
    string pom = string.Empty;

    void Start()
    {

    }

    void OnEnable()
    {
        KontrolaDijaloga.upaljenDijalog = true;
    }

    void OnDisable()
    {
        KontrolaDijaloga.upaljenDijalog = false;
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
        // This runs before the name checks, so every matched release makes the sound, including
        // one over empty space.
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xDugmeNotEnough")
        {
            this.gameObject.SetActive(false);
          
        }
        else if (imeObjekta == "GoDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                // Both analytics calls go through SendMessage and are skipped when no Komunikacija
                // object is found.
                GameObject.Find("Komunikacija").SendMessage("LogujFBDogadjaj", "OtvaraShopizNotEnoughtCoinsDijalog");
            }
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "OtvaraShopizNotEnoughtCoinsDijalog");
            }
            // The screen-flow object opens the shop before this dialog hides itself.
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");

            this.gameObject.SetActive(false);
          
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
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Returns the name of the first object hit within 30 units, or an empty string on a miss.
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
