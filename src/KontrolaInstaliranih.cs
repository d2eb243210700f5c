/*
 * Tracks which companion games are installed and pays coins for newly installed ones. On enable
 * and on every resume, it asks Komunikacija to run ProveriDownload. The answer is a string with
 * one character per game, where 'i' means installed. PodesiIkonice uses it to swap icons, and
 * ProveriDobitak uses it to grant coins.
 */
using UnityEngine;

public class KontrolaInstaliranih : MonoBehaviour {

	public GameObject[] DecaIkonice;
	public GameObject[] DecaIkoniceInstalirane;
	
	public SrediIkoniceReward srediIkonice;


	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Keyboard shortcuts that force all five icons into the not-installed or the installed
		// state.
		if(Input.GetKeyUp(KeyCode.R))
		{
			PodesiIkonice("nnnnn");
		}
		
		if(Input.GetKeyUp(KeyCode.W))
		{
			PodesiIkonice("iiiii");
		}
	}
	
	void OnEnable()
	{
		if(GameObject.Find ("Komunikacija") != null){	
			GameObject.Find("Komunikacija").SendMessage("ProveriDownload");	
		}
	}

	//proveravanje na svakom pausiranju da li je instalirano
	void OnApplicationPause(bool paused){
		
		if(!paused){
			if(GameObject.Find ("Komunikacija") != null){	
				GameObject.Find("Komunikacija").SendMessage("ProveriDownload");	
			}
		}
	}
	
	public void PodesiIkonice(string poruka){
		
		// The message must have at least as many characters as DecaIkonice has entries.
		for( int n =0; n < DecaIkonice.Length; n++ )
		{
			if( poruka[n] == 'i' )
			{
				

				DecaIkonice[n].SetActive(false);
				DecaIkoniceInstalirane[n].SetActive(true);
				
			}
			else
			{
				
				DecaIkonice[n].SetActive(true);
				DecaIkoniceInstalirane[n].SetActive(false);
				
			}
		}
		
	}
	
	
	//////////////////  od ovuda se poziva kada je install //////////////
	
	void ProveriDobitak(string poruka){
		
		string novaPoruka = string.Empty;
		int koliko = 0;
		
		//BROJ KOINA KOJI SE DODELJUJU //
		int brKoinaZaInstalaciju = 150;
		// ODAVDE //
		
		for( int n =0; n < DecaIkonice.Length; n++ )
		{
			// Each game pays only once, because its InstaliranaIgrica flag is set to 'i' the first
			// time it is seen. As a result, novaPoruka marks only the games that are new in this
			// call. For example, 'iinni' with game 1 already flagged gives novaPoruka 'innni',
			// koliko 2 and 300 coins.
			if( poruka[n] == 'i' )
			{
				if(PlayerPrefs.GetString("InstaliranaIgrica" + n.ToString(), "n") == "n")
				{
					PlayerPrefs.SetString("InstaliranaIgrica" + n.ToString(), "i");
					koliko ++;
					novaPoruka += "i";
					
				}
				else
				{
					
					novaPoruka += "n"; 
				}
				
			}
			else
			{
				novaPoruka += "n"; 
			}
		}
		if(koliko > 0)
		{
			srediIkonice.SrediIkonice(novaPoruka, koliko);
			
			int ukupnaSumaKoinaInstalacije = brKoinaZaInstalaciju * koliko;
			CoinsKontroler.brojKoina += ukupnaSumaKoinaInstalacije;
			
			if(GameObject.Find("KontrolaProtokaKrozEkrane") != null)
			{
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliRewardDijalogGames", ukupnaSumaKoinaInstalacije.ToString());
			}
		}
	}
}
