/*
 * Owns the in-game screens and input. Start resets time and the shared flags, hides every child
 * screen, and begins the first-run tutorial. Update handles Escape and taps on the pause button,
 * the ball-swap control and the tutorial panels. The static flags KrajIgre, Pauza and
 * aktivanTutorijal are also set by the end screen, the tutorial panels and the pause screen, and
 * they steer both Escape and app suspension.
 */
using UnityEngine;
using System.Collections;

public class kontrolerEkrana : MonoBehaviour {
	
	public KontrolaZvukaBubble pustanjeZvuka;
	public GameObject zamenaLoptica;
	public GameObject tutorijalPart1;
	public GameObject tutorijalPart2;
	public GameObject tutorijalPart3;
	public GameObject tutorijalPart4;
	public GameObject tutorijalPart5;
	public GameObject tutorijalPart6;
	public GameObject tutorijalPart7;
	public KuglaIspaljivanje kugla;
	
	public static bool KrajIgre=false;
	public static bool Pauza;
	public static bool aktivanTutorijal;
	private string rez=string.Empty;
	/// <summary>
	/// Blocks further swaps until OmoguciKLik clears it 0.35 s later. WaitForSeconds uses scaled
	/// time, so this wait does not end while the game is paused.
	/// </summary>
	private bool zabraniKlik;
	public GameObject loader;
	
	private void Start () 
	{
		// A restart from the pause screen reloads the scene with timeScale still 0, and statics
		// keep their old values, so all of them are reset here.
		Time.timeScale=1f;
		KrajIgre=false;
		Pauza=false;
		UgasiSveEkrane();


		// Only the key's presence counts, and it is written at once, so the tutorial starts on the
		// first run only. The swap control stays hidden until the second panel is dismissed.
		if(!PlayerPrefs.HasKey("tutorijal"))
		{
			aktivanTutorijal=true;
			PlayerPrefs.SetString("tutorijal","sss");
			zamenaLoptica.SetActive(false);
			tutorijalPart1.SetActive(true);
		}
		else
		{
			aktivanTutorijal=false;
			zamenaLoptica.SetActive(true);
		}
		
	}
	
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape)) {
			
			// At the end screen Escape stops slot 11 and shows the loader; otherwise it toggles
			// pause.
			if (KrajIgre) 
			{
				pustanjeZvuka.ZaustaviLoop(11);
				loader.SetActive(true);
			}
			else if (Pauza) 
			{	
				UgasiPauzu();
			} 
			else if (!Pauza) 
			{
				UpaliPauzu();
			}
			
		}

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
			// Names are matched exactly below, so these Contains checks only decide whether a
			// release is examined at all.
			if(rez.Contains("Dugme")||rez.Contains("ZamenaLoptice")||rez.Contains("Deo"))
			{
				string rez1=RaycastFunct(Input.mousePosition);
				if(rez==rez1)
				{
					// Pause is refused while a tutorial panel is showing.
					if(rez=="PauzaDugme" && !aktivanTutorijal)
					{
						pustanjeZvuka.PustiZvuk(12);
						UpaliPauzu();
					}
					else if(rez=="ZamenaLoptice")
					{
						if(!zabraniKlik)
						{
							zabraniKlik=true;
							kugla.PromeniLopticu();
							StartCoroutine("OmoguciKLik");
						}
						
					}
					else if(rez=="PrviDeo")
					{
						pustanjeZvuka.PustiZvuk(12);
						tutorijalPart1.SetActive(false);
						tutorijalPart2.SetActive(true);
					}
					else if(rez=="DrugiDeoZamenaLoptica")
					{
						pustanjeZvuka.PustiZvuk(12);
						tutorijalPart2.SetActive(false);
						zamenaLoptica.SetActive(true);
						aktivanTutorijal=false;
					
					}
					else if(rez=="DeoMetalnaKuglaTut")
					{
						pustanjeZvuka.PustiZvuk(12);
						tutorijalPart3.SetActive(false);
						aktivanTutorijal=false;
					}
					else if(rez=="DeoRainBowKuglaTut")
					{
						pustanjeZvuka.PustiZvuk(12);
						tutorijalPart4.SetActive(false);
						aktivanTutorijal=false;

					}
					else if(rez=="DeoVatrenaKuglaTut")
					{
						pustanjeZvuka.PustiZvuk(12);
						tutorijalPart5.SetActive(false);
						aktivanTutorijal=false;
					}
					else if(rez=="DeoVodenaKuglaTut")
					{
						pustanjeZvuka.PustiZvuk(12);
						tutorijalPart6.SetActive(false);
						aktivanTutorijal=false;
					}
					else if(rez=="DeoBombaKuglaTut")
					{
						pustanjeZvuka.PustiZvuk(12);
						tutorijalPart7.SetActive(false);
						aktivanTutorijal=false;
					}

				}
				
			}	
			AnimacijaDugmeta(rez,1);
		}
		
	}
	private IEnumerator OmoguciKLik()
	{
		yield return new WaitForSeconds(0.35f);
		zabraniKlik=false;
	}
	/// <summary>
	/// kojiEkran is a child index; every other child is hidden. Child 1 is the pause screen.
	/// </summary>
	public void UpaliEkran(int kojiEkran)
	{
		for(int i=0;i<transform.childCount;i++)
		{
			if(i==kojiEkran)
				transform.GetChild(i).gameObject.SetActive(true);
			else
				transform.GetChild(i).gameObject.SetActive(false);
		}
	}
	public void UgasiSveEkrane()
	{
		for(int i=0;i<transform.childCount;i++)
		{
			transform.GetChild(i).gameObject.SetActive(false);
		}
	}
	public void UpaliPauzu()
	{
		UgasiTutorijal();
		
		Pauza=true;
		Time.timeScale=0f;
		// Child 1 is the pause screen. timeScale 0 stops FixedUpdate and with it the ball's
		// flight.
		UpaliEkran(1);
		pustanjeZvuka.PauzirajPozadinsku();
	}
	private void UgasiTutorijal()
	{
		if(tutorijalPart1.activeInHierarchy)
			tutorijalPart1.SetActive(false);
		if(tutorijalPart2.activeInHierarchy)
			tutorijalPart2.SetActive(false);
		if(tutorijalPart3.activeInHierarchy)
			tutorijalPart3.SetActive(false);
		if(tutorijalPart4.activeInHierarchy)
			tutorijalPart4.SetActive(false);
		if(tutorijalPart5.activeInHierarchy)
			tutorijalPart5.SetActive(false);
		if(tutorijalPart6.activeInHierarchy)
			tutorijalPart6.SetActive(false);
		if(tutorijalPart7.activeInHierarchy)
			tutorijalPart7.SetActive(false);

		aktivanTutorijal=false;
	}
	public void UgasiPauzu()
	{	
		Time.timeScale=1f;
		Pauza=false;
		UgasiSveEkrane();
		pustanjeZvuka.PustiPozadinskuMuziku();
	}
	/// <summary>
	/// On suspension the game auto-pauses unless it is over or a tutorial is showing. On return, if
	/// it is still paused, slot 11 is paused again.
	/// </summary>
	private void OnApplicationPause(bool pause)
	{
		if(pause)
		{
			if(!KrajIgre && !aktivanTutorijal)
				UpaliPauzu();
		}
		else 
		{
			if(Pauza)
				pustanjeZvuka.PauzirajPozadinsku();
		}
	}
	private string pom=string.Empty;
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
	/// Same lookup as the end and pause screens: the name of the first collider within 30 units, or
	/// an empty string.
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
