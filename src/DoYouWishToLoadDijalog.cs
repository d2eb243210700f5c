/*
 * Shows a two-button prompt that either asks GPlaySkripta to load from the cloud and hides itself,
 * or turns Intro back on and hides itself. A press is tracked across frames. The mouse-down
 * raycast from the main camera records which button transform was hit and sets its "Kliknuo"
 * animation flag. The mouse-up raycast acts only if it lands on that same transform, so dragging
 * off a button cancels the action.
 */
using UnityEngine;

public class DoYouWishToLoadDijalog : MonoBehaviour {

    public Transform GplaySkripta;
    public GameObject Intro;

    public Transform Dugme_OK;
    public Transform Dugme_Quit;

    /// <summary>
    /// Button hit on the most recent mouse-down, or null when no press is pending; it is cleared on
    /// every release.
    /// </summary>
    private Transform pritisnutoDugme;

    private bool pustena_animacija_dugmeta;

	// Use this for initialization
	void Start () {
	
	}

    private void Quit()
    {
        Intro.SetActive(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the "Kliknuo" bool only when the button carries an Animator; a button without one still
    /// works, just without the pressed look.
    /// </summary>
    void AnimateButton(Transform dugme, bool pritisnuto)
    {
        if (dugme.GetComponent<Animator>() != null)
        {
            dugme.GetComponent<Animator>().SetBool("Kliknuo", pritisnuto);
        }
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
                // The release must hit the transform recorded at the press; for example, pressing
                // OK and releasing over Quit runs neither action.
                if (hit.transform == pritisnutoDugme)
                {
                    if (hit.transform == Dugme_OK)
                    {
                        GplaySkripta.GetComponent<GPlaySkripta>()._LoadFromCloud();
                        gameObject.SetActive(false);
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
}
