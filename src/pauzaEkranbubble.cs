/*
 * Handles taps on the pause screen, which is a child of the kontrolerEkrana object. A press stores
 * the hit name and animates it. A release over the same object resumes through the parent's
 * UgasiPauzu, reloads the scene, or shows the loader.
 */
using UnityEngine;

public class pauzaEkranbubble : MonoBehaviour {


    private string rez;
    public KontrolaZvukaBubble pustiZvuk;
    public GameObject loader;
    
	void Start () {
		
	}
	
	void Update () {
	   
	    if(Input.GetMouseButtonDown(0))
		{
			rez=RaycastFunct(Input.mousePosition);
			
			if(rez.Contains("Dugme"))
			{
				AnimacijaDugmeta(rez,0);
			}
			
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(rez.Contains("Dugme"))
			{
				string rez1=RaycastFunct(Input.mousePosition);
				if(rez==rez1)
				{
					pustiZvuk.PustiZvuk(12);
					if(rez.Contains("ResumeDugme"))
					{
						transform.parent.GetComponent<kontrolerEkrana>().UgasiPauzu();
					}
                    else if(rez.Contains("ResumeDugme1"))
                    {
                        transform.parent.GetComponent<kontrolerEkrana>().UgasiPauzu();
                    }
					else if(rez.Contains("RestartDugme"))
					{
						
						// The scene reloads with timeScale still 0; kontrolerEkrana.Start sets it
						// back to 1.
						Application.LoadLevel(Application.loadedLevel);
					}
					else if(rez.Contains("QuitDugme"))
					{  
                        // Undoes the timeScale 0 set by UpaliPauzu, since this path shows the
                        // loader without calling UgasiPauzu.
                        Time.timeScale=1f;
						loader.SetActive(true);
					}
				}
				
			}	
			// Clears the pressed state on every release, using the name saved in pom at press
			// time.
			AnimacijaDugmeta(rez,1);
		}
	}
    private string pom = string.Empty;
    void AnimacijaDugmeta(string imeDugmeta, int on)
    {

        if (on == 0)
        {
            pom = imeDugmeta;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        else
            return string.Empty;
    }
}
