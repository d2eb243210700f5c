/*
 * Routes the tutorial scene with the same 3D, HUD, full-screen and dialog controllers, along a
 * fixed path through rooms 0 to 3. Each UpaliDugme step reveals the next button group, swaps the
 * visible bubble and sets EnergyKontroler need flags. Each room method hides its hand hint. The
 * steps assume that order. baloncici needs at least six entries, zajednickoZaSobe four and ruke
 * three.
 */
using UnityEngine;

public class KontrolaProtokaKrozEkraneTutorijal : MonoBehaviour {

	public KontrolaEkrana3D kontrola3D;
	public KontrolaEkranaHUD kontrolaHUD;
	public KontrolaDijaloga kontrolaDijaloga;
	public KontrolaFullScreenEkrana kontrolaFullScreen;
	public GameObject[] zajednickoZaSobe;
	public GameObject[] baloncici;
	public GameObject[] ruke;
	
	public static int kojaSoba = 0;
	public static int prethodnaSoba;
	

	void Awake () {
			
	}
	
	
	void Start () {
		
		Screen.orientation = ScreenOrientation.Portrait;
		Time.timeScale = 1.0f;
		
		// All button groups start hidden, so UpaliSobuDnevnu reveals only the first.
		for(int i = 0; i < zajednickoZaSobe.Length; i++)
		{zajednickoZaSobe[i].SetActive(false);}
		
		UpaliSobuDnevnu();
	}
	
	
	
	//////////////////// sobe /////////////////////
	

	public void UpaliSobuDnevnu()
	{			
		EnergyKontroler.smorenJe = true;	
		
		kontrolaFullScreen.UgasiSveEkrane();
		baloncici[0].SetActive(true);
		baloncici[1].SetActive(false);
		zajednickoZaSobe[0].SetActive(true);
		
		prethodnaSoba = kojaSoba;
		kojaSoba = 0;
		kontrola3D.PromeniSobu(kojaSoba);
		kontrolaHUD.PromeniSobu(kojaSoba);
		
	}
	
	public void UpaliDugmeKuhinja()
	{			

		zajednickoZaSobe[1].SetActive(true);
		baloncici[0].SetActive(false);
		baloncici[1].SetActive(true);
		
		// Need flags change one step at a time, so only the need for the next room is set.
		EnergyKontroler.smorenJe = false;
		EnergyKontroler.gladanJe = true;
		
	}
	public void UpaliSobuKuhinju()
	{			
		
		
		// Hides hand 0 and shows bubble 2. It enables group 1 again, which UpaliDugmeKuhinja
		// already turned on.
		kontrolaFullScreen.UgasiSveEkrane();
		zajednickoZaSobe[1].SetActive(true);
		ruke[0].SetActive(false);
		baloncici[0].SetActive(false);
		baloncici[1].SetActive(false);
		baloncici[2].SetActive(true);
		
		prethodnaSoba = kojaSoba;
		kojaSoba = 1;
		kontrola3D.PromeniSobu(kojaSoba);
		kontrolaHUD.PromeniSobu(kojaSoba);
		
	}
	
	public void UpaliDugmeKupatilo()
	{			
		
		zajednickoZaSobe[2].SetActive(true);
		baloncici[0].SetActive(false);
		baloncici[1].SetActive(false);
		baloncici[2].SetActive(false);
		baloncici[3].SetActive(true);
		
		EnergyKontroler.gladanJe = false;
		EnergyKontroler.pishkiMuSe = true;
		
	}
	
	public void UpaliPrljavBubble()
	{			

		baloncici[0].SetActive(false);
		baloncici[1].SetActive(false);
		baloncici[2].SetActive(false);
		baloncici[3].SetActive(false);
		baloncici[4].SetActive(true);
		
	}
	
	public void UpaliSobuKupatilo()
	{			

		// Leaves the bubbles as the previous step set them.
		kontrolaFullScreen.UgasiSveEkrane();
		zajednickoZaSobe[2].SetActive(true);
		ruke[1].SetActive(false);
		
		prethodnaSoba = kojaSoba;
		kojaSoba = 2;
		kontrola3D.PromeniSobu(kojaSoba);
		kontrolaHUD.PromeniSobu(kojaSoba);
	
	
	}
	
	public void UpaliDugmeSpavaca()
	{			
		
		zajednickoZaSobe[3].SetActive(true);
		baloncici[0].SetActive(false);
		baloncici[1].SetActive(false);
		baloncici[2].SetActive(false);
		baloncici[3].SetActive(false);
		baloncici[4].SetActive(false);
		baloncici[5].SetActive(true);
		
		EnergyKontroler.gladanJe = false;
		EnergyKontroler.pishkiMuSe = false;
		EnergyKontroler.umoranJe = true;
		
	}
	
	public void UpaliSobuSpavacu()
	{
		
		kontrolaFullScreen.UgasiSveEkrane();
		zajednickoZaSobe[3].SetActive(true);
		ruke[2].SetActive(false);
		
		prethodnaSoba = kojaSoba;
		kojaSoba = 3;
		
		kontrola3D.PromeniSobu(kojaSoba);
		kontrolaHUD.PromeniSobu(kojaSoba);
	
		
	}

	
	
	/////////////////// Dijalozi /////////////////

	public void UpaliTryThese()
	{
		kontrolaDijaloga.PrikaziDijalog(10);
	}

	public void UpaliRewardDijalog(int odakle)
	{
		// The argument is ignored, and dialog 6 always opens.
		kontrolaDijaloga.PrikaziDijalog(6);
	}
	
}
