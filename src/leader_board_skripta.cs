/*
 * Leaderboard sign-in prompt that pauses time and, when closed, shows the panel that fits the game
 * state. It reads krajIgre from the main script on OrtografskaKamera and shows GameOverMeni once
 * the game has ended. The Google button flags SkriptaZaKomunikaciju to raise the leaderboard after
 * login, asks it to sign in, then reopens the game-over or pause panel.
 */
using UnityEngine;

public class leader_board_skripta : MonoBehaviour {
	public GameObject xButton;
	public GameObject GoogleButton;
	public TextMesh labela;
	public TextMesh SigninText;
	public Camera cam;
	public GameObject GameOverMeni;

	// Use this for initialization
	void Start () {
		Time.timeScale = 0;
		// Both labels get sorting order 15 so they draw above lower-ordered renderers.
		labela.transform.GetComponent<Renderer>().sortingOrder=15;
		SigninText.transform.GetComponent<Renderer>().sortingOrder=15;
		if(Application.loadedLevel==0&&GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkriptaStariDizajn>().smanjiInterfejsEkrane)
		{
			
			gameObject.transform.localScale=new Vector3((float)(gameObject.transform.localScale.x*0.89),(float)(gameObject.transform.localScale.y*0.89),(float)0.01);
			
		}
	}
	void OnEnable()
	{
		Time.timeScale = 0;
	}
	// Update is called once per frame
	void Update () {
		

		
		
		if(Input.GetKey(KeyCode.Escape))
		{
			
			
			Resume();
			
		}
		
		
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit objekat;
			Ray touchRay=cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(touchRay,out objekat ))
			{
				if(objekat.transform==xButton.transform)
				{
					Resume();
					
				}
			
				else if(objekat.transform==GoogleButton.transform)
				{
					GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
					// The flag is set before UlogujSeNaGoogle is sent, so it is already in place
					// when the login is handled.
					GameObject.Find("Komunikacija").GetComponent<SkriptaZaKomunikaciju>().podigniLeaderBoardNakonLogIn_a=true;
					GameObject.Find("Komunikacija").SendMessage("UlogujSeNaGoogle");
					// Here scene 1 reads GlavnaSkripta and any other scene reads
					// GlavnaSkriptaStariDizajn.
					if(Application.loadedLevel==1)
					{
						if(GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkripta>().krajIgre)
						{
							
							GameOverMeni.SetActive(true);
						}
						else
						{
							// While play is still running, the camera object is asked to raise the
							// pause panel.
							GameObject.Find("OrtografskaKamera").SendMessage("podigniPauzu");
						}
						
					}
					else
					{
						if(GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkriptaStariDizajn>().krajIgre)
						{
							
							GameOverMeni.SetActive(true);
						}
						else
						{
							GameObject.Find("OrtografskaKamera").SendMessage("podigniPauzu");
						}
					}
					
					// The prompt hides only after the next panel has been chosen.
					gameObject.SetActive(false);
				}
				
				
				
				
				
			}
		}
		
		
	}
	
	public void Resume()
	{
		GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
		Time.timeScale =1;
		// Here scene 0 reads GlavnaSkriptaStariDizajn and any other scene reads GlavnaSkripta; if
		// the game has not ended, no other panel is shown.
		if(Application.loadedLevel==0)
		{
			if(GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkriptaStariDizajn>().krajIgre)
			{
				GameOverMeni.SetActive(true);
			}
			
		}
		else
		{
			if(GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkripta>().krajIgre)
			{
				
				GameOverMeni.SetActive(true);
			}
			
		}
		gameObject.SetActive(false);
		
	}
	
	
	

}
