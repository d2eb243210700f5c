/*
 * Shows a row of flags, one per name in ImenaLok. The selected flag gets the Neprovidna color and
 * carries the marker, while every other flag gets Providna. OnEnable restores the selection from
 * the saved "jezik" string. A click on a flag button saves the new name and calls
 * JezikSkripta.PromeniJezik. Because the saved value is a name rather than an index, flag index i
 * must correspond to ImenaLok[i].
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using ArabicSupport;

public class JezikEkran : MonoBehaviour
{
	private string pom = string.Empty;
	public Transform sliderHolder;

	private Vector3 pocetnaSlider;
	private float granicaDole;
	private float granicaGore;
	
	private Vector3 pocetnaMis;
	public Camera HudCamera;
	
	//brzina slajdera
	private float vremeKlika;
	private string rez2dKamera;
	public xmlParser JezikSkripta;

	/// <summary>
	/// Maps a flag index to its saved name. zastaveDrzava must not be longer than this array, since
	/// both loops index it by the flag count.
	/// </summary>
	private string[] ImenaLok = new string[] {"Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Grcki"};
	
	public static int brojJezika = 0;
	public Transform Obelezivac;
	public GameObject[] zastaveDrzava;
	
	public Color Providna;
	public Color Neprovidna;
	
	public ZvuciSve kojiZvuk;
	
	void OnEnable()
	{
		ProveriJezik();
	}
	
	void ProveriJezik()
	{
		string sacuvaniJezik = PlayerPrefs.GetString("jezik", "Engleski");
		// Stays -1 when the saved name matches no flag. In that case every flag is drawn Providna
		// and the marker stays where it was.
		int izabrani = -1;
		for(int i = 0; i < zastaveDrzava.Length; i++)
		{
			if(ImenaLok[i] == sacuvaniJezik)
			{
				izabrani = i;
			}
		}
		
		for(int i = 0; i < zastaveDrzava.Length; i++)
		{
			if(i == izabrani)
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Neprovidna;
				// Only this restore path reparents the marker, while PromeniJezik just moves it.
				Obelezivac.transform.parent = zastaveDrzava[i].transform;
				Obelezivac.position = zastaveDrzava[i].transform.position;
			}
			else
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Providna;
			}
		}
	}
	
	
	private void PromeniJezik(int jezikBroj)
	{
		for(int i = 0; i < zastaveDrzava.Length; i++)
		{
			if(i == jezikBroj)
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Neprovidna;
				Obelezivac.position = zastaveDrzava[i].transform.position;
			}
			else
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Providna;
			}
		}
		// The name is stored rather than the index, matching what ProveriJezik compares against.
		PlayerPrefs.SetString("jezik", ImenaLok[jezikBroj]);
		
		Debug.Log("Menja jezik na: " + ImenaLok[jezikBroj]);
		
		JezikSkripta.PromeniJezik();
	}
	
	void Update ()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else
			{
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
			}

		}
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rez)
			{
				KlikNa2DObjekat(rez);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		
		if(imeObjekta.Contains("JezikDugme"))
		{
			kojiZvuk.PustiZvuk(0);
			// The ten-character prefix is dropped, so "JezikDugme6" gives 6 and saves ImenaLok[6].
			// The suffix must be a valid flag index.
			string broj = imeObjekta.Substring(10);
			PromeniJezik(int.Parse(broj));
		}
		else if(imeObjekta == "xDugme")
		{
			kojiZvuk.PustiZvuk(0);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSettings");
		}
	}
	

	
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
		{
			
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray myRay = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f );
		if (Physics.Raycast(myRay, out hit,30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

	

}
