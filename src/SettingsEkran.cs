/*
 * A settings screen driven by raw pointer input. Each frame, Update raycasts from the HUD camera
 * on press and on release. A short tap on the same collider is sent, by object name, to
 * KlikNa2DObjekat, which toggles options, changes screens or messages the GooglePlay object.
 * Holding the button instead drags sliderHolder vertically within a clamped range. OnEnable
 * reloads the music, widget and notification flags from PlayerPrefs, asks GooglePlay for the
 * sign-in state, and shows the current language's flag, name and check marks. The toggles store 1
 * for on and 2 for off.
 */
using UnityEngine;

public class SettingsEkran : MonoBehaviour
{

	public Camera			HudCamera;
	private string			rez2dKamera;
	/// <summary>
	/// Static, so every instance shares this flag and other code can read it without a reference to
	/// this screen.
	/// </summary>
	public static bool muzika=true;
	public static bool widget;
	public GameObject		checkMuzika,checkWidget,checkNotif;
	/// <summary>
	/// Indexed in the same order as ImenaLok and Imena. The loops take their bound from this array,
	/// so it must not be longer than either of them.
	/// </summary>
	public GameObject[]		zastaveDrzava;//0-englesko,1-francusko,2-spansko,3-rusko,4-portugalsko,5-nemacko,6-arapsko,7-holandsko,8-Turkish,9-Danish,10-Italjianski,11-Vietnamski,12-Malazijsko,13-Indonezanski,14-Tajlandski,15-Poljski,16-Srpski,17-Hrvatski,18-Grcki
	public TextMesh			imeJezika;
	private string[] 		ImenaLok=new string[]{"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Grcki"};

	private string[] 		Imena=new string[]{"English","FRANÇAIS","ESPAÑOL","PУССКИЙ","PORTUGUÊS","DEUTSCH","العربية","NEDERLANDS","TÜRK","DANSKE","ITALIANO","VIỆT","MELAYU","INDONESIA","ภาษาไทย","POLISH","SRPSKI","HRVATSKI","EΛΛΗΝΙΚΆ"};

	private string			pom=string.Empty;
	public Transform		sliderHolder;
	private Vector3			pocetnaSlider;
	/// <summary>
	/// granicaDole defaults to 0, so the slider's local y stays within 0 to 1.
	/// </summary>
	private float			granicaDole,granicaGore=1;
	private Vector3			pocetnaMis;
	private float 			vremeKlika;
	public GameObject		SignInDugme,SignOutDugme,loadDugme,loadDugmeIco;
	/// <summary>
	/// Decides whether SaveDugme saves to the cloud or asks to sign in first.
	/// </summary>
	private bool			prijavljen;
	public ZvuciSve			kojiZvuk;

	public void ImaSaveove(bool ima)
	{
		loadDugme.SetActive(ima);
		loadDugmeIco.SetActive(ima);
	}

	private void ProveriGoogle()
	{
		if(GameObject.Find("GooglePlay")!=null)
			GameObject.Find("GooglePlay").SendMessage("ProveriSignIn");	
	}

	/// <summary>
	/// Only the exact string "logovan" counts as signed in; any other value shows the sign-in
	/// button.
	/// </summary>
	public void ProverioGoogle(string pom)
	{
		Debug.Log("proverio google: "+pom);

		if(pom=="logovan")
		{
			prijavljen=true;
			SignInDugme.SetActive(false);
			SignOutDugme.SetActive(true);

		}
		else
		{
			prijavljen=false;
			SignInDugme.SetActive(true);
			SignOutDugme.SetActive(false);
		}

	}

	/// <summary>
	/// Runs each time the screen becomes active, so the state is re-read from PlayerPrefs on every
	/// visit.
	/// </summary>
	private void OnEnable()
	{
		ProveriGoogle();

		if(GameObject.Find("MiniGamesBubble")!=null)
			GameObject.Find("MiniGamesBubble").SetActive(false);
		
		if(GameObject.Find("KasetifonBubble")!=null)
			GameObject.Find("KasetifonBubble").SetActive(false);
		//pomocu PlayerPrefs setujemo checkBox
		if(PlayerPrefs.GetInt("MuzikaOn",1)==1)
		{
			muzika=true;
		}
		else
			muzika=false;

		// The default here is 2, so the widget counts as off until the user turns it on. Music and
		// notifications default to on.
		if(PlayerPrefs.GetInt("WidgetOn",2)==1)
		{
			widget=true;
		}
		else
			widget=false;

		if(PlayerPrefs.GetInt("NotificationOn",1)==1)
		{
			//notifikacije
			Komunikacija.notifDozvojene=true;
		}
		else
		{
			// When notifications are off, the current Android activity's BrisiSveNotifikacije
			// method is called before the flag is cleared.
			using (AndroidJavaClass javaUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject androidActivity = javaUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					androidActivity.Call("BrisiSveNotifikacije");
				}
			}

			Komunikacija.notifDozvojene=false;
		}

