/*
 * Runs a pause-style dialog that freezes game time while shown. When dismissed, it either
 * unfreezes time or shows the game-over menu. Clicks are hit-tested with 3D raycasts from the
 * assigned camera, and the controller script it queries depends on whether scene 0 is loaded.
 */
using UnityEngine;

public class Exit_menu_script : MonoBehaviour 
{    
    public GameObject checkButton, xButton;
    public Camera cam;
    public TextMesh tekst_labela;
    public GameObject gameOverMeni;

    void Start()
    {
        // Start runs only once, so OnEnable also zeroes the time scale each time the dialog is
        // reopened; Update still runs while time is frozen.
        Time.timeScale = 0f;
        tekst_labela.transform.GetComponent<Renderer>().sortingOrder = 15;
        if (Application.loadedLevel == 0 && GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkriptaStariDizajn>().smanjiInterfejsEkrane)
        {
            // Shrinks x and y to 89 percent, so 1.0 becomes 0.89, but always sets z to 0.01
            // whatever its earlier value.
            this.gameObject.transform.localScale = new Vector3((float)(this.gameObject.transform.localScale.x * 0.89), (float)(this.gameObject.transform.localScale.y * 0.89), 0.01f);
        }
    }

    void OnEnable()
    {
        Time.timeScale = 0f;
    }    

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Resume();
        }
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                // The check button only plays a click sound; it does not close the dialog.
                if (hit.transform == checkButton.transform)
                {               
                    GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
                }       
                else if (hit.transform == xButton.transform)
                {
                    Resume();
                }
            }
        }
    }

    public void Resume()
    {
        GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
        
        if (Application.loadedLevel == 0)
        {
            // If the game has ended, time stays frozen and the game-over menu takes over.
            if (!GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkriptaStariDizajn>().krajIgre)
            {
                Time.timeScale = 1f;
            }
            else
            {
                gameOverMeni.SetActive(true);
            }
            
            gameObject.SetActive(false);
        }
        else
        {
            if (!GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkripta>().krajIgre)
            {
                Time.timeScale = 1f;
            }
            else
            {
                gameOverMeni.SetActive(true);
            }

            gameObject.SetActive(false);
        }
        
    }

    public void Restartuj()
    {
        GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
        Application.LoadLevel(Application.loadedLevel);
    }

}
