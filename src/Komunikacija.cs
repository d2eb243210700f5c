/*
 * Connects the Unity game to its Android host activity. Outgoing requests go through PozoviEclipse
 * or through direct AndroidJavaObject calls on the current activity, and the host answers by
 * calling public one-string methods on this object by name. Start waits three seconds and, unless
 * the host has already begun the launch through PodesiJezik or UpaliIgru, starts it itself.
 * UpaliIgru runs the per-launch setup in PodesiNaPocetku and then opens either the tutorial scene
 * or the loader. Shared state lives in static flags that other scripts read and in PlayerPrefs
 * keys for sessions, coins, language and installed apps.
 */
using UnityEngine;
using System;
using System.Collections;


public class Komunikacija : MonoBehaviour
{
	#region
	/// <summary>
	/// Starts true and is set by ProverioNet when the host answers a ProveriInternet request;
	/// Reklame sends ad requests only while it is true.
	/// </summary>
	public static bool ImaNet= true;
	/// <summary>
	/// Cleared when an outgoing action starts; DozvoliNotifikacije sets it again after ten seconds,
	/// and so does any resume from pause.
	/// </summary>
	public static bool moguNotifikacije=true;
	/// <summary>
	/// Mirrors the NotificationOn pref, set in ProveraDozvole: a stored 1 or a missing key means
	/// true.
	/// </summary>
	public static bool notifDozvojene=true;
	
	/// <summary>
	/// Set only by ProverioVideoReklame; for buyers it is always set to false, because
	/// ProveriVideoReklame answers itself for them.
	/// </summary>
	public static bool imaVideoReklame=false;
	/// <summary>
	/// True from the host's ChartboostPrikazan callback until its ChartboostSklonjen callback.
	/// </summary>
	public static bool Chartboost=false;
	/// <summary>
	/// Active exactly while Chartboost is true; both are switched together in the two callbacks
	/// below.
	/// </summary>
	public GameObject onemoguciKlikChartboost;
	
	public GameObject loader;
	public GameObject xmlObjekat;
	/// <summary>
	/// Set in UpaliIgru: true only when the launch argument is "pali" and the session counter is
	/// not 1.
	/// </summary>
	public static bool imaVolume;
	public static int dobitakVideo=100;
	/// <summary>
	/// Derived from whether the kupljenaIgra pref key exists, not from its value; it blocks ad
	/// requests and is read in Start and after each purchase callback.
	/// </summary>
	public static bool kupljenaIgra;

	#endregion	

	/// <summary>
	/// Set by PodesiJezik or UpaliIgru; once it is true, the three-second fallback started in Start
	/// does nothing.
	/// </summary>
	private bool poceoUcitavanjeScene;
	private bool test;
	/// <summary>
	/// Holds the next session count while PodesiNaPocetku works it out.
	/// </summary>
	int pom;
	/// <summary>
	/// Handle of the asynchronous tutorial scene load started by UcitajTutorijalScenu.
	/// </summary>
	AsyncOperation async;

	/// <summary>
	/// Receives every mini-game score together with its fixed game index.
	/// </summary>
	public GPlaySkripta saljiSkor;

	/// <summary>
	/// Real-time seconds at the last pause and at the last resume, compared in OnApplicationPause.
	/// </summary>
	float vremeIzlaska,vremeVracanja;
	/// <summary>
	/// Set when a purchase starts, so the next resume skips the long-absence ad; it is cleared on
	/// every resume.
	/// </summary>
	bool pozvanInApp;


	/// <summary>
	/// The host calls this when the overlay ad appears; the argument is ignored.
	/// </summary>
	public void ChartboostPrikazan(string pom)
	{
		Chartboost=true;
		onemoguciKlikChartboost.SetActive(true);
	}

	public void ChartboostSklonjen(string pom)
	{
		Chartboost=false;
		onemoguciKlikChartboost.SetActive(false);
	}