		//podesavanje zastave
		for(int i=0;i<zastaveDrzava.Length;i++)
		{
			// This first pass picks the flag from JezikEkran.brojJezika. SrediJezik then redoes it
			// from the stored "jezik" string.
			if(JezikEkran.brojJezika==i)
			{
				zastaveDrzava[i].SetActive(true);
			}
			else 
				zastaveDrzava[i].SetActive(false);
		}

		imeJezika.text=Imena[JezikEkran.brojJezika];

		SrediChecks();
		SrediJezik();
	}

	private void SrediJezik()
	{
		// A missing key gives "Engleski", which is index 0.
		string refe=PlayerPrefs.GetString("jezik","Engleski");

		//prvo nadji koja je zefa tog jezika
		int brojJezikaPom=-1;
		// The stored name is matched against ImenaLok, so "Srpski" gives index 16. With no match
		// the index stays -1: every flag is hidden, and imeJezika keeps the text set in OnEnable.
		for(int i=0;i<zastaveDrzava.Length;i++)
		{
			if(ImenaLok[i]==refe)
			{
				brojJezikaPom=i;
			}
		}

		//ostalim obrisi zastave a ovoj dozvoli ne znam da li je potrebo odmah ali neka stoji
		for(int i=0;i<zastaveDrzava.Length;i++)
		{
			if(i==brojJezikaPom)
			{
				zastaveDrzava[i].SetActive(true);
				imeJezika.text=Imena[i];
			}
			else 
				zastaveDrzava[i].SetActive(false);
		}
	}

	private void SrediChecks()
	{
		if(muzika)
			checkMuzika.SetActive(true);
		else
			checkMuzika.SetActive(false);
		
		if(widget)
			checkWidget.SetActive(true);
		else
			checkWidget.SetActive(false);
		
		if(Komunikacija.notifDozvojene) 
			checkNotif.SetActive(true);
		else
			checkNotif.SetActive(false);
	}

	/// <summary>
	/// The mute is global, because AudioListener.volume controls all audio.
	/// </summary>
	private void ToggleSound()
	{
		if(muzika)
		{
			muzika=false;
			PlayerPrefs.SetInt("MuzikaOn",2);
			AudioListener.volume=0;
		}
		else 
		{
			muzika=true;
			PlayerPrefs.SetInt("MuzikaOn",1);
			AudioListener.volume=1;
		}

		SrediChecks();
	}

	private void ToggleWidget()
	{
		if(widget)
		{
			widget=false;
			PlayerPrefs.SetInt("WidgetOn",2);
			
			// If Komunikacija is missing, the flag and pref still change, but no chat-head message
			// is sent.
			if(GameObject.Find("Komunikacija")!=null)
				GameObject.Find("Komunikacija").SendMessage("PodesiChatHead","UgasiHead");
		}
		else 
		{
			widget=true;
			PlayerPrefs.SetInt("WidgetOn",1);
			
			if(GameObject.Find("Komunikacija")!=null)
				GameObject.Find("Komunikacija").SendMessage("PodesiChatHead","UpaliHead");
		}
		
		SrediChecks();
	}

	/// <summary>
	/// Only the flag and pref change here. Pending notifications are cleared only in OnEnable,
	/// while the pref is off.
	/// </summary>
	private void ToggleNotif()
	{
		if(Komunikacija.notifDozvojene)
		{
			Komunikacija.notifDozvojene=false;
			PlayerPrefs.SetInt("NotificationOn",2);
		}
		else 
		{
			Komunikacija.notifDozvojene=true;
			PlayerPrefs.SetInt("NotificationOn",1);
		}
		
		SrediChecks();
	}

	void Update ()
	{
		//win phone back 
		if(Input.GetKeyUp(KeyCode.Escape))
		{  
			//ako je chartboost ekran hide nepisat nista u consolu jer se to vraca na active end screen
			if (Komunikacija.Chartboost) 
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else 
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
		}

		//touch down
		if(Input.GetMouseButtonDown(0))                         
		{
			// The pressed animation starts at once, before it is known whether this will be a tap
			// or a drag.
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
			pocetnaSlider=sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);

			vremeKlika=Time.time;
		}
		//drag slider
		else if(Input.GetMouseButton(0))
		{
			// The offset is measured from the press position and added to the slider's position at
			// press, so moves do not pile up. Example: start y 0.4 plus finger delta 0.3 gives
			// 0.7; a delta of 0.9 clamps to 1.
			float mDeltaY = HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
			float yNewPosition=Mathf.Clamp(pocetnaSlider.y+mDeltaY,granicaDole,granicaGore);
			sliderHolder.localPosition=new Vector3(sliderHolder.localPosition.x,yNewPosition,sliderHolder.localPosition.z);
		}
		//touch up
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dKamera2=RaycastFunct2DCamera(Input.mousePosition);

			//es tap
			if(rez2dKamera!=string.Empty&&rez2dKamera==rez2dKamera2&&Time.time-vremeKlika<0.2f)
			{
				KlikNa2DObjekat(rez2dKamera2);
			}

			// The button is released even when the gesture was not a tap, so no button stays
			// pressed.
			AnimacijaDugmeta(rez2dKamera,1);
		} 
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta=="xSettingsDugme")
		{
			kojiZvuk.PustiZvuk(0);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
		}
		else if(imeObjekta=="ZvuciDugme")
		{
			kojiZvuk.PustiZvuk(0);
			ToggleSound();
		}
		else if(imeObjekta=="WidgetDugme")
		{
			kojiZvuk.PustiZvuk(0);
			ToggleWidget();
		}
		else if(imeObjekta=="NotifikacijeDugme")
		{
			kojiZvuk.PustiZvuk(0);
			ToggleNotif();
		}
		else if(imeObjekta=="JezikDugme")
		{
			kojiZvuk.PustiZvuk(0);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("upaliOdabirJezika");
		}
		else if(imeObjekta=="LegalAndSupportDugme")
		{
			kojiZvuk.PustiZvuk(0);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliLeagalandSupport");
		}
		else if(imeObjekta=="HowToDugme")
		{
			kojiZvuk.PustiZvuk(0);
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliHowToPlay");
		}
		else if(imeObjekta=="MoreGamesDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(GameObject.Find("Komunikacija")!=null)
				GameObject.Find("Komunikacija").SendMessage("MoreGames");
		}
		else if(imeObjekta=="SignInDugme")
		{
			kojiZvuk.PustiZvuk(0);
			Debug.Log("SignInDugme");
			if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").SendMessage("LogujSe",false);	
		}
		else if(imeObjekta=="SignOutDugme")
		{
			kojiZvuk.PustiZvuk(0);
			Debug.Log("SignOutDugme");
			if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").SendMessage("IzlogujSe");	
			// The buttons change locally without waiting for a reply from GooglePlay. The load
			// buttons are hidden as well.
			SignInDugme.SetActive(true);
			SignOutDugme.SetActive(false);
			loadDugme.SetActive(false);
			loadDugmeIco.SetActive(false);
			prijavljen=false;
		}
		else if(imeObjekta=="SaveDugme")
		{
			// When signed in, this saves straight to the cloud. Otherwise it signs in, passing
			// true, where SignInDugme passes false.
			if(prijavljen)
			{
				kojiZvuk.PustiZvuk(0);
				if(GameObject.Find("GooglePlay")!=null)
					GameObject.Find("GooglePlay").SendMessage("_SaveToCloud");	
			}
			else 
			{
				kojiZvuk.PustiZvuk(0);
				if(GameObject.Find("GooglePlay")!=null)
					GameObject.Find("GooglePlay").SendMessage("LogujSe",true);	
			}
		}
		else if(imeObjekta=="LoadDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(GameObject.Find("GooglePlay")!=null)
				GameObject.Find("GooglePlay").SendMessage("_LoadFromCloud");	
		}
	}

	/// <summary>
	/// A press stores the name in pom. A release clears the Animator on that stored name, not on
	/// arg. Names with no object or no Animator are skipped.
	/// </summary>
	private void AnimacijaDugmeta(string arg,int on)
	{
		//zove se kad zelis da se prikaze klik na dugme
		if(on==0)
		{
			pom=arg;
			if((GameObject.Find(pom)!=null)&&GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}
		else
		{
			if((GameObject.Find(pom)!=null)&&GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}

	//out string je naziv pogodjenog koliajdera ako se klik nije desio na koliajder vraca se prazan string
	private string RaycastFunct2DCamera(Vector3 tach)
	{	
		// Construct a ray from the current touch coordinates
		RaycastHit hit;
		// The raycast reaches 30 units and returns the hit transform's name, or an empty string
		// when nothing is hit.
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast (ray, out hit,30)) 
		{
			//out = name of the object
			return hit.transform.name;
		}
		else
			return string.Empty;
	}
}
