/*
 * First step of the rating prompt: the player picks a mood button, and only the happy choice leads
 * on to the second rating dialog. On enable it raises KontrolaDijaloga.upaljenDijalog and hides
 * the MiniGamesBubble and KasetifonBubble objects. On disable it lowers the flag and sets
 * Time.timeScale back to 1. Clicks use the same press-then-release raycast match through HudCamera
 * as the other dialogs.
 */
using UnityEngine;

public class Rate1Dijalog : MonoBehaviour
{

    public Camera HudCamera;
    string rez2dKamera;
    public ZvuciSve kojiZvuk;
    string pom = string.Empty;

    void Start()
    {

    }

    void OnEnable()
    {
        KontrolaDijaloga.upaljenDijalog = true;

        // GameObject.Find only returns active objects, so each check skips a bubble that is
        // already hidden.
        if (GameObject.Find("MiniGamesBubble") != null)
        {
            GameObject.Find("MiniGamesBubble").SetActive(false);
        }
        if (GameObject.Find("KasetifonBubble") != null)
        {
            GameObject.Find("KasetifonBubble").SetActive(false);
        }
    }
    void OnDisable()
    {
        // Sets normal game speed on every close, although OnEnable leaves timeScale unchanged.
        Time.timeScale = 1;
        KontrolaDijaloga.upaljenDijalog = false;
    }






    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // With the Chartboost flag set, Escape dismisses that overlay and leaves this dialog
            // open.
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
        kojiZvuk.PustiZvuk(0);
        // The sad, normal and close buttons only hide the dialog.
        if (imeObjekta == "xDugme")
        {
            this.gameObject.SetActive(false);
        }
        else if (imeObjekta == "SadDugme")
        {
            this.gameObject.SetActive(false);
           
        }
        else if (imeObjekta == "NormalDugme")
        {
            this.gameObject.SetActive(false);

        }
        else if (imeObjekta == "HappyDugme")
        {
            // This dialog is not hidden here, so it stays active while the second rating dialog
            // opens.
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliRate2Dijalog");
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
        // Casts up to 30 units and returns the hit transform's name, or an empty string.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
