/*
 * Runs an error dialog that closes on Escape, or when a HUD button is clicked. Clicks are matched
 * by object name: the press stores the name returned by a raycast from HudCamera, and the release
 * acts only when its own raycast returns the same name. Either of the two recognised button names
 * switches the loader object on before the dialog hides itself.
 */
using UnityEngine;

public class ErrorDijalog : MonoBehaviour {

    public Camera HudCamera;
    string rez2dKamera = "";
    public GameObject loader;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        //Nazad dugme
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            gameObject.SetActive(false);
        }

        //PC klik
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimateButton(rez2dKamera, true);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            
            string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
            AnimateButton(rez2dKamera, false);
            if (rez2dKamera == rez2dKamera2)
            {
                KlikNa2DObjekat(rez2dKamera2);
            }
        }

      
    }

    /// <summary>
    /// Names without "Dugme", including the empty string from a raycast that hit nothing, are
    /// ignored; other names are looked up in the scene by name.
    /// </summary>
    void AnimateButton(string ime, bool pritisnuto)
    {
        if (ime.Contains("Dugme"))
        {
            if (GameObject.Find(ime).GetComponent<Animator>() != null)
            {
                GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo", pritisnuto);
            }
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "xDugmeError")
        {
            loader.SetActive(true);
            gameObject.SetActive(false);
        }
        else if (imeObjekta == "OkDugme")
        {
            loader.SetActive(true);
            gameObject.SetActive(false);
        }
    }

    
    /// <summary>
    /// Returns the name of the first collider hit within 30 units along the HUD camera ray, or an
    /// empty string when nothing is hit.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