	public void SkloniChartboost()
	{
		Debug.Log("Skloni ChartBoost iz Unitija");
		// Only asks the host to close the overlay; the flag and the blocker are cleared when the
		// host answers with ChartboostSklonjen.
		PozoviEclipse("SkloniChartboost","ss");
	}

	public void SkloniBee7()
	{}

	void Awake()
	{	// Da bi odma ucitao u unitiju pa mu registrovao komunikaciju iz amrovskog sloja
		DontDestroyOnLoad(transform.gameObject);
	}
	
	void Start ()
	{	//Koristi se za preko losa komunikacija izmedju unitija i eclipse-a

		if(test)
		{
			ImaNet=true;
			PlayerPrefs.DeleteAll();	
		}

		// Only the key's presence counts, so a purchase stored under any string marks the game as
		// bought.
		if(PlayerPrefs.HasKey("kupljenaIgra"))
		{kupljenaIgra=true;}
		else
		{kupljenaIgra=false;}

		// Gives the host three seconds to start the launch itself; otherwise
		// UcitajGlavnuScenuIzUnity does it, with English as the default language.
		Invoke("UcitajGlavnuScenuIzUnity",3f);
	}


	void UcitajGlavnuScenuIzUnity()
	{
		if(!poceoUcitavanjeScene)
		{
			Debug.Log("***************** Ucitavam scenu iz Unity*************** ");
			// A stored language is kept; English is written only when none exists yet.
			if(!PlayerPrefs.HasKey("jezik"))
			{PlayerPrefs.SetString("jezik","Engleski");}
			xmlObjekat.SetActive(true);
			// On this path the argument is not "pali", so imaVolume stays false.
			UpaliIgru("sadsa");
		}
	}

	public void PodesiJezik(string jezik)
	{
		// Marking the launch as started stops the Start fallback, but this method only sets the
		// language and enables xmlObjekat; the scene change waits for UpaliIgru.
		poceoUcitavanjeScene=true;
		Debug.Log("***************** PODESSAVAM JEZIK IZ ECLIPSA*************** "+jezik );
		// The host's language is used only when none is stored, so a language chosen earlier wins.
		if(!PlayerPrefs.HasKey("jezik"))
		{
			PlayerPrefs.SetString("jezik",jezik);
		}
		xmlObjekat.SetActive(true);
	}

	public void UpaliIgru(string pom)
	{
		poceoUcitavanjeScene=true;
		moguNotifikacije=true;

		// Must run before imaVolume is chosen, because it increments the Sesija counter read
		// below: on a fresh install the counter goes from 0 to 1, so the first launch gets
		// imaVolume false even with "pali".
		PodesiNaPocetku();		
		imaVolume=false;
		if(pom=="pali")
		{
			if(PlayerPrefs.GetInt("Sesija")!=1)
			{imaVolume=true;}
			else
			{imaVolume=false;}
		}
		else
		{
			imaVolume=false;						
		}
	
		// The tutorial key is written before the scene loads, so the tutorial opens only once even
		// if that load is interrupted; later launches go straight to the loader.
		if(!PlayerPrefs.HasKey("tutorijalSlonce"))
		{	Debug.Log("***************** PALIM TUTORIJAL IZ ECLIPSA***************");
			PlayerPrefs.SetString("tutorijalSlonce","sss");
			StartCoroutine("UcitajTutorijalScenu");
		}
		else
		{Debug.Log("***************** PALIM LOADER IZ ECLIPSA***************");
			loader.SetActive(true);
		}
	}

