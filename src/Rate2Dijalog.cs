/*
 * Second rating step, which pauses game time while shown and forwards a yes answer to
 * Komunikacija. OnEnable raises KontrolaDijaloga.upaljenDijalog and sets Time.timeScale to 0.
 * OnDisable restores it to 1 and lowers the flag, so every way of closing the dialog unpauses the
 * game. Button clicks use the same press-and-release raycast match as the other dialogs.
 */
using UnityEngine;

public class Rate2Dijalog : MonoBehaviour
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

        // Update keeps running at time scale 0, so input and buttons still work while time-based
        // motion stops.
        Time.timeScale = 0;
    }
    void OnDisable()
    {
        Time.timeScale = 1;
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
            // A click fires only when the release lands on the object named at press. Two misses
            // compare as equal empty strings and still reach KlikNa2DObjekat, which plays the
            // sound.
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
        if (imeObjekta == "xDugme")
        {
            this.gameObject.SetActive(false);
        }
        else if (imeObjekta == "YesDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                // The rating request goes through SendMessage and is skipped when no Komunikacija
                // object is found; the dialog closes either way.
                GameObject.Find("Komunikacija").SendMessage("RateUS");
            }
            this.gameObject.SetActive(false);
        }
        else if (imeObjekta == "NoDugme")
        {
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
        // Casts up to 30 units and returns the hit transform's name, or an empty string on a miss.
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
