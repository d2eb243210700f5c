/*
 * Game-over panel that pauses time, shrinks itself in scene 0 when the old-design main script
 * asks, and handles taps by raycasting from cam and matching the hit transform against its
 * buttons. Sound on or off is kept in PlayerPrefs key ZvukUgasen, where 0 means on, and is shown
 * by toggling noSoundButton. Other actions go by name to the Zvuci, OrtografskaKamera and
 * Komunikacija objects.
 */
using UnityEngine;
public class SkriptaZaGameOver : MonoBehaviour {


	public GameObject soundButton;
	public GameObject noSoundButton;
	public GameObject restartButton;
	public GameObject resumeButton;
	public GameObject  CrownButton;
	public GameObject  CancelButton;
	public Camera cam;
	public GameObject exit_menu;
	public GameObject MoreAppsButton;
	// Use this for initialization
	void Start () {
		// A time scale of 0 stops time-based motion while the panel is up; Resume sets it back to
		// 1.
		Time.timeScale = 0;

		if(Application.loadedLevel==0&&GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkriptaStariDizajn>().smanjiInterfejsEkrane)
		{
			
			// Scales x and y to 89% and sets z to 0.01.
			gameObject.transform.localScale=new Vector3((float)(gameObject.transform.localScale.x*0.89),(float)(gameObject.transform.localScale.y*0.89),(float)0.01);
			
		}
		SetujStanjeGoogleDugmeta();
	}
	void OnEnable()
	{
		// The sound icon is refreshed only in scene 0.
		if(Application.loadedLevel==0)
		{
			podesiStanjaMuzika();
		}
		Time.timeScale = 0;
		SetujStanjeGoogleDugmeta();
	}
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			
			
			// Escape swaps this panel for the exit menu and leaves the time scale at 0.
			exit_menu.SetActive(true);
			gameObject.SetActive(false);
			
		}
		
		
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit objekat;
			Ray touchRay=cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(touchRay,out objekat ))
			{
				if(objekat.transform==soundButton.transform)
				{
					
					UpaliUgasiMuziku();
					
				}
				else if(objekat.transform==restartButton.transform)
				{
					Restartuj();
				}
				else if(objekat.transform==resumeButton.transform)
				{
					Resume();
				}
				else if(objekat.transform==CrownButton.transform )
				{
					GameObject.Find("Zvuci").SendMessage("pustiButtonClick"); 
					// With no logovannagoogle flag (default 0), a sign-in dialog is requested and
					// this panel hides; once the flag is set, the leaderboard is requested
					// instead.
					if(PlayerPrefs.GetInt("logovannagoogle",0)==0)
					{
						GameObject.Find("OrtografskaKamera").SendMessage("podigniLogInDijalogZaGoogleSignIn"); 
						gameObject.SetActive(false);
								
					}
					else{
						GameObject.Find("Komunikacija").SendMessage("LeaderBoard_Unity");
					}

				}
				else if(objekat.transform==CancelButton.transform)
				{
					
					Resume();
					
				}else if(objekat.transform==MoreAppsButton.transform) 
				{
					GameObject.Find("Komunikacija").SendMessage("MoreApps","bilosta"); 
					
				}



				
				
			}
		}
		
		
	}
	
	public void Resume()
	{
		GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
		gameObject.SetActive(false);
		Time.timeScale =1;
	}
	
	public void SetujStanjeGoogleDugmeta()
	{
	}
	
	
	public void podesiStanjaMuzika()
	{

			
			if (PlayerPrefs.GetInt("ZvukUgasen",0) == 0) {
				
				noSoundButton.SetActive(false);		 
				
			} else {
				
				noSoundButton.SetActive(true);		
				
				
			}
		
	}
	public void UpaliUgasiMuziku()
	{
			GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
			if (PlayerPrefs.GetInt("ZvukUgasen",0) == 0) {
				
				// The stored flag and the icon change together, so podesiStanjaMuzika shows the
				// same state the next time the panel opens.
				PlayerPrefs.SetInt("ZvukUgasen",1);	
				noSoundButton.SetActive(true);	
				
			} else {
				
				PlayerPrefs.SetInt("ZvukUgasen",0);
				noSoundButton.SetActive(false);	
				
				
			}
	}
	
	public void Restartuj()
	{
		GameObject.Find("Zvuci").SendMessage("pustiButtonClick"); 
		// Reloading the current scene index restarts the game.
		Application.LoadLevel(Application.loadedLevel);
	} 
}
