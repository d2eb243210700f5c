/*
 * Lets the player rename the pet through the on-screen keyboard, then moves on to either a
 * one-time reward dialog or the loader. OnEnable hides kontrolaAnimacije, opens the keyboard
 * preloaded with the saved name, and caches the Komunikacija component for analytics. Update polls
 * the keyboard text every frame and saves it to PlayerPrefs, so the name is stored while it is
 * typed, not only on confirm. The close button, OK button and Escape share one exit rule: the
 * first exit sets PrikazaoReward and shows RewardDijalog, and later exits activate the loader.
 * Tutorial steps 9 to 11 are each logged once, guarded by PlayerPrefs keys.
 */
using UnityEngine;

public class NameYourPat : MonoBehaviour
{
    public Camera HudCamera;
    string rez2dKamera;
    public GameObject kontrolaAnimacije;
    TouchScreenKeyboard keyboard;
    public TextMesh imeSlonaTXT;
    string imeSlona;
    public ZvuciSve zvuk;
    /// <summary>
    /// Stays null when no object named Komunikacija exists, and then all analytics logging here is
    /// skipped.
    /// </summary>
    Komunikacija kom;
    public GameObject loader;
    public GameObject RewardDijalog;
    void OnEnable()
    {
        kontrolaAnimacije.SetActive(false);
        UpaliTastaturu();

        if (kom == null && GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
        // Only the presence of this key matters: it makes sure step 9 is logged once.
        if (!PlayerPrefs.HasKey("tutkorak9"))
        {
            PlayerPrefs.SetString("tutkorak9", "aa");

            if (kom != null)
            {
                kom.LogujFBDogadjaj("Tutorijal:Korak9PromenaImenaDijalog");
            }
            if (kom != null)
            {
                kom.LogujFlurryDogadjaj("Tutorijal:Korak9PromenaImenaDijalog");
            }
        }


    }


    void UpaliTastaturu()
    {
        // Falls back to "Elly" when no name has been saved yet.
        imeSlona = PlayerPrefs.GetString("imeSlona", "Elly");
        imeSlonaTXT.text = imeSlona.ToString();
        // Hides the keyboard's own input field, so imeSlonaTXT is the visible text.
        TouchScreenKeyboard.hideInput = true;
        keyboard = TouchScreenKeyboard.Open(imeSlona, TouchScreenKeyboardType.Default, false, false, false, true);
        if (!keyboard.active)
        {
            Debug.Log("aktivira keyboardddddddddddd");
            keyboard.active = true;
        }
    }

    public void UgasiTastaturu()
    {
        keyboard.active = false;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if ((keyboard != null) && (keyboard.active == true))
            {
                UgasiTastaturu();
            }
            // Escape follows the same reward-or-loader rule as the buttons but logs no tutorial
            // step.
            if (!PlayerPrefs.HasKey("PrikazaoReward"))
            {
                PlayerPrefs.SetString("PrikazaoReward", "sadsa");
                this.gameObject.SetActive(false);
                RewardDijalog.SetActive(true);
            }
            else
            {
                loader.SetActive(true);
            }
         
        }
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraKraj = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rez2dKameraKraj)
            {
                KlikNa2DObjekat(rez2dKameraKraj);

            }
        }
        if (TouchScreenKeyboard.isSupported && keyboard != null)
        {
            // Names of 1 to 13 characters are shown and saved as typed.
            if (keyboard.text.Length < 14 && keyboard.text.Length > 0)
            {
                imeSlonaTXT.text = keyboard.text;
                imeSlona = keyboard.text.ToString();
                PlayerPrefs.SetString("imeSlona", imeSlona);
            }
            else if (keyboard.text.Length > 0)
            {
                // Longer text is cut to its first 13 characters for saving, so a 16-character
                // entry saves only its first 13. The label is not updated in this branch.
                imeSlona = keyboard.text.ToString().Substring(0, 13);
                PlayerPrefs.SetString("imeSlona", imeSlona);
            }
            else if (keyboard.text.Length <= 0)
            {
            }
        }
    }
    void KlikNa2DObjekat(string imeObjekta)
    {
        // This runs before the name check, so any matched release makes the sound, even one over
        // empty space.
        zvuk.PustiZvuk(0);
        if (imeObjekta == "xDugme")
        {
            if (!PlayerPrefs.HasKey("PrikazaoReward"))
            {
                PlayerPrefs.SetString("PrikazaoReward", "sadsa");
                this.gameObject.SetActive(false);
                RewardDijalog.SetActive(true);

                // Because it is nested here, step 10 is logged only on the exit that first shows
                // the reward dialog.
                if (!PlayerPrefs.HasKey("tutkorak10"))
                {
                    PlayerPrefs.SetString("tutkorak10", "aa");

                    if (kom != null)
                    {
                        kom.LogujFBDogadjaj("Tutorijal:Korak10PrikazanRewardDijalog");
                    }
                    if (kom != null)
                    {
                        kom.LogujFlurryDogadjaj("Tutorijal:Korak10PrikazanRewardDijalog");
                    }
                }
            }
            else
            {
                if (!PlayerPrefs.HasKey("tutkorak11"))
                {
                    PlayerPrefs.SetString("tutkorak11", "aa");

                    if (kom != null)
                    {
                        kom.LogujFBDogadjaj("Tutorijal:Korak11KrajTutorijala");
                    }
                    if (kom != null)
                    {
                        kom.LogujFlurryDogadjaj("Tutorijal:Korak11KrajTutorijala");
                    }
                }
                loader.SetActive(true);
            }
        }

        // This is a plain if rather than an else-if, but the names differ, so at most one branch
        // runs per click.
        if (imeObjekta == "OkDugme")
        {
            UgasiTastaturu();
            if (!PlayerPrefs.HasKey("PrikazaoReward"))
            {
                PlayerPrefs.SetString("PrikazaoReward", "sadsa");
                this.gameObject.SetActive(false);
                RewardDijalog.SetActive(true);


                if (!PlayerPrefs.HasKey("tutkorak10"))
                {
                    PlayerPrefs.SetString("tutkorak10", "aa");

                    if (kom != null)
                    {
                        kom.LogujFBDogadjaj("Tutorijal:Korak10PrikazanRewardDijalog");
                    }
                    if (kom != null)
                    {
                        kom.LogujFlurryDogadjaj("Tutorijal:Korak10PrikazanRewardDijalog");
                    }
                }
            }
            else
            {
                if (!PlayerPrefs.HasKey("tutkorak11"))
                {
                    PlayerPrefs.SetString("tutkorak11", "aa");

                    if (kom != null)
                    {
                        kom.LogujFBDogadjaj("Tutorijal:Korak11KrajTutorijala");
                    }
                    if (kom != null)
                    {
                        kom.LogujFlurryDogadjaj("Tutorijal:Korak11KrajTutorijala");
                    }
                }

                loader.SetActive(true);
            }
        }
        else if (imeObjekta == "EditDugme")
        {
            // Reopening reloads the name from PlayerPrefs, which Update has already kept current.
            if (TouchScreenKeyboard.isSupported)
            {
                UpaliTastaturu();
            }

        }

    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