	void PodesiNaPocetku()
	{Debug.Log("***************** PODESSAVAM NA POCETKU ***************");
		// brojac Sesija
		int brojSesije=PlayerPrefs.GetInt("Sesija",0);
		pom=brojSesije;
					// The counter stops at 4: stored 0 becomes 1, 3 becomes 4, and 4 stays 4, so
					// it only tells the first few sessions apart.
					if(brojSesije!=4)
					{
						pom=brojSesije+1;
					}
		PlayerPrefs.SetInt("Sesija",pom);

		// Prave se novi kljucevi
		if(!PlayerPrefs.HasKey("PrviPut"))
		{
			// First-run defaults: 1000 coins, notifications on, and the current time stored as a
			// binary DateTime string.
			PlayerPrefs.SetString("PrviPut","sad");
			PlayerPrefs.SetInt("brojKoina",1000);
	
			//IMA NOTIFIKACIJE
			PlayerPrefs.SetInt("NotificationOn",1);
			PlayerPrefs.SetString("OstavljenDaSpava","ne");
			PlayerPrefs.SetString("StaroVremeIzlaz",System.DateTime.Now.ToBinary().ToString());

		}
	
		// The network answer comes back later through ProverioNet, so ImaNet may still hold its
		// earlier value during the calls that follow.
		ProveraInterneta();

		ProveraDozvole();

		DodajNovciceAkojeIgraPukla();

		PozoviEclipse("ProveriInstaliraneAplikacije","sss");

	}



	IEnumerator UcitajTutorijalScenu()
	{	
		// Waits one second, then loads level index 10 asynchronously.
		yield return new WaitForSeconds(1f);
		async = Application.LoadLevelAsync(10);//tutorijal je 10
		yield return async;
		Debug.Log("Loading complete");
	}
	#region
	/// <summary>
	/// Each Poceo key marks a reward action that was started but not credited before the app
	/// closed. The else-if chain credits at most one per launch: with both PoceoObicanLike and
	/// PoceoYoutube present, this launch adds 200 and removes the first key, and the next launch
	/// adds 150 for the second.
	/// </summary>
	void DodajNovciceAkojeIgraPukla()
	{
		if(PlayerPrefs.HasKey("PoceoCompanyLike"))
		{	int br=PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina",br+200);
			PlayerPrefs.DeleteKey("PoceoCompanyLike");
			Debug.Log("Dodajem Novcice ako je igra PUKLA za CompanuLike ");
			
		}else
		if(PlayerPrefs.HasKey("PoceoObicanLike"))
		{	int br=PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina",br+200);
			PlayerPrefs.DeleteKey("PoceoObicanLike");
			Debug.Log("Dodajem Novcice ako je igra PUKLA za Like ");
			
		}else
		if(PlayerPrefs.HasKey("PoceoObicanShare"))
		{	int br=PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina",br+200);
			PlayerPrefs.DeleteKey("PoceoObicanShare");
			Debug.Log("Dodajem Novcice ako je igra PUKLA za DefaultShare ");
			
		}		
		else
		if(PlayerPrefs.HasKey("PoceoVKLike"))
		{	int br=PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina",br+150);
			PlayerPrefs.DeleteKey("PoceoVKLike");
			Debug.Log("Dodajem Novcice ako je igra PUKLA za VK ");
			
		}else
		if(PlayerPrefs.HasKey("PoceoYoutube"))
		{	int br=PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina",br+150);
			PlayerPrefs.DeleteKey("PoceoYoutube");
			Debug.Log("Dodajem Novcice ako je igra PUKLA za YouTube ");
			
		}
		else
		if(PlayerPrefs.HasKey("PoceoTweetShare"))
		{	int br=PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina",br+200);
			PlayerPrefs.DeleteKey("PoceoTweetShare");
			Debug.Log("Dodajem Novcice ako je igra PUKLA za PoceoTweetShare ");
			
		}else
		if(PlayerPrefs.HasKey("PoceoFollowTwetter"))
		{	int br=PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina",br+150);
			PlayerPrefs.DeleteKey("PoceoFollowTwetter");
			Debug.Log("Dodajem Novcice ako je igra PUKLA za PoceoFollowTwetter ");
			
		}
	}
	#endregion
	void ProveraDozvole()
	{
		// IMA NOTIFIKACIJE
		if(PlayerPrefs.GetInt("NotificationOn",1)==1)
		{
			notifDozvojene=true;
		}
		else
		{
			notifDozvojene=false;
		}

		// A missing MuzikaOn key counts as on, so volume starts at 1.
		if(PlayerPrefs.GetInt("MuzikaOn",1)==1)
		{AudioListener.volume=1;}else{AudioListener.volume=0;}

		// The default of 2 means a missing WidgetOn key hides the head; only a stored 1 shows it.
		if(PlayerPrefs.GetInt("WidgetOn",2)==1)
		PodesiChatHead("UpaliHead");	
		else
		PodesiChatHead("UgasiHead");
	}
	// NULTA FUNKCIJA KOJA SE SALJE U ECLIPSEU
	public void ProveraInterneta()
	{
		PozoviEclipse("ProveriInternet","ssss");
	}
	//PRVA FUNKCIJA KOJA SE VRACA IZ ECLIPSA
	public void ProverioNet(string arg)
	{
		// Only the exact reply "ima" counts as connected; any other string clears ImaNet.
		if(arg=="ima")
		{
			ImaNet=true;Debug.Log(" IMA INTERNET ");
		}
		else
		{
			ImaNet=false;Debug.Log(" NEMA INTERNET ");
		}
	}

