/*
 * Receives messages sent by name to the Komunikacija object; of its handlers, only
 * GameCenterPosaljiSkor and DaLiJeUlaz have bodies.
 */
using UnityEngine;

public class SkriptaZaKomunikaciju : MonoBehaviour {
	 
	/// <summary>
	/// Static, so the value is shared by every instance and survives scene reloads.
	/// </summary>
	public static bool PrviPut=true;  
 
	public bool podigniLeaderBoardNakonLogIn_a;
	
	public void LeaderBoard_Unity()
	{
		 
	} 
	public void RestorePurchase()
	{
		 
	} 
	 
	
	public void RemoveAds()
	{
		 
	}
	
	public void UlogujSeNaGoogle()
	{
		 
		
	}
	
	public void IzlogujSeSaGoogla()
	{
		 
		
	}
	
	public void GameCenterPosaljiSkor()
	{

		 // Reads the stored high score, which defaults to 0, and logs it.
		 int highScore = PlayerPrefs.GetInt("TrenutniHighScoreStariDizajn",0);
  		 Debug.Log("Skor za VUCKA za slanje JE " +highScore);
		 
	}
	 

	
	public void Reklame(string odakle)
	{
		 
	}
	public void ObustaviReklame()
	{
		 
	} 
	public void MoreApps(string bilosta)
	{
		 
	}
	 
	public void DaLiJeUlaz(string biloSta)
	{
		// Only the first call sends true to podesiStanjeOldDesign; every later call sends false.
		if(PrviPut)
		{
			PrviPut=false;
			GameObject.Find("OrtografskaKamera").SendMessage("podesiStanjeOldDesign",true);   
		}
		else
		{
			GameObject.Find("OrtografskaKamera").SendMessage("podesiStanjeOldDesign",false); 
			
		}
	}
	 
	public void FlurryDogadjaj(string dogadjaj)
	{
		 
	} 
	public  void UlogovaoSeNaGoogle(string arg)
	{
		 
	}
	public  void IzlogovaoSeNaGoogle(string arg)
	{
		 
	}
	public void Kupljeno(string pom)
	{
		 
	}
	 
}
