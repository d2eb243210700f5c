/*
 * Pause panel that pauses time on Start and shrinks itself in scene 0 when the old-design script
 * asks. Taps are found by a raycast from cam and routed to the matching button. Resume, Cancel and
 * Escape restore a time scale of 1 and hide the panel, Kupljeno hides the RemoveAdsRoditelj group,
 * and several buttons only play the click sound.
 */
using UnityEngine;
public class SkriptaZaPauzu : MonoBehaviour {


	public GameObject soundButton;
	public GameObject noSoundButton;
	public GameObject restartButton;
	public GameObject resumeButton;
	public GameObject  CrownButton;
	public GameObject  CancelButton;
	public GameObject RestorePurchaseButton;
	public GameObject RemoveAdsButton;
	public Camera cam;
	public GameObject MoreAppsButton;
	
	public GameObject RemoveAdsEn;
	public GameObject RemoveAdsRu;
	public GameObject RestoreEn;
	public GameObject RestoreRu;
	public GameObject RemoveAdsRoditelj;
	void Start () {
		// Time is paused only in Start, because OnEnable is empty, so re-enabling the panel does
		// not pause again.
		Time.timeScale = 0;

		if(Application.loadedLevel==0&&GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkriptaStariDizajn>().smanjiInterfejsEkrane)
		{
			
			gameObject.transform.localScale=new Vector3((float)(gameObject.transform.localScale.x*0.89),(float)(gameObject.transform.localScale.y*0.89),(float)0.01);
			
		}

		
		SetujStanjeGoogleDugmeta();
	}
	
	
	public void Kupljeno()
	{
		RemoveAdsRoditelj.SetActive(false);
	
	}
	
	void OnEnable()
	{
	
	}
	void Update () {

		// GetKey is true on every frame the key is held, so Resume and its click message repeat
		// while Escape stays down.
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
				if(objekat.transform==restartButton.transform)
				{
					StartCoroutine("Restartuj");
				}
				else if(objekat.transform==resumeButton.transform)
				{
					
					Resume();
					
				}else if(objekat.transform==CrownButton.transform )
				{
					GameObject.Find("Zvuci").SendMessage("pustiButtonClick");  
					// Only the not-signed-in case acts; otherwise the tap just plays the click.
					if(PlayerPrefs.GetInt("logovannagoogle",0)==0)
					{
						GameObject.Find("OrtografskaKamera").SendMessage("podigniLogInDijalogZaGoogleSignIn");  
						gameObject.SetActive(false);
						
					}
					
					
				}
				else if(objekat.transform==CancelButton.transform)
				{
					
					Resume();
					
				}
				else if(objekat.transform==MoreAppsButton.transform) 
				{
					GameObject.Find("Komunikacija").SendMessage("MoreApps","bilosta"); 
					
				}else if(objekat.transform==RestorePurchaseButton.transform) 
				{
					// The restore and remove-ads buttons only play the click sound.
					GameObject.Find("Zvuci").SendMessage("pustiButtonClick"); 
					
				}else if(objekat.transform==RemoveAdsButton.transform) 
				{
					GameObject.Find("Zvuci").SendMessage("pustiButtonClick"); 
					
				}
				
				
				
			}
		}
		
		
	}
	
	public void Resume()
	{
		GameObject.Find("Zvuci").SendMessage("pustiButtonClick");
		// Time resumes before the panel hides.
		Time.timeScale =1;
		gameObject.SetActive(false);
	}
	
	public void SetujStanjeGoogleDugmeta()
	{
		
	}
	
	
	public void podesiStanjaMuzika()
	{
		
		
		
	}
	public void UpaliUgasiMuziku()
	{

	}
	
	public void Restartuj()
	{
		GameObject.Find("Zvuci").SendMessage("pustiButtonClick"); 
		Application.LoadLevel(Application.loadedLevel);
		
	}
}
