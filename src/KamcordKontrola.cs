/*
 * Drives the gameplay-recording controls through the Everyplay plugin. Start shows or hides the
 * record and watch buttons depending on plugin support, and moves two other buttons to match. It
 * also sets the icon Animator's "snima" flag from the static snimaSe. SnimanjeDugme toggles
 * between PokreniSnimanje and ZaustaviSnimanje; stopping gives the clip a title and opens the
 * sharing dialog. Stopping, toggling and PrikaziVideoKlipove all first hide slusanjeObjekat, and
 * stopping and showing also tell the Komunikacija object "OnemoguciResume".
 */
using UnityEngine;

public class KamcordKontrola : MonoBehaviour 
{
	public Animator recordIco;
	
	public  GameObject recordDugme;
	
	public  GameObject watchDugme;
	
	public  GameObject pacovDugme;
	
	public  GameObject saksofonDugme;
	
	/// <summary>
	/// Static, so the recording state outlives any one instance; a newly started instance reads it
	/// to set the icon.
	/// </summary>
	public  static bool snimaSe = false;
	
	public xmlParser xml;
	
	public GameObject slusanjeObjekat;
	
	/// <summary>
	/// Candidate English clip titles; one is picked at random when a recording stops and the
	/// language is English.
	/// </summary>
	private string[] NaziviKlipova = { "My Talking Elephant Elly - cutest pet ever! #virtual pet #elephantgames #talking_games",
		"My Talking Elly - awesome talking game! #virtualpet #elephant #gamesforkids",
		"I LOVE this cute elephant! Elly's got some awesome moves! #virtualpets #talking_games",
		"Playing with this cute elephant is awesome! #virtualpet #talking_games",
		"My Talking Elephant - a virtual pet for the whole family! #virtual pet #talking_games #gamesforkids"
	};
	
	private bool podrzanoSnimanje;
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start () 
	{
		
		if (Everyplay.IsSupported() && Everyplay.IsRecordingSupported())
		{
			
			Debug.Log ("************ Podrzan Everyplay ********** " + Everyplay.IsSupported());
			
			
			recordDugme.SetActive(true);
			watchDugme.SetActive(true);
			
			// With support, the two remaining buttons go to y 1.5 and 2.5; without it, they go to
			// 2.4 and 3.4. Both keep pacovDugme's x and z.
			pacovDugme.transform.position = new Vector3(pacovDugme.transform.position.x,1.5f,pacovDugme.transform.position.z);
			saksofonDugme.transform.position = new Vector3(pacovDugme.transform.position.x,2.5f,pacovDugme.transform.position.z);
			
		}
		else
		{
			
			Debug.Log ("************ NIJE Podrzan Everyplay ********** " + Everyplay.IsSupported());
			
			
			recordDugme.SetActive(false);
			watchDugme.SetActive(false);
			
			pacovDugme.transform.position = new Vector3(pacovDugme.transform.position.x,2.4f,pacovDugme.transform.position.z);
			saksofonDugme.transform.position = new Vector3(pacovDugme.transform.position.x,3.4f,pacovDugme.transform.position.z);
			}
		
		if (snimaSe)
			{
				recordIco.SetBool("snima",true);
			}
		else
			{
				recordIco.SetBool("snima",false);
			}
	}
	
	/// <summary>
	/// Re-applies snimaSe to the icon Animator, the same check Start makes.
	/// </summary>
	public void UpaliloSeDugme()
	{
		if (snimaSe)
			{
				recordIco.SetBool("snima",true);
			}
		else
			{
				recordIco.SetBool("snima",false);
			}
	}
	
	public void SnimanjeDugme()
	{
		slusanjeObjekat.SetActive(false);
		
		// snimaSe picks the direction: a running recording is stopped, otherwise a new one starts.
		if (snimaSe)
			{
				ZaustaviSnimanje();
			}
		else
			{
				PokreniSnimanje();
			}
		
	}
	
	public void PokreniSnimanje()
	{
		// The static flag, the icon and the plugin are switched together; ZaustaviSnimanje undoes
		// all three.
		snimaSe = true;
		
		recordIco.SetBool("snima",true);
		
		Everyplay.StartRecording();
	}
	
	public void ZaustaviSnimanje()
	{
		slusanjeObjekat.SetActive(false);
		
		if (GameObject.Find("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage("OnemoguciResume");
		
		snimaSe = false;
		
		recordIco.SetBool("snima",false);
		
		Everyplay.StopRecording();
		
		// The title is set after StopRecording and before the sharing dialog opens. For English,
		// Random.Range(0, 5) picks index 0 to 4 of NaziviKlipova; for any other language, entry
		// 117 from xml supplies the text.
		if (PlayerPrefs.GetString("jezik") == "Engleski")
		{
			Everyplay.SetMetadata("Elly",
				NaziviKlipova[UnityEngine.Random.Range(0,NaziviKlipova.Length)].ToString());
		}
		else
		{
			Everyplay.SetMetadata("Elly",
				xml.VratiMiTekst2(117).ToString());
		}
		
		Everyplay.ShowSharingModal();
		
    }
    
    /// <summary>
    /// Randomly decides which of two strings goes into Description and which into Tags; both are
    /// local variables.
    /// </summary>
    private void PodesiKamcord()
    {
		string Description;
		string Tags;
		
		string Komentari2 = "virtual, pet, games, app, iphone, android, talking, elephant, kids, dog, cat, baby";

	    string Komentari1 = "My Talking Elephant Elly - Fun Family Virtual Pet Game - gameplay video! Talking Elly is a virtual pet you have always wanted!! Download now - http://link.example/mytalkingelly";
	
	    // Random.Range with ints excludes the upper bound, so izbor is 0 or 1.
	    int izbor = UnityEngine.Random.Range(0,2);
		
		if (izbor == 0)
		{
			Description = Komentari1;
			Tags = Komentari2;
		}
		else
		{
			Description = Komentari2;
			Tags = Komentari1;
		}
    }
    
    public void PrikaziVideoKlipove()
    {
        if (GameObject.Find("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage("OnemoguciResume");
		
		slusanjeObjekat.SetActive(false);
		
		
		Everyplay.Show();
    }
}