	// POSLE Proverio Net reklame krecu
	public void Reklame(string arg)
	{	if(!kupljenaIgra)
		{

		// Buyers and offline players send no request; otherwise notifications pause for ten
		// seconds and arg goes to the host unchanged.
		Debug.Log("Reklame iz Unitija sa arg: "+arg);
		if(ImaNet)
		{	
			moguNotifikacije=false;
			StartCoroutine("DozvoliNotifikacije");
			PozoviEclipse("Reklame",arg);

		}
		}
	}

	/// <summary>
	/// Skipped entirely for buyers.
	/// </summary>
	public void UcitajReklameMiniIgriceizUnity(string arg)
	{if(!kupljenaIgra)
		{PozoviEclipse("UcitajReklameMiniIgrice",arg);}
	}


	#region
	//Score za MiniGamove
	public void ScoreZaSmash(int arg)
	{
		// Each ScoreZa method differs only in the fixed game index, from 0 to 8, sent with the raw
		// score to PublishScore; a new mini-game needs its own index.
		Debug.Log("SkorZaSmash"+arg);
		// Smash je za 0
		int typeOfGame=0;
		saljiSkor.PublishScore(typeOfGame,arg);
	}
	
	public void ScoreZaBubble(int arg)
	{
		Debug.Log("ScoreZaBubble"+arg);
		// Bubble je za 1
		int typeOfGame=1;
		saljiSkor.PublishScore(typeOfGame,arg);
	}
	
	public void ScoreZaFlappy(int arg)
	{Debug.Log("ScoreZaFlappy"+arg);
		// Flappy Bee je za 2
		int typeOfGame=2;
		saljiSkor.PublishScore(typeOfGame,arg);
	}
	
	public void ScoreZaFoodDrop(int arg)
	{
		Debug.Log("ScoreZaFoodDrop"+arg);
		// FoodDrop je za 3
		int typeOfGame=3;
		saljiSkor.PublishScore(typeOfGame,arg);
	}
	
	public void ScoreZaJump(int arg)
	{
		Debug.Log("ScoreZaJump"+arg);
		// Jump je za 4
		int typeOfGame=4;
		saljiSkor.PublishScore(typeOfGame,arg);
	}
		
	public void ScoreZaSpikes(int arg)
	{
		Debug.Log("ScoreZaSpikes"+arg);
		// Spikes je za 5
		int typeOfGame=5;
		saljiSkor.PublishScore(typeOfGame,arg);
	}
	
	public void ScoreZaWatchOut(int arg)
	{
		Debug.Log("ScoreZaWatchOut"+arg);
		// WatchOut je za 6
		int typeOfGame=6;
		saljiSkor.PublishScore(typeOfGame,arg);
	}
	
	public void ScoreZaWolfAndEggs(int arg)
	{
		Debug.Log("ScoreZaWolfAndEggs"+arg);
		// WolfAndEggs je za 7
		int typeOfGame=7;
		saljiSkor.PublishScore(typeOfGame,arg);
	}
	
