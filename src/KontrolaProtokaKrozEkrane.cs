/*
 * Routes the main scene between screens. Rooms are indices passed to both KontrolaEkrana3D and
 * KontrolaEkranaHUD, full-screen panels are indices into KontrolaFullScreenEkrana, and dialogs are
 * indices into KontrolaDijaloga. Room methods move the current index into prethodnaSoba and store
 * the new one in kojaSoba; both are static, so they persist across scene loads. Full-screen
 * methods first call UgasiSobe to hide every room. Start chooses the first screen from saved
 * PlayerPrefs and static flags.
 */
using UnityEngine;
using System.Collections;

public class KontrolaProtokaKrozEkrane : MonoBehaviour {

	public KontrolaEkrana3D kontrola3D;
	public KontrolaEkranaHUD kontrolaHUD;
	public KontrolaDijaloga kontrolaDijaloga;
	public KontrolaFullScreenEkrana kontrolaFullScreen;
	public KontrolaAnimacijaAvatara kontrolaAnimacija;
	public ZvuciSve kojiZuvk;

	public GameObject zajednickoZaSobe;
	public GameObject AnimacijeDnevnaSoba;
	
	/// <summary>
	/// Values of kojaSoba set here: 0 to 3 are the ordinary rooms, 4 to 7 the decor rooms, and 8, 9
	/// and 10 come from UpaliDressUpSobu, UpaliSlushanjeMuzikeSobu and UpaliSviranjeKlaviraSobu.
	/// UpaliPrethodnuSobu reads it to restore the last room.
	/// </summary>
	public static int kojaSoba = 0;
	public static int prethodnaSoba;
	
	/// <summary>
	/// Start reads this flag and clears it, so the mini-games screen opens only on the first Start
	/// after it is set.
	/// </summary>
	public static bool izIgrica = false;
	
	public static int kojiLevel;
	public static int cena;
	public static int kojipatern;
	
	public GameObject[] DecorEkrani;
	public GameObject pacovDugme;
	public GameObject saksofonDugme;
	public GameObject MiniGamesDugme;
	
	public static bool upaliPrethodniFrizider = false;
	public static bool upaljenaPKMSoba;
	public static bool uKuhinji;
	public static bool AnimacijaNaPauzu;
	
	public GameObject splash;
	public static string stajeselektovano = string.Empty;
	public static string stajeselektovano1 = string.Empty;
	
	/// <summary>
	/// Full-screen index of the last fridge panel opened by UpaliFrizider. It starts at 0, which
	/// UpaliPrethodniFrizider ignores.
	/// </summary>
	int frizider;

	// REWARD DIJALOG
	public TextMesh rewardText;
	public TextMesh rewardTextGames;

	void Awake () {
	}

	/// <summary>
	/// WaitForSeconds counts scaled time. Start runs this only in the branch that leaves
	/// Time.timeScale at 1, so the splash hides after one second.
	/// </summary>
	IEnumerator UgasiSplash()
	{
		yield return new WaitForSeconds(1.0f);
		splash.SetActive(false);
	}
		
