/*
 * Runs the end-of-round screen. Start shows the saved last and best scores, reports to a
 * "Komunikacija" object if one exists, and counts deaths. Update turns button taps into restart,
 * leaderboard or quit. A tap works as a pair: the name hit on press is kept in rez, and the action
 * fires only if the release hits that same object.
 */
using UnityEngine;
using System.Collections;


public class KrajEkranbubble : MonoBehaviour
{
	public TextMesh lastScore;
	public TextMesh bestScore;
	public KontrolaZvukaBubble pustiZvuk;
	private string rez=string.Empty;
	public int KojaIgrica;
	public GameObject loader;
	
	private void Start()
	{
		EnergyKontroler.odigraoMiniIgricu=true;

		// GetInt returns 0 for a key that was never saved, so a first run shows 0 for both scores.
		int score=PlayerPrefs.GetInt("LastScore");
		int bestScor=PlayerPrefs.GetInt("BestScore");
		lastScore.text=score.ToString();
		bestScore.text=bestScor.ToString();
		
		if(GameObject.Find("Komunikacija")!=null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFBDogadjaj","KrajMiniIgriceBubble");
		}
		if(GameObject.Find("Komunikacija")!=null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","KrajMiniIgriceBubble");
		}

		// BrojSmrti is a static on KrajIgrice and this script never resets it. Every second end
		// screen (counts 2, 4, 6) starts the coroutine.
		KrajIgrice.BrojSmrti++;
		if((KrajIgrice.BrojSmrti%2)==0)
		{
			
			StartCoroutine("PustiReklame");
		}

	}
	
	
	private IEnumerator PustiReklame()
	{
		yield return new WaitForSeconds(0.5f);
		if(GameObject.Find("Komunikacija")!=null)
		{
			GameObject.Find("Komunikacija").SendMessage("Reklame","KrajMiniIgriceBubble");
		}

		
	}
	private void OnEnable()
	{
		// kontrolerEkrana reads this flag. While it is set, Escape stops slot 11 and shows the
		// loader instead of pausing.
		kontrolerEkrana.KrajIgre=true;	
	}
	

	private string pom=string.Empty;

   
    private void Update()
    {
			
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
				// A release over a different object than the press cancels the action.
				if(rez==rez1)
				{
					pustiZvuk.PustiZvuk(12);
					if(rez.Contains("RestartDugme"))
					{
						
						Application.LoadLevel(Application.loadedLevel);
					
					}
					else if(rez.Contains("LeaderboardDugme"))
					{
						if(GameObject.Find("GooglePlay")!=null)
						{
							GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().ShowLeaderBoard(KojaIgrica);
						}
					}
					else if(rez.Contains("QuitDugme"))
					{
						pustiZvuk.ZaustaviLoop(11);
						loader.SetActive(true);
					}
				}
				
			}	
			// This runs on every release, even a cancelled one. It clears the pressed animation on
			// the object named in pom, which was saved at press time.
			AnimacijaDugmeta(rez,1);
		}
    }

    void AnimacijaDugmeta(string imeDugmeta,int on)
    {

        if(on==0)
        {
            pom=imeDugmeta;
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

    /// <summary>
    /// Returns the name of the first collider hit within 30 units along the camera ray through the
    /// tap. If nothing is hit it returns an empty string, which contains no "Dugme" and so triggers
    /// nothing.
    /// </summary>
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