	public void ScoreZaMasterMind(int arg)
	{
		Debug.Log("ScoreZaMasterMind"+arg);
		// MasterMind je za 8
		int typeOfGame=8;
		saljiSkor.PublishScore(typeOfGame,arg);
	}
	#endregion

	/// <summary>
	/// Buyers make no host call: the argument is not "ima", so ProverioVideoReklame sets
	/// imaVideoReklame to false at once.
	/// </summary>
	public void ProveriVideoReklame()
	{if(!kupljenaIgra)
		{PozoviEclipse("ProveraVideoReklama","aaa");}
		else
		ProverioVideoReklame("sadsa");

	}

	public void ProverioVideoReklame(string arg)
	{
		if(arg=="ima")
		{imaVideoReklame=true;}
		else
		{imaVideoReklame=false;}
	}



	/// <summary>
	/// This path checks neither kupljenaIgra nor imaVideoReklame, so callers decide whether a video
	/// is offered.
	/// </summary>
	public void PustiVideoReklame()
	{	
		Debug.Log("Pustam Video Reklame");
		moguNotifikacije=false;
		StartCoroutine("DozvoliNotifikacije");
		PozoviEclipse("PustiVideoReklame","aaa");
	}

	public void UgasiZvukZaVideoReklame(string arg)
	{
		// Volume changes only when music is enabled in settings, so players who muted the game
		// stay muted after the video.
		if(SettingsEkran.muzika)
		AudioListener.volume=0;
	}

	public void UpaliZvukZaVideoReklame(string arg)
	{

		if(SettingsEkran.muzika)
		AudioListener.volume=1;
	}