	void Start () {


		GPlaySkripta.mozeDisable = true;

		upaliPrethodniFrizider = false;
		
		Komunikacija.moguNotifikacije = true;
		Screen.orientation = ScreenOrientation.Portrait;
		
		// Time.timeScale is global and survives scene loads, so it is reset to 1 before any branch
		// below sets it to 0 again.
		Time.timeScale = 1.0f;
		
		System.DateTime now = System.DateTime.Now; //trenutno vreme
		
		// The last exit time is read as a long and decoded with FromBinary. Elapsed time is
		// truncated to whole days, so 9.9 days counts as 9 and gives no reward.
		long staroVremeBinarno = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
		
		System.DateTime staroVreme =   System.DateTime.FromBinary(staroVremeBinarno);//poslednje vreme


		System.TimeSpan razlika = now.Subtract(staroVreme); 
		int danaIzmedju = (int) razlika.TotalDays;
		
		
		Debug.Log ("_______________________Sesija je _______________________" + PlayerPrefs.GetInt("Sesija") );
		Debug.Log ("_______________________Da li treba volume ekran_______________________ " + Komunikacija.imaVolume );
		Debug.Log ("_______________________Razlika u danima je_______________________ " + danaIzmedju);
		Debug.Log ("_______________________Vracam se iz mini igrica_______________________ " + izIgrica);
		
		// Exactly one start screen is chosen. A return from the mini-games comes first. Next is
		// 'da' under OstavljenDaSpava, which opens UpaliSobuSpavacu behind the splash. Otherwise
		// the room from UpaliSobuDnevnu opens.
		if( izIgrica == true)
		{
			Resources.UnloadUnusedAssets();
			izIgrica = false;
			
			UpaliMiniGames();
			splash.SetActive(false);
			
		}
		else if(PlayerPrefs.GetString("OstavljenDaSpava") == "da")
		{
			splash.SetActive(true);
			StartCoroutine("UgasiSplash");
			UpaliSobuSpavacu();
			
		}
		else
		{
			splash.SetActive(false);
			UpaliSobuDnevnu();
			
			
			/************* AKO JE 10 DANA OD POSLEDNJEG PUTA ***********/
			if(danaIzmedju >= 10)
			{
				
				UpaliRewardDijalog("notif");
				Time.timeScale = 0f;
			}
			
			
			/************ AKO JE SESIJA 4 ************/
			else if(PlayerPrefs.GetInt("Sesija") == 4)
			{
				UpaliRate1Dijalog();
				// Sesija moves on to 5, so the rate dialog appears only when the value is exactly
				// 4.
				PlayerPrefs.SetInt("Sesija", 5);
				Time.timeScale = 0f;
			}
			
			/************* AKO DA IMA VOLUME **************/
			else if(Komunikacija.imaVolume == true && !PlayerPrefs.HasKey("PrikazaoVolumeDijalog"))
			{
				
				
				// The key is written before the dialog is shown. Its mere presence, whatever its
				// value, stops the dialog from appearing again.
				PlayerPrefs.SetString("PrikazaoVolumeDijalog", "ssss");
				
				UpaliVolumeDijalog();
				
				Time.timeScale = 0f;
			}
		}
		
		// Cleared on every start, so the flag must be set again before the next Start can show the
		// volume dialog.
		Komunikacija.imaVolume = false;

		for(int  i= 0; i < DecorEkrani.Length; i++){
			
			DecorEkrani[i].SetActive(true);
		}
		
		if(GameObject.Find ("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame");	
		}
	}
	
	
	
	//////////////////// sobe /////////////////////

	
	public void UpaliSobuDnevnu()
	{			
		// The four ordinary rooms, 0 to 3, close any full-screen panel and show zajednickoZaSobe.
		// Only this room shows AnimacijeDnevnaSoba and the three buttons; the other three ordinary
		// rooms hide them.
		AnimacijaNaPauzu = true;
		
		kontrolaAnimacija.ResetujeBrojZaIdle();
		
		upaliPrethodniFrizider = false;
		
		kontrolaFullScreen.UgasiSveEkrane();
		zajednickoZaSobe.SetActive(true);
		AnimacijeDnevnaSoba.SetActive(true);
		
		// prethodnaSoba must be taken before kojaSoba is overwritten, or both would hold the new
		// room.
		prethodnaSoba = kojaSoba;
		kojaSoba = 0;
		kontrola3D.PromeniSobu(kojaSoba);
		kontrolaHUD.PromeniSobu(kojaSoba);
		pacovDugme.SetActive(true);
		saksofonDugme.SetActive(true);
		MiniGamesDugme.SetActive(true);
	}
	
