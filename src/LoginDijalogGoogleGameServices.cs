/*
 * Decides at start whether to show a sign-in prompt, then handles its two buttons. Start offers
 * the prompt only past level 4 and only when neither the intro-login key nor the Google-login key
 * is stored, and only if GPlaySkripta reports no login. Every other path closes the dialog at once
 * and turns Intro on. Clicks use the same press-and-release raycast matching on two transforms,
 * and OK flags GPlaySkripta to load the game after login and calls LogujSe(false). ImaLoadIgre and
 * GreskaKodLogovanja are public hand-offs that swap this dialog for the load prompt or the error
 * dialog.
 */
using UnityEngine;

public class LoginDijalogGoogleGameServices : MonoBehaviour {

    public Transform GplaySkripta;
    public GameObject Intro;

    public Transform Dugme_OK;
    public Transform Dugme_Quit;

    private Transform pritisnutoDugme;

    private bool pustena_animacija_dugmeta;

    public GameObject DoYouWishToLoadDijalog;
    public GameObject GreskaKodLogovanjaIliLoadovanja;

    // Use this for initialization
    void Start()
    {

        // GetInt returns 0 for a missing key, so a player with no stored level fails the check and
        // the dialog closes.
        int trenutniLevel = PlayerPrefs.GetInt("TrenutniLevel");
        if (trenutniLevel > 4)
        {
            if (!PlayerPrefs.HasKey("DalCeSeLogujeIntro") && !PlayerPrefs.HasKey("LogovanSaGoogle"))
            {
                // Storing this key before the prompt appears makes the check above fail on later
                // starts, so those starts close the dialog.
                PlayerPrefs.SetInt("DalCeSeLogujeIntro", 1);

                if (GplaySkripta.GetComponent<GPlaySkripta>().JelLogovan())
                {
                    Quit();
                }
                else
                {
                    Debug.Log("prikaziDijalog");
                }

            }
            else
            {
                Quit();
            }
        }
        else
        {
            Quit();
        }
    }

    /// <summary>
    /// Public so other objects can close the prompt; deactivating this object also stops its Update
    /// from reading clicks.
    /// </summary>
    public void Quit()
    {
        Debug.Log("skloniDijalog");
        Intro.SetActive(true);
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update () {

        //PC klik
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == Dugme_OK)
                {
                    pritisnutoDugme = Dugme_OK;
                    AnimateButton(pritisnutoDugme, true);
                }
                if (hit.transform == Dugme_Quit)
                {
                    pritisnutoDugme = Dugme_Quit;
                    AnimateButton(pritisnutoDugme, true);
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {

            if (pustena_animacija_dugmeta)
            {
                pustena_animacija_dugmeta = false;
            }

            if (pritisnutoDugme != null)
            {
                AnimateButton(pritisnutoDugme, false);
            }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                // A release counts only on the transform pressed at mouse-down, so a press that
                // drags onto the other button does nothing.
                if (hit.transform == pritisnutoDugme)
                {
                    if (hit.transform == Dugme_OK)
                    {
                        // The flag is set before the login call, so it is already in place when
                        // LogujSe runs.
                        GplaySkripta.GetComponent<GPlaySkripta>().loadujIgruPoLoginu = true;
                        GplaySkripta.GetComponent<GPlaySkripta>().LogujSe(false);
                    }
                    if (hit.transform == Dugme_Quit)
                    {
                        Quit();
                    }

                }
            }
            // The press ends here, so a later release can act only on a button pressed again.
            pritisnutoDugme = null;
        }

    }

    void AnimateButton(Transform dugme, bool pritisnuto)
    {
        if (dugme.GetComponent<Animator>() != null)
        {
            dugme.GetComponent<Animator>().SetBool("Kliknuo", pritisnuto);
        }
    }

    /// <summary>
    /// Swaps this dialog for the load prompt; unlike Quit, it leaves Intro inactive.
    /// </summary>
    public void ImaLoadIgre()
    {
        Debug.Log("Login Dijalog GGS ImaLoadIgre");
        DoYouWishToLoadDijalog.SetActive(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Swaps this dialog for the error dialog, also leaving Intro inactive.
    /// </summary>
    public void GreskaKodLogovanja()
    {
        Debug.Log("Login Dijalog GGS GreskaKodLogovanja");
        GreskaKodLogovanjaIliLoadovanja.SetActive(true);
        gameObject.SetActive(false);
    }
}
