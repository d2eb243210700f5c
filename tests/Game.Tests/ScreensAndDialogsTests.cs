// Jobs 10-12: levels, the dialogs, settings with their sub-screens and the Google cloud save.
using System.Linq;
using Example;
using GooglePlayGames;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Screens are opened through MainScene.Flow and then given one frame before any tap.
	/// </summary>
	public class ScreensAndDialogsTests
	{
		/// <summary>
		/// The level and points are saved before the start, so the game loads them as a returning
		/// player's.
		/// </summary>
		static void MainSceneAt(int level, int points = 0)
		{
			Play.Fresh();
			PlayerPrefs.SetString("tutorijalSlonce", "vec");
			PlayerPrefs.SetInt("TrenutniLevel", level);
			PlayerPrefs.SetInt("TrenutniPoeni", points);
			Play.Start();
			Assert.Equal(1, Application.loadedLevel);
		}

		/// <summary>
		/// Taps at screen point (5,5), away from the buttons, to check dialogs that close on any
		/// tap.
		/// </summary>
		static void TapNothing() { EngineHost.Tap(new Vector3(5, 5, 0)); }

		/// <summary>
		/// Uses activeInHierarchy, so a screen counts as shown only when its parents are active
		/// too.
		/// </summary>
		static bool Shown(GameObject go) { return go.activeInHierarchy; }

		[Fact]
		public void CarePointsLevelUpWithItsRewardAndLevelInfoRenamesThePet()
		{
			MainSceneAt(2);
			int coins = CoinsKontroler.brojKoina;
			MainScene.Energy.DodajEnergijuKuhinja(60);
			EngineHost.RunSeconds(2);
			// 60 points at level 2 do not reach the next level, so no level-up screen appears.
			Assert.Equal(60, PlayerPrefs.GetInt("TrenutniPoeni"));
			Assert.False(Shown(MainScene.Ekran[3]));

			MainScene.Energy.DodajEnergijuKuhinja(50);
			EngineHost.RunSeconds(3);
			// The table is indexed by level minus one: the new level 3 uses nizItema[2], and the
			// info screen at 448 shows level 4 from nizItema[3].
			LevelKontroler.LevelItem item = MainScene.Levels.nizItema[2];
			Assert.True(Shown(MainScene.Ekran[3]));
			// 60 + 50 = 110 points level up to 3, and the saved points are then 0.
			Assert.Equal(3, PlayerPrefs.GetInt("TrenutniLevel"));
			Assert.Equal(0, PlayerPrefs.GetInt("TrenutniPoeni"));
			Assert.Equal("3", MainScene.Levels.LevelCongradTxt.text);
			Assert.Equal(MainScene.Xml.VratiMiTekst(item.rbTekst1), MainScene.Levels.LevelUpEkranTekst1.text);
			Assert.Equal(item.brNovcica.ToString(), MainScene.Levels.NovacTekst.text);
			Assert.True(MainScene.Levels.IkoniceLevelUp1[(int)item.icon1].activeSelf);
			// Levelling up pays the item's brNovcica coins.
			Assert.Equal(coins + item.brNovcica, CoinsKontroler.brojKoina);

			TapNothing();
			// A tap right after the level-up does not close the screen. After four more seconds a
			// tap does, and the living room returns.
			Assert.True(Shown(MainScene.Ekran[3]));
			EngineHost.RunSeconds(4);
			TapNothing();
			Assert.False(Shown(MainScene.Ekran[3]));
			Assert.True(Shown(MainScene.SobaHUD[0]));

			MainScene.Flow.UpaliLevelInfo();
			EngineHost.Frame();
			Assert.Equal("3", MainScene.Levels.trenutniNivoInfoEkran.text);
			Assert.Equal("4", MainScene.Levels.sledeciNivoInfoEkran.text);
			Assert.Equal(MainScene.Xml.VratiMiTekst(MainScene.Levels.nizItema[3].rbTekst1), MainScene.Levels.InfoEkranTekst1.text);
			TextMesh name = MainScene.Ekran[4].GetComponent<LevelInfoEkran>().ime_karaktera_tekst;
			Assert.Equal("Elly", name.text);
			Play.TapHud("IzaberiImeDugme");
			// The name button opens the keyboard filled with the current name. Changing its text
			// and running one frame renames the pet on screen and saves it under imeSlona.
			Assert.Equal("Elly", TouchScreenKeyboard.current.text);
			TouchScreenKeyboard.current.text = "Dumbo";
			EngineHost.Frame();
			Assert.Equal("Dumbo", name.text);
			Assert.Equal("Dumbo", PlayerPrefs.GetString("imeSlona"));
			Play.TapHud("xDugme");
			Assert.False(Shown(MainScene.Ekran[4]));
			// Closing level info also closes the keyboard.
			Assert.False(TouchScreenKeyboard.current.active);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void LevelThresholdsOneLevelUpAtATimeAndTheLevelsPastTheTable()
		{
			MainSceneAt(1, 10);
			MainScene.Energy.DodajEnergijuKuhinja(9);
			EngineHost.RunSeconds(5);
			// At level 1, 10 + 9 = 19 points are not enough and 20 are. So level 1 needs 20.
			Assert.Equal(1, LevelKontroler.level);
			MainScene.Energy.DodajEnergijuKuhinja(1);
			EngineHost.RunSeconds(3);
			Assert.Equal(2, LevelKontroler.level);

			MainScene.Energy.DodajEnergijuKuhinja(150);
			EngineHost.RunSeconds(3);
			// The 150 points wait while the first level-up screen is shown. Level 3 comes only
			// after that screen is tapped away.
			Assert.Equal(2, LevelKontroler.level);
			EngineHost.RunSeconds(2);
			TapNothing();
			EngineHost.RunSeconds(3);
			Assert.Equal(3, LevelKontroler.level);
			// The video reward is 100 at level 3, 300 at level 12, and 500 at levels 30 and 69.
			Assert.Equal(100, Komunikacija.dobitakVideo);

			MainSceneAt(12);
			MainScene.Flow.UpaliLevelInfo();
			EngineHost.Frame();
			// Single throws unless exactly one icon is active, so level 12 shows only the Hrana
			// icon.
			Assert.Equal("Hrana", MainScene.Levels.IkoniceInfo1.Single(g => g.activeSelf).name);

			MainSceneAt(68);
			int coins = CoinsKontroler.brojKoina;
			MainScene.Energy.DodajEnergijuKuhinja(1600);
			EngineHost.RunSeconds(3);
			Assert.Equal(69, LevelKontroler.level);
			// The level-up to 69 uses screen Ekran[20] instead of Ekran[3] and pays 1000 coins.
			Assert.True(Shown(MainScene.Ekran[20]));
			Assert.Equal("69", MainScene.Levels.NaNivouLevelUpNovi1.text);
			Assert.Equal(coins + 1000, CoinsKontroler.brojKoina);
			Assert.Equal(500, Komunikacija.dobitakVideo);
			EngineHost.RunSeconds(4);
			TapNothing();
			MainScene.Flow.UpaliLevelInfo();
			EngineHost.Frame();
			LevelInfoEkran info = MainScene.Ekran[4].GetComponent<LevelInfoEkran>();
			// At level 69, info shows the upaliti object and hides every object in zaGasenje.
			Assert.True(info.upaliti.activeSelf);
			Assert.All(info.zaGasenje, g => Assert.False(g.activeSelf));
			// The coins are unchanged, so opening info does not pay again.
			Assert.Equal(coins + 1000, CoinsKontroler.brojKoina);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void FourthSessionAsksForARatingThatGoesToTheAndroidSide()
		{
			Play.Fresh();
			PlayerPrefs.SetString("tutorijalSlonce", "vec");
			// A saved session count of 3 makes this launch show the rating dialog.
			PlayerPrefs.SetInt("Sesija", 3);
			Play.Start();
			Assert.True(Shown(MainScene.Dijalog[0]));

			Play.TapHud("HappyDugme");
			Assert.False(Shown(MainScene.Dijalog[0]));
			Assert.True(Shown(MainScene.Dijalog[1]));
			Play.TapHud("YesDugme");
			Assert.False(Shown(MainScene.Dijalog[1]));
			// Answering Yes closes the dialog, leaves the time scale at 1, and sends the RateUS
			// call.
			Assert.Equal(1f, Time.timeScale);
			Assert.Contains("RazneFunkcije(RateUS,Engleski)", Play.AndroidCalls());

			MainScene.Flow.UpaliRate1Dijalog();
			EngineHost.Frame();
			Play.TapHud("SadDugme");
			Assert.False(Shown(MainScene.Dijalog[0]));
			Assert.False(Shown(MainScene.Dijalog[1]));
			// The sad path closes both dialogs and adds no second RateUS call.
			Assert.Single(Play.AndroidCalls(), c => c.Contains("RateUS"));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void TiredPetDrinksAPotionOrGoesToThePotionFridge()
		{
			MainSceneAt(3);
			// The potions are saved after the start, so the dialog reads the count when it opens
			// and shows "1".
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 1, 0, 0, 0 });
			MainScene.Flow.UpaliToTiredDijalog();
			EngineHost.Frame();
			ToTiredDijalog dialog = MainScene.Dijalog[2].GetComponent<ToTiredDijalog>();
			Assert.Equal("1", dialog.brojPotionaText.text);

			Play.TapHud("PotionDugme");
			Assert.False(Shown(MainScene.Dijalog[2]));
			Assert.True(Shown(dialog.zvezdice));
			Assert.Equal(100, MainScene.Energy.VratiEnergijuSpavaca());
			// The potion fills sleep energy and gives 20 points from 0. It empties the array, and
			// the stars it shows are gone after 2.5 seconds.
			Assert.Equal(20, PlayerPrefs.GetInt("TrenutniPoeni"));
			Assert.Equal(new[] { 0, 0, 0, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4));
			EngineHost.RunSeconds(2.5f);
			Assert.False(Shown(dialog.zvezdice));

			MainScene.Flow.UpaliToTiredDijalog();
			EngineHost.Frame();
			Assert.Equal("0", dialog.brojPotionaText.text);
			Play.TapHud("PotionDugme");
			Assert.False(Shown(MainScene.Dijalog[2]));
			// With no potion, the same button leads to screen Ekran[17].
			Assert.True(Shown(MainScene.Ekran[17]));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void LockedItemCostsFiveHundredMoreAndShortCoinsLeadToTheShop()
		{
			MainSceneAt(3);
			CoinsKontroler.brojKoina = 1000;
			// These statics feed the dialog: the unlock level, the base price, the two key
			// prefixes and the pattern number.
			KontrolaProtokaKrozEkrane.kojiLevel = 12;
			KontrolaProtokaKrozEkrane.cena = 300;
			KontrolaProtokaKrozEkrane.stajeselektovano = "ZidoviDnevna";
			KontrolaProtokaKrozEkrane.stajeselektovano1 = "ZidoviDnevnaKupljen";
			KontrolaProtokaKrozEkrane.kojipatern = 4;
			MainScene.Flow.UpaliLockedUntilLevelDijalog();
			EngineHost.Frame();
			LockedUntilDijalog dialog = MainScene.Dijalog[4].GetComponent<LockedUntilDijalog>();
			Assert.Equal("12", dialog.brojLevela.text);
			// The shown price is the base plus 500: 300 + 500 = 800.
			Assert.Equal("800", dialog.cena.text);

			Play.TapHud("BuyNowDugme");
			Assert.False(Shown(MainScene.Dijalog[4]));
			Assert.Equal(200, CoinsKontroler.brojKoina);
			// Buying takes 1000 - 800 = 200 coins left. It saves under each prefix with the
			// pattern number appended, for example "ZidoviDnevna" + 4, and flags the styling as
			// changed.
			Assert.Equal("aaa", PlayerPrefs.GetString("ZidoviDnevna4"));
			Assert.Equal("aaa", PlayerPrefs.GetString("ZidoviDnevnaKupljen4"));
			Assert.True(DressUpSoba.promenioStajling);

			KontrolaProtokaKrozEkrane.kojipatern = 5;
			MainScene.Flow.UpaliLockedUntilLevelDijalog();
			EngineHost.Frame();
			Play.TapHud("BuyNowDugme");
			// With 200 coins the 800 price is refused. Nothing is saved for pattern 5, and the
			// not-enough-coins dialog opens.
			Assert.Equal(200, CoinsKontroler.brojKoina);
			Assert.False(PlayerPrefs.HasKey("ZidoviDnevna5"));
			Assert.True(Shown(MainScene.Dijalog[3]));
			Play.TapHud("GoDugme");
			Assert.False(Shown(MainScene.Dijalog[3]));
			// Its Go button opens the shop, screen Ekran[12], and logs the event.
			Assert.True(Shown(MainScene.Ekran[12]));
			Assert.Contains("LogujFBDogadjaj(OtvaraShopizNotEnoughtCoinsDijalog)", Play.AndroidCalls());
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void VideoForCoinsPaysByLevelAfterTheVideoCallback()
		{
			MainSceneAt(12);
			int coins = CoinsKontroler.brojKoina;
			MainScene.Flow.UpaliWatchVideoDijalog();
			EngineHost.Frame();
			Assert.Equal("+300", MainScene.Dijalog[5].GetComponent<WatchVideoForCoins>().dobitakVideoTXT.text);
			// The time scale is 0 while the dialog is open.
			Assert.Equal(0f, Time.timeScale);
			Play.TapHud("WatchDugme");
			Assert.False(Shown(MainScene.Dijalog[5]));
			Assert.Contains("PustiVideoReklame(aaa)", Play.AndroidCalls());
			// Tapping Watch only requests the video. No coins are paid until the callback.
			Assert.Equal(coins, CoinsKontroler.brojKoina);

			// The video callback is sent to the Komunikacija object. It pays 300 and shows the
			// reward dialog, and the time scale stays 0 until OK.
			Play.Find("Komunikacija").SendMessage("OdgledaoVideoReklame", "");
			EngineHost.Frame();
			Assert.True(Shown(MainScene.Dijalog[6]));
			Assert.Equal("+300", MainScene.Flow.rewardText.text);
			Assert.Equal(coins + 300, CoinsKontroler.brojKoina);
			Assert.Equal(0f, Time.timeScale);
			Play.TapHud("OKDugme");
			Assert.False(Shown(MainScene.Dijalog[6]));
			Assert.Equal(1f, Time.timeScale);

			LevelKontroler.level = 30;
			MainScene.Flow.UpaliWatchVideoDijalog();
			EngineHost.Frame();
			Assert.Equal("+500", MainScene.Dijalog[5].GetComponent<WatchVideoForCoins>().dobitakVideoTXT.text);
			Play.TapHud("xDugmeWatchVideoForCoins");
			Assert.False(Shown(MainScene.Dijalog[5]));
			// Closing with the x button also restores the time scale to 1.
			Assert.Equal(1f, Time.timeScale);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void NoticeDialogsCloseTheirWay()
		{
			MainSceneAt(3);
			MainScene.Flow.UpaliVolumeDijalog();
			EngineHost.Frame();
			Play.TapHud("OkDugme");
			Assert.False(Shown(MainScene.Dijalog[8]));

			MainScene.Flow.UpaliTryThese();
			EngineHost.Frame();
			TapNothing();
			// This dialog closes on a tap anywhere.
			Assert.False(Shown(MainScene.Dijalog[10]));

			MainScene.Flow.UpaliRewardDijalogGames("300");
			EngineHost.Frame();
			// The reward text is "+" followed by the amount passed in.
			Assert.Equal("+300", MainScene.Flow.rewardTextGames.text);
			Assert.NotNull(GameObject.Find("11GamesRewardDialog"));
			TapNothing();
			Assert.False(Shown(MainScene.Dijalog[11]));

			MainScene.Flow.UpaliSubscribeDijalog();
			EngineHost.Frame();
			// Opening the subscribe dialog alone saves the emailSubscribe key. Its OK button leads
			// to the shop.
			Assert.True(PlayerPrefs.HasKey("emailSubscribe"));
			Play.TapHud("OKDugme");
			Assert.False(Shown(MainScene.Dijalog[12]));
			Assert.True(Shown(MainScene.Ekran[12]));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void SignInPromptLoadsTheCloudSaveAfterSignInOrShowsTheError()
		{
			MainSceneAt(7);
			GPlaySkripta gplay = Play.Find("GooglePlay").GetComponent<GPlaySkripta>();
			GameObject prompt = Play.Find("LoginDijalogGoogleGameServices");
			// The prompt belongs to the 3D scene, so its OK button is tapped through the main
			// camera.
			Play.Tap(prompt.GetComponent<LoginDijalogGoogleGameServices>().Dugme_OK.gameObject, MainScene.MainCamera);
			Assert.False(prompt.activeSelf);
			// With no account picked, sign-in fails and shows error dialog Dijalog[7]. Its OK
			// shows the intro.
			Assert.True(Shown(MainScene.Dijalog[7]));
			Play.TapHud("OkDugme");
			Assert.False(Shown(MainScene.Dijalog[7]));
			Assert.True(Shown(MainScene.Intro));

			PlayGamesPlatform.accountToPick = "player@example.com";
			gplay.LogujSe(true);
			gplay.IzlogujSe();
			PlayerPrefs.SetInt("TrenutniLevel", 9);
			// Deleting this key, with level 9 saved locally, makes the reloaded scene 1 show the
			// prompt again.
			PlayerPrefs.DeleteKey("DalCeSeLogujeIntro");
			Application.LoadLevel(1);
			EngineHost.Frames(2);

			prompt = Play.Find("LoginDijalogGoogleGameServices");
			Play.Tap(prompt.GetComponent<LoginDijalogGoogleGameServices>().Dugme_OK.gameObject, MainScene.MainCamera);
			Assert.False(prompt.activeSelf);
			// A sign-in with an account shows the load question, Dijalog[9], and saves "da" for
			// LogovanSaGoogle.
			Assert.True(Shown(MainScene.Dijalog[9]));
			Assert.Equal("da", PlayerPrefs.GetString("LogovanSaGoogle"));

			// pressed, dragged off: cancelled; a later press on nothing released over it does not load
			Vector3 ok = EngineHost.ScreenPointOf(MainScene.Dijalog[9].GetComponent<DoYouWishToLoadDijalog>().Dugme_OK.gameObject, MainScene.MainCamera);
			EngineHost.Press(ok);
			EngineHost.Release(new Vector3(5, 5, 0));
			EngineHost.Press(new Vector3(5, 5, 0));
			EngineHost.Release(ok);
			// Neither press-and-release pair had both halves on OK, so the dialog stays open and
			// level 9 is kept.
			Assert.True(Shown(MainScene.Dijalog[9]));
			Assert.Equal(9, PlayerPrefs.GetInt("TrenutniLevel"));

			EngineHost.Tap(ok);
			EngineHost.Frames(2);
			// A full tap loads level 7 over the local 9, reloads scene 1, and the prompt does not
			// come back.
			Assert.Equal(7, PlayerPrefs.GetInt("TrenutniLevel"));
			Assert.Equal(7, LevelKontroler.level);
			Assert.Equal(1, Application.loadedLevel);
			Assert.Null(GameObject.Find("LoginDijalogGoogleGameServices"));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void SettingsSwitchesAreKept()
		{
			MainSceneAt(3);
			MainScene.Flow.UpaliSettings();
			EngineHost.Frame();
			SettingsEkran settings = MainScene.Ekran[0].GetComponent<SettingsEkran>();
			// At first launch music and notifications are checked, the widget is unchecked, and
			// the language is English.
			Assert.True(settings.checkMuzika.activeSelf);
			Assert.False(settings.checkWidget.activeSelf);
			Assert.True(settings.checkNotif.activeSelf);
			Assert.Equal("English", settings.imeJezika.text);

			Play.TapHud("ZvuciDugme");
			Play.TapHud("WidgetDugme");
			Play.TapHud("NotifikacijeDugme");
			Assert.Equal(0f, AudioListener.volume);
			// Each toggle acts at once: the volume drops to 0 and the widget sends its Android
			// call.
			Assert.Contains("PodesiChatHead(UpaliHead)", Play.AndroidCalls());
			Play.TapHud("xSettingsDugme");
			Assert.False(Shown(MainScene.Ekran[0]));

			// Relaunch keeps the data folder but resets statics. The switches must come back from
			// saved values.
			Play.Relaunch();
			Play.Start();
			Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
			Assert.Equal(1, PlayerPrefs.GetInt("WidgetOn"));
			// The saved values read 2 for music and notifications switched off and 1 for the
			// widget on. Their checks come back inverted.
			Assert.Equal(2, PlayerPrefs.GetInt("NotificationOn"));
			MainScene.Flow.UpaliSettings();
			EngineHost.Frame();
			settings = MainScene.Ekran[0].GetComponent<SettingsEkran>();
			Assert.False(settings.checkMuzika.activeSelf);
			Assert.True(settings.checkWidget.activeSelf);
			Assert.False(settings.checkNotif.activeSelf);
			// With notifications off, the launch clears all pending notifications.
			Assert.Contains("BrisiSveNotifikacije()", Play.AndroidCalls());
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void SettingsSubScreensAndTheirLinks()
		{
			MainSceneAt(3);
			MainScene.Flow.UpaliSettings();
			EngineHost.Frame();
			Play.TapHud("LegalAndSupportDugme");
			Assert.True(Shown(MainScene.Ekran[16]));
			Play.TapHud("ContactDugme");
			Play.TapHud("FaqDugme");
			Assert.Contains("RazneFunkcije(MailUS,Engleski)", Play.AndroidCalls());
			Assert.Contains("OtvoriFAQ(en_US)", Play.AndroidCalls());

			Play.TapHud("PrivacyDugme");
			Assert.True(Shown(MainScene.Ekran[18]));
			Play.TapHud("AdMob");
			Play.TapHud("Flurry");
			// OpenedUrls keeps the order of the taps: the AdMob link first, then the Flurry link.
			Assert.Equal(new[] { "https://support.google.com/adwordspolicy/answer/6008942?rd=1", "http://www.flurry.com/privacy-policy.html" }, EngineHost.OpenedUrls);
			Play.TapHud("xDugmePrivacy");
			Assert.True(Shown(MainScene.Ekran[16]));

			Play.TapHud("CreditsDugme");
			Assert.True(Shown(MainScene.Ekran[19]));
			Play.TapHud("creditsLinkDugme");
			// The credits link adds a third URL. Escape then returns to the legal screen, and its
			// x button returns to settings.
			Assert.Equal(3, EngineHost.OpenedUrls.Count);
			EngineHost.PressKey(KeyCode.Escape);
			Assert.True(Shown(MainScene.Ekran[16]));
			Play.TapHud("xDugmeLegalAndSupport");
			Assert.True(Shown(MainScene.Ekran[0]));

			Play.TapHud("MoreGamesDugme");
			Assert.Contains("RazneFunkcije(MoreGames,Engleski)", Play.AndroidCalls());
			Play.TapHud("JezikDugme");
			// The language button opens screen Ekran[15]. Settings is reopened directly afterwards
			// to go on.
			Assert.True(Shown(MainScene.Ekran[15]));
			MainScene.Flow.UpaliSettings();
			EngineHost.Frame();
			Play.TapHud("HowToDugme");
			Assert.True(Shown(MainScene.Ekran[1]));
			Play.TapHud("PlayGamesDugme");
			Assert.True(Shown(MainScene.Ekran[5]));
			MainScene.Flow.UpaliHowToPlay();
			EngineHost.Frame();
			Play.TapHud("xDugme");
			// The x button on How To Play returns to settings when How To Play was opened from
			// there.
			Assert.True(Shown(MainScene.Ekran[0]));
			Play.TapHud("HowToDugme");
			EnergyKontroler.umoranJe = true;
			Play.TapHud("PlayPianoDugme");
			Assert.True(Shown(MainScene.Dijalog[2]));
			// A tired pet makes the piano button open the tired dialog instead, with izHowToPlay
			// set.
			Assert.True(ToTiredDijalog.izHowToPlay);
			Play.TapHud("xDugmeToTired");
			Play.TapHud("TutorijalDugme");
			EngineHost.Frame();
			// The tutorial button loads scene 10 after one frame.
			Assert.Equal(10, Application.loadedLevel);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void GoogleSignInSignOutAndCloudSaveAndLoad()
		{
			MainSceneAt(3);
			MainScene.Flow.UpaliSettings();
			EngineHost.Frame();
			SettingsEkran settings = MainScene.Ekran[0].GetComponent<SettingsEkran>();
			Play.TapHud("SignInDugme");
			Assert.True(settings.SignInDugme.activeSelf);
			// Without an account to pick, sign-in leaves the sign-in button visible and does not
			// save 1.
			Assert.NotEqual(1, PlayerPrefs.GetInt("logovannagoogle"));

			PlayGamesPlatform.accountToPick = "player@example.com";
			Play.TapHud("SignInDugme");
			Assert.False(settings.SignInDugme.activeSelf);
			Assert.True(settings.SignOutDugme.activeSelf);
			// After sign-in the buttons swap, but Load stays hidden until something has been
			// saved.
			Assert.False(settings.loadDugme.activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("logovannagoogle"));

			Play.TapHud("SaveDugme");
			Assert.True(settings.loadDugme.activeSelf);
			Assert.True(settings.loadDugmeIco.activeSelf);

			Play.TapHud("SignOutDugme");
			Assert.True(settings.SignInDugme.activeSelf);
			Assert.False(settings.loadDugme.activeSelf);
			// Sign-out reverses the swap, hides Load, removes LogovanSaGoogle and ends
			// authentication.
			Assert.False(PlayerPrefs.HasKey("LogovanSaGoogle"));
			Assert.False(PlayGamesPlatform.Instance.IsAuthenticated());

			PlayerPrefs.SetInt("TrenutniLevel", 5);
			Play.TapHud("SaveDugme");
			// Saving while signed out signs in first.
			Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
			Assert.True(settings.SignOutDugme.activeSelf);
			PlayerPrefs.SetInt("TrenutniLevel", 9);
			Play.TapHud("LoadDugme");
			EngineHost.Frames(2);
			// Loading returns the saved level 5 over the local 9, reloads scene 1 and closes
			// settings.
			Assert.Equal(5, LevelKontroler.level);
			Assert.Equal(1, Application.loadedLevel);
			Assert.False(Shown(MainScene.Ekran[0]));
			Assert.Empty(Play.Errors());
		}
	}
}