	public void UpaliSobuKuhinju()
	{			
		AnimacijaNaPauzu = true;
		
		kontrolaAnimacija.ResetujeBrojZaIdle();
		
		upaliPrethodniFrizider = false;
		uKuhinji = true;
		
		kontrolaFullScreen.UgasiSveEkrane();
		zajednickoZaSobe.SetActive(true);
		AnimacijeDnevnaSoba.SetActive(false);
		
		prethodnaSoba = kojaSoba;
		kojaSoba = 1;
		kontrola3D.PromeniSobu(kojaSoba);
		kontrolaHUD.PromeniSobu(kojaSoba);
		
		
		pacovDugme.SetActive(false);
		saksofonDugme.SetActive(false);
		MiniGamesDugme.SetActive(false);
	}
	
	public void UpaliSobuKupatilo()
	{			
		AnimacijaNaPauzu = true;
		upaliPrethodniFrizider = false;
		
		kontrolaFullScreen.UgasiSveEkrane();
		zajednickoZaSobe.SetActive(true);
		AnimacijeDnevnaSoba.SetActive(false);
		
		prethodnaSoba = kojaSoba;
		kojaSoba = 2;
		kontrola3D.PromeniSobu(kojaSoba);
		kontrolaHUD.PromeniSobu(kojaSoba);
		
		
		
		pacovDugme.SetActive(false);
		saksofonDugme.SetActive(false);
		MiniGamesDugme.SetActive(false);
	}
	
	public void UpaliSobuSpavacu()
	{
		AnimacijaNaPauzu = true;
		upaliPrethodniFrizider = false;
		
		kontrolaFullScreen.UgasiSveEkrane();
		zajednickoZaSobe.SetActive(true);
		AnimacijeDnevnaSoba.SetActive(false);
		
		prethodnaSoba = kojaSoba;
		kojaSoba = 3;
		
		kontrola3D.PromeniSobu(kojaSoba);
		kontrolaHUD.PromeniSobu(kojaSoba);
		
		
		pacovDugme.SetActive(false);
		saksofonDugme.SetActive(false);
		MiniGamesDugme.SetActive(false);
		
	}
	
	
	////////////////////// Decore sobe /////////////////////////
	
	IEnumerator ZaustaviZvukeiAnimacije(){

		// Runs 0.05 seconds of scaled time after a decor or dress-up room opens, then stops the
		// waiting animation and the sound. Because the wait uses scaled time, it does not finish
		// while Time.timeScale is 0.
		yield return new WaitForSeconds(0.05f);
		
		kontrolaAnimacija.ZaustaviCekanje(1);
		kojiZuvk.ZaustaviZvuk();		
		
	}
	
	/// <summary>
	/// Decor rooms 4 to 7 hide zajednickoZaSobe, and KontrolaEkrana3D hides the model for them.
	/// Only this decor room keeps AnimacijeDnevnaSoba on. Unlike the ordinary rooms, they leave
	/// full-screen panels as they are.
	/// </summary>
	public void UpaliDecorSobuDnevnu()
	{			
		AnimacijaNaPauzu = false;
		
		StartCoroutine("ZaustaviZvukeiAnimacije");
		
		zajednickoZaSobe.SetActive(false);
		AnimacijeDnevnaSoba.SetActive(true);
		
		prethodnaSoba = kojaSoba;
		kojaSoba = 4;
		kontrola3D.PromeniSobu(kojaSoba);
		kontrolaHUD.PromeniSobu(kojaSoba);
	}
	
	public void UpaliDecorSobuKuhinju()
	{			
		AnimacijaNaPauzu = false;
		
		StartCoroutine("ZaustaviZvukeiAnimacije");
		
		zajednickoZaSobe.SetActive(false);
		AnimacijeDnevnaSoba.SetActive(false);
		
		prethodnaSoba = kojaSoba;
		kojaSoba = 5;
		kontrola3D.PromeniSobu(kojaSoba);
		kontrolaHUD.PromeniSobu(kojaSoba);
	}
	
	public void UpaliDecorSobuKupatilo()
	{			
		AnimacijaNaPauzu = false;
		
		StartCoroutine("ZaustaviZvukeiAnimacije");
		
		zajednickoZaSobe.SetActive(false);
		AnimacijeDnevnaSoba.SetActive(false);
		
		prethodnaSoba = kojaSoba;
		kojaSoba = 6;
		kontrola3D.PromeniSobu(kojaSoba);
		kontrolaHUD.PromeniSobu(kojaSoba);
	}
	
