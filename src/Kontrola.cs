/*
 * Runs a tap-to-fly round: taps start the Ptica body and then give it upward impulses, trigger
 * objects call PovecajBroj to score, and Impact calls KrajIgre to end the round. Poles in Bandere
 * are recycled forward once the score passes 3. The end of a round stores the high score, adds the
 * score to the stored coin total and shows the end screen. Pausing comes from the pause button,
 * Escape or the app being paused.
 */
using UnityEngine;
using System.Collections;

public class Kontrola : MonoBehaviour {

	public AudioSource KlikZvuk,GameOverZvuk,BonusZvuk,dugme;

	public Transform KameraSve;
	public Animator Pozadina,Pozadina2;

	public GameObject MajmunSlika;
	bool Umro;
	string rez;



	public Collider MajmunCol;

	public GameObject KrajEkran;

	public GameObject[] Bandere,Bombone;
	float MaxSpeed=6.0f;
	bool PoceoIgru;

	public GameObject Ptica;

	private int Predjeni;

	public TextMesh Broj,Broj2;

	private int KojaBandera;

	private int High;


	public TextMesh ScoreText,HighScoreText;

	public GameObject PauzaMeni,HUD;

	private bool Kraj;

	public GameObject Objashnjenje;

	public TextMesh coinsWon;



	private Komunikacija kom;