	public void OdgledaoVideoReklame(string arg)
	{
		// The reward dialog opens only if the screen-flow object is in the current scene;
		// otherwise the callback has no effect.
		if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
		{GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliRewardDijalog","video");}
	}

	public void NotifikacijaPosleDesetDanaReward()
	{
		if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
		{GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliRewardDijalog","notif");}
	}

	public void PodesiShopInstalirane()
	{PozoviEclipse("ProveriInstaliraneAplikacije","sss");}

	/// <summary>
	/// The host reports an app as missing, and its Ima key is removed. A name not listed changes no
	/// key but still refreshes the shop buttons.
	/// </summary>
	public void PodesavamAkoNemaInstalirane(string arg)
	{
		if(arg=="Facebook")
		{PlayerPrefs.DeleteKey("ImaFacebook");}
		else
		if(arg=="Twitter")
		{PlayerPrefs.DeleteKey("ImaTwitter");}
		else
		if(arg=="vkontakte")
		{PlayerPrefs.DeleteKey("ImaVK");}
		else
		if(arg=="youtube")
		{PlayerPrefs.DeleteKey("ImaYoutube");}
		else
		if(arg=="instagram")
		{PlayerPrefs.DeleteKey("ImaInstagram");}

		if(GameObject.Find("12ShopZaCoinsEkran")!=null)
		GameObject.Find("12ShopZaCoinsEkran").SendMessage("PodesiDugmicePosleProvere");
	}

	/// <summary>
	/// The stored value does not matter; only whether each Ima key exists is read.
	/// </summary>
	public void PodesavamAkoImaInstalirane(string arg)
	{
		if(arg=="Facebook")
		{PlayerPrefs.SetString("ImaFacebook","sadsad");}
		else
		if(arg=="Twitter")
		{PlayerPrefs.SetString("ImaTwitter","sadsad");}
		else
		if(arg=="vkontakte")
		{PlayerPrefs.SetString("ImaVK","sadsad");}
		else
		if(arg=="youtube")
		{PlayerPrefs.SetString("ImaYoutube","sadsad");}
		else
		if(arg=="instagram")
		{PlayerPrefs.SetString("ImaInstagram","sadsad");}

		if(GameObject.Find("12ShopZaCoinsEkran")!=null)
		GameObject.Find("12ShopZaCoinsEkran").SendMessage("PodesiDugmicePosleProvere");
	}





	public void RazneFunkcije(string arg)
	{	
		moguNotifikacije=false;
		StartCoroutine("DozvoliNotifikacije");
		// Unlike PozoviEclipse, this passes the stored language as a second argument, defaulting
		// to Engleski; the next three methods do the same with fixed action names.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{ 
			jo.Call("RazneFunkcije",arg,PlayerPrefs.GetString("jezik","Engleski")); 
		}
	}

	public void PosaljiMail()
	{	
		moguNotifikacije=false;
		StartCoroutine("DozvoliNotifikacije");
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{ 
					jo.Call("RazneFunkcije","MailUS",PlayerPrefs.GetString("jezik","Engleski")); 
				}
	}

	public void MoreGames()
	{	moguNotifikacije=false;
		StartCoroutine("DozvoliNotifikacije");
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{ 
					jo.Call("RazneFunkcije","MoreGames",PlayerPrefs.GetString("jezik","Engleski")); 
				}
	}

	public void RateUS()
	{	moguNotifikacije=false;
		StartCoroutine("DozvoliNotifikacije");
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{ 
					jo.Call("RazneFunkcije","RateUS",PlayerPrefs.GetString("jezik","Engleski")); 
				}
	}


	// U ECLIPSU ENKOD NA OSNOVU KODA I SALJE NAZAD
	public void OtvoriFAQ()
	{

		// Maps the stored language name to a locale code for the host; any name not listed, or a
		// missing pref, falls back to en_US.
		string arg=string.Empty;
		string jezik=PlayerPrefs.GetString("jezik","Engleski");
		switch(jezik)
		{
		case "Engleski":arg="en_US";break;
		case "Francuski":arg="fr_FR";break;
		case "Spanski":arg="es_ES";break;
		case "Ruski":arg="ru_RU";break;
		case "Portugalski":arg="pt_PT";break;
		case "Nemacki":arg="de_DE";break;
		case "Arapski":arg="ar_SA";break;
		case "Holandski":arg="nl_NL";break;
		case "Turski":arg="tr_TR";break;
		case "Danski":arg="da_DK";break;
		case "Italijanski":arg="it_IT";break;
		case "Vijetnamski":arg="vi_VN";break;
		case "Malezijski":arg="ms_MY";break;
		case "Indonezanski":arg="id_ID";break;
		case "Tajlandski":arg="th_TH";break;
		case "Poljski":arg="pl_PL";break;
		case "Srpski":arg="sr_RS";break;
		case "Hrvatski":arg="hr_HR";break;
		case "Kineski":arg="zh_CN";break;
		case "Norveski":arg="no_NO";break;
		default:arg="en_US";break;
		}

		PozoviEclipse("OtvoriFAQ",arg);


	}

	// Pozivamo eclipse
	public void PodesiChatHead(string arg)
	{	Debug.Log("Podesavanje ChatHead "+arg);
		PozoviEclipse("PodesiChatHead",arg);
	}

	public void OsveziGaleriju(string arg)
	{
		PozoviEclipse("OsveziGaleriju",arg);
	}

	public void ProveriDownload()
	{
		PozoviEclipse("ProveriDownload","sadsadsa");
	}

	#region
	public void Invajtovao(string pom)
	{
		//Ovaj deo za dobijanje 300(svakih giff tj.slanje novcica) je za brojac 5
		int brojInvajtova=PlayerPrefs.GetInt("brojacInvajtova");
		brojInvajtova++;
		PlayerPrefs.SetInt("brojacInvajtova",brojInvajtova);//pamcenje broja giffova, olja shopka konacan prikaz
		if(brojInvajtova==5)
		{
			PlayerPrefs.SetString("Invite","ss");
		}
		if(GameObject.Find("12ShopZaCoinsEkran")!=null)
		GameObject.Find("12ShopZaCoinsEkran").SendMessage("PodesiBrojInvajtova",brojInvajtova);

		CoinsKontroler.brojKoina+=300;

	}
	#endregion
	public void InstagramShareSlike(string arg)
	{
		Debug.Log("IZ Unity Share Slike Instagram "+arg);
		moguNotifikacije=false;
		StartCoroutine("DozvoliNotifikacije");
		PozoviEclipse("ShareSlikeIN",arg);
	}

	public void TwitterShareSlike(string arg)
	{
		Debug.Log("IZ Unity Share Slike Twitter "+arg);
		moguNotifikacije=false;
		StartCoroutine("DozvoliNotifikacije");
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{ 
				// Unlike the other share methods, this calls ShareSlikeTW directly with the stored
				// language as a second argument.
				jo.Call("ShareSlikeTW",arg,PlayerPrefs.GetString("jezik","Engleski"));
			}
	}

	public void FaceShareSlike(string arg)
	{
		Debug.Log("IZ Unity Share Slike FB "+arg);
		moguNotifikacije=false;
		StartCoroutine("DozvoliNotifikacije");
		PozoviEclipse("ShareSlikeFB",arg);
	}

	public void DefaultShareSlike(string arg)
	{
		Debug.Log("IZ Unity Share Slike Default "+arg);
		moguNotifikacije=false;
		StartCoroutine("DozvoliNotifikacije");
		PozoviEclipse("ShareSlikeDefault",arg);
	}

	#region InApp
	public void CenaDoubleText(string cena)
	{
		// The host sends price strings, stored as given under per-product keys.
		PlayerPrefs.SetString("cenaDouble",cena);			
	}

	public void Cena1Text(string cena)
	{
		PlayerPrefs.SetString("cenaInApp1",cena);
	}

	public void Cena2Text(string cena)
	{
		PlayerPrefs.SetString("cenaInApp2",cena);
	}

	public void Cena3Text(string cena)
	{
		PlayerPrefs.SetString("cenaInApp3",cena);
	}

	public void Cena4Text(string cena)
	{
		PlayerPrefs.SetString("cenaInApp4",cena);
	}

	public void Cena5Text(string cena)
	{
		PlayerPrefs.SetString("cenaInApp5",cena);
	}

	public void InAppKupovina(string arg)
	{
		// Suppresses the long-absence ad on the resume that follows the purchase flow.
		pozvanInApp=true;
		Debug.Log("Pocinje Kupovina Unity "+arg);
		PozoviEclipse("PozoviKupovinu",arg);
	}

	#endregion

	public void KupioInApp(string arg)
	{


		// Product ids map to coin amounts of 5000, 15000, 40000, 120000 and 350000, added through
		// PovecajBrojKoina on the CoinsKontroler object when it is in the scene.
		if(arg=="pile_of_coins_elly")
		{
			if(GameObject.Find("CoinsKontroler")!=null)
			{
				GameObject.Find("CoinsKontroler").SendMessage("PovecajBrojKoina",5000);
			}
		}
		else
		if(arg=="bag_of_coins_elly")
		{
			if(GameObject.Find("CoinsKontroler")!=null)
			{
				GameObject.Find("CoinsKontroler").SendMessage("PovecajBrojKoina",15000);
			}
		}
		else
		if(arg=="pot_of_coins_elly")
		{	
			if(GameObject.Find("CoinsKontroler")!=null)
			{
				GameObject.Find("CoinsKontroler").SendMessage("PovecajBrojKoina",40000);
			}
		}
		else
		if(arg=="chest_of_coins_elly")
		{
			if(GameObject.Find("CoinsKontroler")!=null)
			{
				GameObject.Find("CoinsKontroler").SendMessage("PovecajBrojKoina",120000);
			}
		}
		else
		if(arg=="vault_of_coins_elly")
		{
			if(GameObject.Find("CoinsKontroler")!=null)
			{
				GameObject.Find("CoinsKontroler").SendMessage("PovecajBrojKoina",350000);
			}
		}
		else
		if(arg=="double_coins_elly")
		{
			// Writes the key that marks the game as bought, which stops ad requests now and,
			// through Start, on later launches.
			PlayerPrefs.SetString("kupljenaIgra","sad");
			//da odmah posle kupovine pije dugmiceod 2000 koijiko je bilo visilo na pocetku
			if(GameObject.Find("12ShopZaCoinsEkran")!=null)
				GameObject.Find("12ShopZaCoinsEkran").SendMessage("OsveziShop");
		}
		
		// Recomputed after every purchase callback, coin packs included, so the flag always
		// matches the stored key.
		if(PlayerPrefs.HasKey("kupljenaIgra"))
		{kupljenaIgra=true;}
		else
		{kupljenaIgra=false;}

		
		//Cas
		if(GameObject.Find("ZvuciSve")!=null)
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",47);
	}


	public void OnemoguciResume()
	{moguNotifikacije=false;
		StartCoroutine("DozvoliNotifikacije");
		PozoviEclipse("OnemoguciResume","sss");	
	}

	

	void PozoviEclipse(string imeFunkcije ,string parametar)
	{
		// Each call builds fresh wrappers for the UnityPlayer class and its current activity, and
		// the using blocks dispose them. The named Java method receives exactly one string, so
		// callers with nothing to send still pass one.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{ 
					jo.Call(imeFunkcije,parametar); 
				}
	}
	// Blocks still running; only the last one to end allows notifications again.
	int brojBlokadaNotifikacija;
	IEnumerator DozvoliNotifikacije()
	{
		// Example: two actions three seconds apart raise the count to 2. The first ends at 10 s
		// and leaves 1; the second ends at 13 s, reaches 0, and notifications are allowed again.
		brojBlokadaNotifikacija++;
		yield return new WaitForSeconds(10f);
		brojBlokadaNotifikacija--;
		if(brojBlokadaNotifikacija==0)
			moguNotifikacije=true;
	}
	//************************************************Flurry i FaceBook*****************************************
	public void LogujFlurryDogadjaj(string dog)
	{
		Debug.Log("flurry: "+dog);
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{ 
					jo.Call("LogujFlurryDogadjaj",dog); 
				}
	}
	