	public void UpaliDecorSobuSpavacu()
	{
		AnimacijaNaPauzu = false;
		
		StartCoroutine("ZaustaviZvukeiAnimacije");
		
		zajednickoZaSobe.SetActive(false);
		AnimacijeDnevnaSoba.SetActive(false);
		
		prethodnaSoba = kojaSoba;
		kojaSoba = 7;
		kontrola3D.PromeniSobu(kojaSoba);
		kontrolaHUD.PromeniSobu(kojaSoba);
	}
	
	public void UpaliDressUpSobu()
	{
		AnimacijaNaPauzu = false;
		
		StartCoroutine("ZaustaviZvukeiAnimacije");
		
		zajednickoZaSobe.SetActive(false);
		AnimacijeDnevnaSoba.SetActive(false);
		
		prethodnaSoba = kojaSoba;
		// Index 8 lies outside 4 to 7, so KontrolaEkrana3D shows the 3D model here.
		kojaSoba = 8;
		
		kontrola3D.PromeniSobu(kojaSoba);
		kontrolaHUD.PromeniSobu(kojaSoba);
		
		
	}
	
	public void UpaliSlushanjeMuzikeSobu()
	{
		AnimacijaNaPauzu = false;
		
		// Sends two analytics messages to Komunikacija, if that object exists, before switching to
		// room 9.
		if(GameObject.Find ("Komunikacija") != null){
			
			GameObject.Find("Komunikacija").SendMessage("LogujFBDogadjaj", "UsaoUSlusanjeMuzikeSobu");
			
		}
		
		if(GameObject.Find ("Komunikacija") != null){
			
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "UsaoUSlusanjeMuzikeSobu");
			
			
		}
		
		zajednickoZaSobe.SetActive(false);
		AnimacijeDnevnaSoba.SetActive(false);
		
		prethodnaSoba = kojaSoba;
		kojaSoba = 9;
		kontrola3D.PromeniSobu(kojaSoba);
		kontrolaHUD.PromeniSobu(kojaSoba);
	}
	
	public void UpaliSviranjeKlaviraSobu()
	{
		AnimacijaNaPauzu = false;
		
		if(GameObject.Find ("Komunikacija") != null){
			
			GameObject.Find("Komunikacija").SendMessage("LogujFBDogadjaj", "UsaoUKlavirSobu");
			
		}
		
		if(GameObject.Find ("Komunikacija") != null){
			
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "UsaoUKlavirSobus");
		}
		
		zajednickoZaSobe.SetActive(false);
		AnimacijeDnevnaSoba.SetActive(false);
		
		prethodnaSoba = kojaSoba;
		kojaSoba = 10;
		kontrola3D.PromeniSobu(kojaSoba);
		kontrolaHUD.PromeniSobu(kojaSoba);
	}
	
	public void UpaliPKMSobu()
	{
		AnimacijaNaPauzu = false;
		
		kontrolaFullScreen.UgasiSveEkrane();
		zajednickoZaSobe.SetActive(false);
		AnimacijeDnevnaSoba.SetActive(false);
		
		// Passes 11 straight to the screen controllers without touching kojaSoba or prethodnaSoba,
		// so UpaliPrethodnuSobu returns to the room that was open before.
		kontrola3D.PromeniSobu(11);
		kontrolaHUD.PromeniSobu(11);
	}
	
	public void UpaliSlikanjeKameromSobu()
	{
		AnimacijaNaPauzu = false;
		
		kontrolaFullScreen.UgasiSveEkrane();
		zajednickoZaSobe.SetActive(false);
		AnimacijeDnevnaSoba.SetActive(false);
		
		// Index 12 is likewise passed without recording it, so the previous room stays the one to
		// restore.
		kontrola3D.PromeniSobu(12);
		kontrolaHUD.PromeniSobu(12);
	}

	////////////////// ugasi sobe /////////////////////////////
	void UgasiSobe()
	{
		// Hides every room layer. Every full-screen method here calls this before UkljuciEkran, so
		// no room shows behind the panel.
		AnimacijeDnevnaSoba.SetActive(false);
		zajednickoZaSobe.SetActive(false);
		
		kontrola3D.UgasiSve();
		kontrolaHUD.UgasiSve();
	}
	void UpaliPrethodnuSobu()
	{
		
		// Redisplays kojaSoba without changing it or prethodnaSoba. zajednickoZaSobe is shown only
		// for rooms below 4, and AnimacijeDnevnaSoba only for room 0.
		upaliPrethodniFrizider = false;
		
		kontrolaFullScreen.UgasiSveEkrane();
		
		if(kojaSoba < 4){
			zajednickoZaSobe.SetActive(true);
		}
		Debug.Log(" Prethodna SOBA JE  " + kojaSoba);
		if(kojaSoba == 0){
			AnimacijeDnevnaSoba.SetActive(true);
		}
		else{
			AnimacijeDnevnaSoba.SetActive(false);
		}
		
		
		kontrola3D.PromeniSobu(kojaSoba);
		kontrolaHUD.PromeniSobu(kojaSoba);
	}
	
	void UpaliPrethodniFrizider()
	{
		// Reopens the saved panel only for values UpaliFrizider can store, 6 to 11 or 17. The
		// initial 0 does nothing.
		if(frizider == 17 || (frizider >= 6 && frizider <= 11))
			kontrolaFullScreen.UkljuciEkran(frizider);
	}
	