	void Start()
	{

			
		// Sets gravity to 20 units/s² downward for every Rigidbody in the scene.
		Physics.gravity=new Vector3(0,-20f,0);
		
		if(PlayerPrefs.HasKey("HighScoreFlappy"))
		{
			High=PlayerPrefs.GetInt("HighScoreFlappy");		
		}
		else High=0;
		
		Screen.orientation=ScreenOrientation.Portrait;

		PoredjajBandere();

		if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}
	



    }




	public void KrajIgre()
	{

		// Kraj lets only the first call run, because further contacts can send KrajIgre again.
		if (!Kraj) {
			Kraj = true;
			GameOverZvuk.Play ();
			MajmunSlika.SetActive (false);
		
			Umro = true;



			StopCoroutine ("PrvoCekanje");
			StopCoroutine ("Cekanje");

			MajmunCol.enabled = false;
       

		
			if (Predjeni > High) {
				High = Predjeni;	
				PlayerPrefs.SetInt ("HighScoreFlappy", Predjeni);
			}

			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("ScoreZaFlappy", High); // foodrop, flappy elly ili predator survival
				
			}
			
			
			
			
			
			
			HighScoreText.text = High + "";
			ScoreText.text = Predjeni + "";

			// The round's score is also the number of coins awarded.
			coinsWon.text=Predjeni+"";
		Debug.Log("dodaj ovde coine: "+Predjeni);


		if(kom!=null)
		{
			kom.LogujFBDogadjajSaParametrom("OsvojioNovcice:FlappyElly",Predjeni);
		}




			int brojKoina = PlayerPrefs.GetInt ("brojKoina");
			PlayerPrefs.SetInt ("brojKoina", brojKoina + Predjeni);
		
		
			HUD.SetActive (false);
		
			KrajEkran.SetActive (true);



			// The bird and the backgrounds keep moving for one second before ZaustaviOstalo stops
			// them.
			StartCoroutine ("ZaustaviOstalo");
		
		}
		
	
	}
	
	IEnumerator ZaustaviOstalo()
	{
	
		yield return new WaitForSeconds(1f);
		Ptica.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);

		Pozadina.speed = 0;
		Pozadina2.speed = 0;
	}
	
	
	
	/// <summary>
	/// Requires Bandere to hold at least ten poles. Each pole gets a random height between -0.6 and
	/// 3 and keeps its x.
	/// </summary>
	private void PoredjajBandere()
	{
		for (int i=0; i<10; i++) 
		{
			
			Bandere[i].transform.position=new Vector3(Bandere[i].transform.position.x, Random.Range(-0.6f,3f),0);
		
		}
		
			
	}
	
	
	public void PovecajBroj()
	{
		Predjeni++;
		BonusZvuk.Play ();
		Broj.text = Predjeni + "";
		Broj2.text = Predjeni + "";
		
		
		// From the fourth point on, every pass moves the next pole 35 units ahead: at Predjeni 4
		// pole 0 moves, at 13 pole 9, and at 14 pole 0 again.
		if (Predjeni > 3) {
			
			  PomeriBanderu ();
			
		}
		
		
		
	}
	
	void PomeriBanderu()
	{
	
	Bandere[KojaBandera].transform.position=new Vector3(	Bandere[KojaBandera].transform.position.x+35f,
	                                                   	 Random.Range(-0.6f,3f),0);
		Bombone[KojaBandera].SetActive(true);
		KojaBandera++;
	
		if (KojaBandera == 10) {
		KojaBandera = 0; // jer sem toga 11 bi gledao nema ga	
		}
	
	
	
	
	}
	
	
	
	
	
	/// <summary>
	/// Opens the pause menu when the app is paused, unless the pause menu or the end screen is
	/// already showing.
	/// </summary>
	void OnApplicationPause(bool paused) {
        if (paused) {
     		
            if(!PauzaMeni.activeInHierarchy && !KrajEkran.activeInHierarchy)
            {
            	Time.timeScale=0;
				HUD.SetActive(false);
				Objashnjenje.SetActive(false);
				
				PauzaMeni.SetActive(true);
            }
            
            
            
        } else {
        	
        	
        
        }
         
    }
	
	
	
	
	
	
	void Update()
	{
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
		
		if(!PauzaMeni.activeInHierarchy && !KrajEkran.activeInHierarchy)
            {

			if(!Komunikacija.Chartboost)
			{
				Time.timeScale=0;
			
				HUD.SetActive(false);
				Objashnjenje.SetActive(false);
			
				PauzaMeni.SetActive(true);
			}
            else
            {
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }

		}
		}
		
	
	
	
		
		// Caps upward speed at MaxSpeed, so a velocity of 10 after an impulse drops to 6.
		if(Ptica.GetComponent<Rigidbody>().velocity.y>MaxSpeed)
		{
		 Ptica.GetComponent<Rigidbody>().velocity=new Vector3(Ptica.GetComponent<Rigidbody>().velocity.x,MaxSpeed,0);
        }
		
		
		
		if(Input.GetMouseButtonDown(0))
		{
			
			// A press on anything but the pause button starts the round on the first tap and flaps
			// on later taps while alive and not paused. A press on the pause button only plays its
			// pressed animation.
			string rez= RaycastFunct(Input.mousePosition);
			
			if(rez!="PauzaDugme")
			{
			
			
			
				
			
				if(!PoceoIgru && !PauzaMeni.activeInHierarchy)
				{
					PoceoIgru=true;
					Pocni();
					KlikZvuk.Play();
				}
			
			
				else if( !Umro && !PauzaMeni.activeInHierarchy )
				{
				
				
					NaGore();
					KlikZvuk.Play();
				
				
				
				
				}
			
			}
			else
			if(rez=="PauzaDugme")
			{
			
			
			AnimacijaDugmeta(rez,0);
			
			
			
			
			}
			
			
			
		
		
		}
		else
		if(Input.GetMouseButtonUp(0))
		{
			
			
			
			string rez= RaycastFunct(Input.mousePosition);
			
			
			// The menu opens only if both press and release hit the pause button, since pom still
			// holds the name saved on press.
			if(pom==rez && pom=="PauzaDugme")
			{
				
				
				dugme.Play();
				
				
				
			  	Time.timeScale=0;
				HUD.SetActive(false);
				Objashnjenje.SetActive(false);
				
				PauzaMeni.SetActive(true);
				
			
				
				
				
			}
			
			
			// Clears the pressed state of whatever was pressed, wherever the release lands.
			AnimacijaDugmeta(pom,1);
			
			
			
			
			
			
			
		}
		
		
		// Key A starts or flaps like a tap, but checks neither Umro nor the pause menu.
		if(Input.GetKeyDown(KeyCode.A))
		{
		
		
		
		if(!PoceoIgru)
				{
					PoceoIgru=true;
					Pocni();
				}
			
			
				else 
				{
				
				
					NaGore();
				
				
				
				
				}
		
		
		
		}
		
		
		
	}	
		
		
	void Pocni()
	{
		
		Objashnjenje.SetActive(false);
		
		// Hands the bird to physics with 2 units/s forward and an upward impulse of 7.
		Ptica.GetComponent<Rigidbody>().isKinematic=false;
		Ptica.GetComponent<Rigidbody>().velocity=new Vector3(2,0,0);
		 Ptica.GetComponent<Rigidbody> ().AddForce (new Vector3 (0, 7,0), ForceMode.Impulse);


	}
	
	/// <summary>
	/// Scores once after 4.75 s, after which Cekanje scores every 1.75 s by restarting itself
	/// through PozoviOpet. KrajIgre stops both.
	/// </summary>
	IEnumerator PrvoCekanje()
	{
	
	yield return new WaitForSeconds(4.75f);
	
		PovecajBroj ();
		StartCoroutine ("Cekanje");
	
	
		
		
	}
	
	private void PozoviOpet()
	{
		
		StopCoroutine ("Cekanje");
		
		StartCoroutine ("Cekanje");
		
		
		
		
	}
	
	
	IEnumerator Cekanje()
	{
		
		yield return new WaitForSeconds(1.75f);
		PovecajBroj ();
		PozoviOpet ();
		
	}
	
	
	void NaGore()
	{
     
     	// Gives no impulse at or above y 5.2, which keeps taps from pushing the bird past the top.
     	if(  Ptica.transform.position.y<5.2f)
     	{
        Ptica.GetComponent<Rigidbody>().AddForce(new Vector3(0,13,0),ForceMode.Impulse );
        }

		
		
		
	}
	
	
	/// <summary>
	/// When on is 0, saves arg in pom and sets dugmePritisnuto on its Animator. Any other value
	/// clears that flag on the object named in pom.
	/// </summary>
	private void AnimacijaDugmeta(string arg,int on)
	{
		
		if(on==0)
		{
		
		pom=arg;
		
		
		if(GameObject.Find(pom)!=null)
		{
			
			if(GameObject.Find(pom).GetComponent<Animator>()!=null){
				
		GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			
		}	
		}
		
		
		}
		else
		{
			if(GameObject.Find(pom)!=null)
		{
			
			if(GameObject.Find(pom).GetComponent<Animator>()!=null){
			
		GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			
		}	
		}
		
		
		
		}
		
		
		
		
	}
	
	
	string pom = string.Empty;
	
	
	/// <summary>
	/// Returns the name of the first object hit within 30 units along the camera ray through the
	/// point, or an empty string.
	/// </summary>
	private string RaycastFunct(Vector3 tach) 
	{
		
		
		
		
		    RaycastHit hit;
		    Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		    if (Physics.Raycast(ray, out hit, 30.0f))
		    {
		    
		    return hit.transform.name;
		    
		   
		    }
		   else
		   return string.Empty;
		
		
	}
	
	
	
	
}