	public void LogujFBDogadjaj(string dog)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{ 
					jo.Call("LogujFBDogadjaj",dog); 
				}
	}
	

	public void LogujFBDogadjajSaParametrom(string dog,double parametar)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{ 
			jo.Call("LogujFBDogadjajSaParametrom",dog,parametar); 
		}
	}
	//************************************************Kraj Flurry i FaceBook*****************************************

	#region
	public void onRewardBee7(string arg)
	{
	}

	public void OsveziNovciceBee7(string arg)
	{
	}
	public void ImaPonudaBee7(string arg)
	{
	}
	public void NemaPonudaBee7(string arg)
	{
	}
	#endregion
	public void ProveriUpdate()
	{PozoviEclipse("ProveriUpdate","ssss");}


	public void ImaUpdate(string arg)
	{
		if(GameObject.Find("SofrwareCheck")!=null)
			GameObject.Find("SofrwareCheck").SendMessage("ImaUpdate");
	}

	public void Toastuj(string arg)
	{
		// The argument is ignored; the host is always asked for the same toast.
		PozoviEclipse("ToastujPorukuNemaNet","sss");
	}

	void OnApplicationPause(bool arg)
	{
		if(arg)
		{
			// Pausing only records the time; all the work happens on resume.
			vremeIzlaska=Time.realtimeSinceStartup;
		}
		if(!arg)
		{
			// On resume a new network check starts, and notifications are allowed again at once,
			// even if a DozvoliNotifikacije wait is still counting.
			ProveraInterneta();
			moguNotifikacije=true;
			vremeVracanja=Time.realtimeSinceStartup;
			float pom=(vremeVracanja-vremeIzlaska);

			// Example: paused at 100 s and resumed at 800 s gives 700, which is over 600, so an ad
			// is requested unless a purchase started before the pause; a 300-second absence shows
			// none.
			if(pom>600 && !pozvanInApp)
			{
				Debug.Log("********* Reklame posle 10 min ************");
				Reklame("LevelUp");
			}
			pozvanInApp=false;
			//vracam zvuk od Video Reklama
			UpaliZvukZaVideoReklame("asdas");
		}

	}

}