// full screen ekrani
	public void UpaliSettings()
	{
		// Each full-screen method opens one fixed panel index. These indices must match the order
		// of ekraniFullScreen in KontrolaFullScreenEkrana.
		UgasiSobe();
		kontrolaFullScreen.UkljuciEkran(0);
	}

	public void UpaliHowToPlay()
	{
		UgasiSobe();
		kontrolaFullScreen.UkljuciEkran(1);
	}


	public void UpaliLeagalandSupport()
	{
		UgasiSobe();
		kontrolaFullScreen.UkljuciEkran(16);
		
	}

	public void UpaliPrivacy()
	{
		UgasiSobe();
		kontrolaFullScreen.UkljuciEkran(18);
	}
	
	public void UpaliCredits()
	{
		UgasiSobe();
		kontrolaFullScreen.UkljuciEkran(19);
	}

	public void UpaliShare()
	{
		UgasiSobe();
		kontrolaFullScreen.UkljuciEkran(2);
	}

	public void UpaliLevelUp()
	{
		AnimacijaNaPauzu = false;
		UgasiSobe();
		kontrolaFullScreen.UkljuciEkran(3);
	}
	
	public void UpaliLevelUpNovi()
	{
		AnimacijaNaPauzu = false;
		UgasiSobe();
		kontrolaFullScreen.UkljuciEkran(20);
	}

	public void UpaliLevelInfo()
	{
		AnimacijaNaPauzu = false;
		UgasiSobe();
		kontrolaFullScreen.UkljuciEkran(4);
	}
	
	public void UpaliMiniGames()
	{
		UgasiSobe();
		kontrolaFullScreen.UkljuciEkran(5);
	}

	public void UpaliFrizider(int kojiFriz)
	{
		UgasiSobe();
	
		// kojiFriz 0 to 5 maps to panels 6 to 11; for example, 3 opens panel 9. Value 6 jumps to
		// 17 because panels 12 to 16 belong to other screens. The index is kept in frizider so
		// UpaliPrethodniFrizider can reopen it.
		if(kojiFriz != 6){
			kontrolaFullScreen.UkljuciEkran(6 +kojiFriz);
			frizider = 6 +kojiFriz;
		}
		else{
			kontrolaFullScreen.UkljuciEkran(17);
			frizider = 17;
		}
		upaliPrethodniFrizider = true;
	}

	public void UpaliShopZaCoins()
	{
		UgasiSobe();
		kontrolaFullScreen.UkljuciEkran(12);
	}

	public void UpaliBuyFullGame()
	{
		UgasiSobe();
		kontrolaFullScreen.UkljuciEkran(13);
	}

	public void upaliShareSlike()
	{
		UgasiSobe();
		kontrolaFullScreen.UkljuciEkran(14);
	}
	
	public void upaliOdabirJezika()
	{
		UgasiSobe();
		kontrolaFullScreen.UkljuciEkran(15);
	}
	
	//subscribe
	public void UpaliSubscribeEkran()
	{
		UgasiSobe();
		kontrolaFullScreen.UkljuciEkran(21);
	}
	
	/////////////////// Dijalozi /////////////////

	public void UpaliTryThese()
	{
		// Dialog indices must match the order of dijaloziSvi. The three methods at the top leave
		// AnimacijaNaPauzu unchanged; the others set it false.
		kontrolaDijaloga.PrikaziDijalog(10);
	}
	
	public void UpaliRate1Dijalog()
	{
		kontrolaDijaloga.PrikaziDijalog(0);
	}
	
	public void UpaliRate2Dijalog()
	{
		kontrolaDijaloga.PrikaziDijalog(1);
	}
	
	public void UpaliToTiredDijalog()
	{
		AnimacijaNaPauzu = false;
		kontrolaDijaloga.PrikaziDijalog(2);
	}
	
	public void UpaliNotEnoughCoinsDijalog()
	{
		AnimacijaNaPauzu = false;
		kontrolaDijaloga.PrikaziDijalog(3);
	}
	
	public void UpaliLockedUntilLevelDijalog()
	{
		AnimacijaNaPauzu = false;
		kontrolaDijaloga.PrikaziDijalog(4);
	}
	
	public void UpaliWatchVideoDijalog()
	{
		AnimacijaNaPauzu = false;
		kontrolaDijaloga.PrikaziDijalog(5);
	}
	
	public void UpaliVolumeDijalog()
	{
		AnimacijaNaPauzu = false;
		kontrolaDijaloga.PrikaziDijalog(8);
	}
	
	public void UpaliRewardDijalog(string odakle)
	{
		AnimacijaNaPauzu = false;
		// Coins are added in PodesiRewardDijalog before dialog 6 opens, so each call pays once.
		PodesiRewardDijalog(odakle);
		kontrolaDijaloga.PrikaziDijalog(6);
	}
	
	public void UpaliRewardDijalogGames(string kolicina)
	{
		AnimacijaNaPauzu = false;
		
		// Plays sound 47 and shows the amount as text, so "300" becomes "+300".
		// KontrolaInstaliranih adds the coins before it sends this message.
		kojiZuvk.PustiZvuk(47);
		rewardTextGames.text = "+" + kolicina;
		kontrolaDijaloga.PrikaziDijalog(11);
	}
	
	void PodesiRewardDijalog(string odakle)
	{
		// "video" adds Komunikacija.dobitakVideo and "notif" adds a fixed 500. Any other source
		// leaves both the text and the coin count unchanged.
		if(odakle == "video")
		{
			int kolicina = 100;
			
			rewardText.text = "+" + Komunikacija.dobitakVideo;
			CoinsKontroler.brojKoina += Komunikacija.dobitakVideo;
		}
		else if(odakle == "notif")
		{
			
			int kolicina = 500;
			rewardText.text = "+" + kolicina.ToString();
			CoinsKontroler.brojKoina = CoinsKontroler.brojKoina + 500;
		}
	}
	
	public void UpaliSubscribeDijalog()
	{
		AnimacijaNaPauzu = false;
		kontrolaDijaloga.PrikaziDijalog(12);
	}
	
	
	public void UpaliRewardDijalogBee7()
	{
		AnimacijaNaPauzu = false;
		// Reuses reward dialog 6 without adding coins. PodesiRewardBee7 sets its text separately.
		kontrolaDijaloga.PrikaziDijalog(6);
	}
	
	public void PodesiRewardBee7(int kolicina)
	{
		rewardText.text = "+" + kolicina.ToString();
	}
}
