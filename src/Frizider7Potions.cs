/*
 * Runs a shop screen that sells four items for coins and keeps a count of how many of each were
 * bought. Start writes the four prices into both label arrays. OnEnable loads the saved counts and
 * OnDisable writes them back, so counts changed here are stored only when the screen is disabled.
 * Update turns a press and release over the same collider into a click, which KlikNa2DObjekat
 * routes to screen changes, the coin shop or KupiHranu. A successful purchase spawns the item
 * under holderZaKupljenuHranu and sends it DodataHrana.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using ArabicSupport;

public class Frizider7Potions : MonoBehaviour
{
	public Transform holderZaKupljenuHranu;
	public Camera HudCamera;
	private string rez2dKamera;
	public Transform[] hraneZaPozicije;
	public GameObject[] hraneKojePadaju;
	/// <summary>
	/// Prices by item index 0 to 3. The count array, both label arrays, the prefab array and the
	/// position array all use the same indexing.
	/// </summary>
	private int[] ceneHranePotions = new int[4] {100, 150, 300, 450};
	public CoinsKontroler KontrolerNovcica;
	public GameObject notCoinsDijalog;

	public TextMesh[] ceneProizvoda;
	public TextMesh[] ceneProizvodaIza;
	/// <summary>
	/// OnEnable replaces this with the saved array, and a missing key yields four zeros.
	/// </summary>
	private int[] kolicinaNamirnicaPotions = new int[4];
	
	private string pom = string.Empty;

	private Transform prosli;
	private int pomCount;

	public ZvuciSve kojiZvuk;

	void Start ()
	{
		// Both label arrays need at least as many entries as there are prices.
		for(int i = 0; i < ceneHranePotions.Length; i++)
		{
			ceneProizvoda[i].text = ceneHranePotions[i].ToString();
			ceneProizvodaIza[i].text = ceneHranePotions[i].ToString();
		}
	}

	void OnEnable ()
	{
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);

	}

	void OnDisable()
	{
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
	}
	
	private void KupioHranu(int kojaHrana)
	{
		kolicinaNamirnicaPotions[kojaHrana]++;	
	}

	void Update ()
	{
		// While the Chartboost flag is set, Escape only dismisses that. Otherwise it leaves the
		// screen the same way the close button does, and it does nothing while the
		// not-enough-coins dialog is active.
		if(Input.GetKeyUp(KeyCode.Escape)) 
		{
			if(Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else
			{
				if(SpavacaSoba.FriziderIzSpavaceSobe && !notCoinsDijalog.activeInHierarchy)
				{
					SpavacaSoba.FriziderIzSpavaceSobe = false;
					GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
				}
				else
				{
					if(!notCoinsDijalog.activeInHierarchy)
						GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKuhinju");
				}
			}
		}
		// The name hit on press is kept, so the release counts as a click only when it lands on
		// the same object. For example, pressing "Hrana1" and releasing over empty space compares
		// against "" and buys nothing.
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
			// The press animation is reset on every release, whether or not it was a click.
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		Debug.Log("klik na " + imeObjekta);
		if(imeObjekta == "xDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(SpavacaSoba.FriziderIzSpavaceSobe && !notCoinsDijalog.activeInHierarchy)
			{
				SpavacaSoba.FriziderIzSpavaceSobe = false;
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
			}
			else
			{
				if(!notCoinsDijalog.activeInHierarchy)
					GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliSobuKuhinju");
			}

		}

		else if(imeObjekta == "StrelicaLevoDugme")
		{
			kojiZvuk.PustiZvuk(0);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider", 5);//levo
		}
		else if(imeObjekta == "StrelicaDesnoDugme")
		{
			kojiZvuk.PustiZvuk(0);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider", 0);//desno
		}
		else if(imeObjekta.Contains("Hrana"))
		{
			// Everything after the five-character prefix is taken as the index, so "Hrana3" gives
			// 3 at a price of 450. The suffix must parse as an integer from 0 to 3.
			int broj = int.Parse(imeObjekta.Substring(5));
			KupiHranu(broj);
		}
		else if(imeObjekta == "CoinsHolderDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFBDogadjaj", "OtvaraShopIzFriziderPotions");
			}
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "OtvaraShopIzFriziderPotions");
			}
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliShopZaCoins");
		}
	}

	private void KupiHranu(int kojaHrana)
	{
		// On success the item is spawned before the count is raised. On failure only the sound
		// plays and the dialog is requested.
		if(KontrolerNovcica.ProveriDaLiImaDovoljnoKoina(ceneHranePotions[kojaHrana]))
		{//ima
			kojiZvuk.ZaustaviZvuk();
			kojiZvuk.PustiZvuk(6);
			InstancirajHranu(kojaHrana);
			KupioHranu(kojaHrana);
		}
		else
		{//nema

			kojiZvuk.PustiZvuk(5);
			//prikazi popup da ga vodi u shop
			Debug.Log("prikazi not enought coins");
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliNotEnoughCoinsDijalog");
		}

	}

	private void InstancirajHranu(int kojaHrana)
	{
		GameObject koja = Instantiate(hraneKojePadaju[kojaHrana], hraneZaPozicije[kojaHrana].position, Quaternion.identity) as GameObject;
		koja.transform.parent = holderZaKupljenuHranu;
		// New items become the first child, so HolderKorpa's z spacing puts the newest at z 0 and
		// its trimming removes the oldest.
		koja.transform.SetAsFirstSibling();
		prosli = koja.transform;
		Debug.Log("bacena");
		holderZaKupljenuHranu.SendMessage("DodataHrana");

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
