// Jobs 24-27: the coin shop, the cross-promotion reward, the newsletter and the mini-games menu.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static Example.MainScene;

namespace Game.Tests
{
	public class ShopTests
	{
		/// <summary>A returning player with these saved values reaches the main scene.</summary>
		static void Reach(Action saved = null)
		{
			// Prefs are wiped first, then the tutorial flag is set so that Start lands in the main
			// scene (level 1) rather than the tutorial. saved runs after both, so its values are
			// in place before Start reads them.
			Play.Fresh();
			PlayerPrefs.SetString("tutorijalSlonce", "vec");
			saved?.Invoke();
			Play.Start();
			Assert.Equal(1, Application.loadedLevel);
		}

		/// <summary>
		/// Sends the message to the named object, passing the string argument only when one is
		/// given. It then runs one frame so that whatever the message starts is visible to the
		/// asserts that follow.
		/// </summary>
		static void Send(string obj, string method, string arg = null)
		{
			if (arg == null) Play.Find(obj).SendMessage(method);
			else Play.Find(obj).SendMessage(method, arg);
			EngineHost.Frame();
		}

		/// <summary>
		/// GameObject.Find returns only active objects, so this is false both for a hidden item and
		/// for one that does not exist.
		/// </summary>
		static bool Shown(string name) { return GameObject.Find(name) != null; }

		[Fact]
		public void CoinShopShowsTheVideoRewardByLevelStartsTheVideoCountsInvitesAndClosesBackToTheRoom()
		{
			// Level 11 is saved before start, and for that level the shop shows +300 as the video
			// reward.
			Reach(() => PlayerPrefs.SetInt("TrenutniLevel", 11));
			// The Android side's answers arrive as messages: one says a video is available, and
			// one gives the first pack's store price, which the shop shows unchanged on
			// item12InApp1.
			Send("Komunikacija", "ProverioVideoReklame", "ima");
			Send("Komunikacija", "Cena1Text", "0,99 €");
			Send("KontrolaProtokaKrozEkrane", "UpaliSobuKuhinju");
			Send("KontrolaProtokaKrozEkrane", "UpaliShopZaCoins");

			Assert.True(Ekran[12].activeSelf);
			Assert.Equal("+300", Play.Find("DobitakVideo").GetComponent<TextMesh>().text);
			Assert.Equal("0,99 €", Play.Find("item12InApp1").GetComponentInChildren<TextMesh>().text);
			Assert.Contains("ProveraVideoReklama(aaa)", Play.AndroidCalls());

			// The invite is requested from the Android side with the current language. Coins come
			// only when Invajtovao comes back, which sets the counter to 1 and takes the coins
			// from 1000 to 1300.
			Play.TapHud("item1InviteFriends");
			Assert.Contains("RazneFunkcije(Invite,Engleski)", Play.AndroidCalls());
			Send("Komunikacija", "Invajtovao", "x");
			Assert.Equal("1", Play.Find("BrojacInvajta").GetComponent<TextMesh>().text);
			Assert.Equal(1300, CoinsKontroler.brojKoina);

			// Closing the shop returns to the kitchen HUD, the room that was open before it.
			Play.TapHud("xDugme");
			Assert.False(Ekran[12].activeSelf);
			Assert.True(SobaHUD[1].activeSelf);

			// After the shop is reopened, tapping the video item sends the play request to
			// Android, which is checked after one second of play time.
			Send("KontrolaProtokaKrozEkrane", "UpaliShopZaCoins");
			Play.TapHud("item0Video");
			EngineHost.RunSeconds(1);
			Assert.Contains("PustiVideoReklame(aaa)", Play.AndroidCalls());
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void PacksAndDoubleCoinsGoToTheAndroidSideAndPayOnlyOnThePurchaseCallback()
		{
			Reach();
			Send("KontrolaProtokaKrozEkrane", "UpaliShopZaCoins");
			// Every paid item is tapped and the app is paused and resumed, as a store sheet would
			// do. None of that may pay coins; only KupioInApp does.
			string[] items = { "item10DoubleCoins", "item12InApp1", "item13InApp2", "item14InApp3", "item15InApp4", "item16InApp5" };
			foreach (string item in items) Play.TapHud(item);
			EngineHost.Pause(true);
			EngineHost.Pause(false);
			EngineHost.RunSeconds(1);

			string[] ids = { "double_coins_elly", "pile_of_coins_elly", "bag_of_coins_elly", "pot_of_coins_elly", "chest_of_coins_elly", "vault_of_coins_elly" };
			// Each PozoviKupovinu(id) call is cut after its 15-character prefix and its closing
			// bracket, which gives the ids in tap order.
			Assert.Equal(ids, Play.AndroidCalls().Where(c => c.StartsWith("PozoviKupovinu(")).Select(c => c.Substring(15).TrimEnd(')')));
			Assert.Equal(1000, CoinsKontroler.brojKoina);
			Assert.Equal(1000, PlayerPrefs.GetInt("brojKoina"));

			Komunikacija kom = Play.Find("Komunikacija").GetComponent<Komunikacija>();
			// The packs match ids[1..5] in order. 5000+15000+40000+120000+350000 = 530000, plus
			// the starting 1000, gives the 531000 checked below, so double coins adds no coins
			// itself.
			int[] packs = { 5000, 15000, 40000, 120000, 350000 };
			for (int i = 0; i < packs.Length; i++)
			{
				int before = PlayerPrefs.GetInt("brojKoina");
				kom.KupioInApp(ids[i + 1]);
				Assert.Equal(before + packs[i], PlayerPrefs.GetInt("brojKoina"));
			}
			Assert.True(Sounds.Zvuci[47].isPlaying);
			// An id that matches no item changes nothing and does not mark the game as bought.
			kom.KupioInApp("unknown_item");
			Assert.False(Komunikacija.kupljenaIgra);
			// Double coins sets the bought flag both in memory and in prefs. After about half a
			// second it hides its own shop item, while the packs stay.
			kom.KupioInApp("double_coins_elly");
			EngineHost.RunSeconds(0.6f);
			Assert.True(Komunikacija.kupljenaIgra && PlayerPrefs.HasKey("kupljenaIgra"));
			Assert.False(Shown("item10DoubleCoins"));
			Assert.True(Shown("item12InApp1"));
			Assert.Equal(531000, CoinsKontroler.brojKoina);
			// bought: no ads asked any more
			kom.ProverioNet("ima");
			int asked = Play.AndroidCalls().Count;
			kom.Reklame("LevelUp");
			kom.ProveriVideoReklame();
			Assert.Equal(asked, Play.AndroidCalls().Count);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void SocialActionsPayOnceOnReturnOrAtTheNextStartAfterACrash()
		{
			Reach();
			Send("KontrolaProtokaKrozEkrane", "UpaliShopZaCoins");
			// Like is offered only after the Android side reports that Facebook is installed.
			Assert.False(Shown("item3LikeGame"));
			Send("Komunikacija", "PodesavamAkoImaInstalirane", "Facebook");
			Assert.True(Shown("item3LikeGame"));

			// Two taps and two returns still pay only once: 1000 + 200 = 1200. After that the item
			// is hidden and its pending key is removed.
			Play.TapHud("item3LikeGame");
			Play.TapHud("item3LikeGame");
			Assert.Contains("RazneFunkcije(LikeGame,Engleski)", Play.AndroidCalls());
			Assert.Equal(1000, CoinsKontroler.brojKoina);
			for (int i = 0; i < 2; i++)
			{
				EngineHost.Pause(true);
				EngineHost.Pause(false);
				EngineHost.RunSeconds(1);
			}
			Assert.Equal(1200, CoinsKontroler.brojKoina);
			Assert.False(Shown("item3LikeGame"));
			Assert.False(PlayerPrefs.HasKey("PoceoObicanLike"));

			// a crash leaves the share and an earlier VK like unpaid: one is paid at each start
			PlayerPrefs.SetString("PoceoVKLike", "s");
			// Share starts without a return, and PoceoVKLike, set by hand, marks an older like as
			// pending too.
			Play.TapHud("item6Share");
			Assert.Contains("RazneFunkcije(Share,Engleski)", Play.AndroidCalls());
			// Each relaunch pays one pending action at start: 1200 + 200 = 1400 after the first
			// and + 150 = 1550 after the second. The VK key is then cleared.
			Play.Relaunch();
			Play.Start();
			Assert.Equal(1400, CoinsKontroler.brojKoina);
			Play.Relaunch();
			Play.Start();
			Send("KontrolaProtokaKrozEkrane", "UpaliShopZaCoins");
			Assert.Equal(1550, CoinsKontroler.brojKoina);
			Assert.False(PlayerPrefs.HasKey("PoceoVKLike"));
			Assert.False(Shown("item6Share"));
			Assert.False(Shown("item3LikeGame"));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void CoinShopClosesBackToTheFridgeAndLinksToTheMiniGamesAndTheNewsletter()
		{
			Reach();
			// Opening the fridge with argument 2 makes Ekran[8] the screen that the shop's x
			// returns to.
			Play.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliFrizider", 2);
			Send("KontrolaProtokaKrozEkrane", "UpaliShopZaCoins");
			Play.TapHud("xDugme");
			Assert.True(Ekran[8].activeSelf);
			Assert.False(Ekran[12].activeSelf);

			Send("KontrolaProtokaKrozEkrane", "UpaliShopZaCoins");
			// The mini-games link and the subscribe link each open their own screen, and each
			// screen's x returns to the shop (Ekran[12]).
			Play.TapHud("item9PlayGames");
			Assert.True(Ekran[5].activeSelf);
			Play.TapHud("xMiniDugme");
			Assert.True(Ekran[12].activeSelf);
			Play.TapHud("item11Subscribe");
			Assert.True(Ekran[21].activeSelf);
			Play.TapHud("xDugmeSubscribe");
			Assert.True(Ekran[12].activeSelf);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void NewlyInstalledGamesPay150EachAndShowTheRewardDialogWithTheirIcons()
		{
			Reach();
			// Opening the mini-games menu asks Android which games are installed.
			Send("KontrolaProtokaKrozEkrane", "UpaliMiniGames");
			Assert.Contains("ProveriDownload(sadsadsa)", Play.AndroidCalls());

			// As the asserts below show, nini gives +300 (two games at 150 each) and shows the
			// icons IkonicaReward1 and IkonicaReward3. Igra13 is marked installed and Igra12 shows
			// its icon.
			Send("KontrolaInstaliranih", "PodesiIkonice", "nini");
			Send("KontrolaInstaliranih", "ProveriDobitak", "nini");

			Assert.True(Play.Find("Igra13").transform.Find("Instalirana").gameObject.activeSelf);
			Assert.True(Play.Find("Igra12").transform.Find("Ikonica").gameObject.activeSelf);
			Assert.Equal(1300, CoinsKontroler.brojKoina);
			Assert.True(Dijalog[11].activeSelf);
			Assert.Equal("+300", Flow.rewardTextGames.text);
			// The two icons are spread to x = -0.6 and 0.6; a single icon sits at 0, as the next
			// test shows.
			Assert.Equal(new[] { -0.6f, 0.6f }, Icons().Select(i => i.localPosition.x));
			Assert.Equal(new[] { "IkonicaReward1", "IkonicaReward3" }, Icons().Select(i => i.name));
			Assert.Empty(Play.Errors());
		}

		/// <summary>
		/// Returns the active children of IkoniceReward in hierarchy order, which are the icons the
		/// reward dialog shows.
		/// </summary>
		static IEnumerable<Transform> Icons()
		{
			return Play.Find("IkoniceReward").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf);
		}

		[Fact]
		public void TheInstalledAppsStringPaysOnlyAppsNotPaidBefore()
		{
			// Game 1 already counts as paid, so iiin pays only the two new games: 1000 + 300 =
			// 1300.
			Reach(() => PlayerPrefs.SetString("InstaliranaIgrica1", "i"));
			Send("KontrolaProtokaKrozEkrane", "UpaliMiniGames");

			Send("KontrolaInstaliranih", "ProveriDobitak", "iiin");
			Assert.Equal(1300, CoinsKontroler.brojKoina);
			Assert.Equal(new[] { -0.6f, 0.6f }, Icons().Select(i => i.localPosition.x));
			// A tap at screen point (360, 100) closes the reward dialog.
			EngineHost.Tap(new Vector3(360, 100, 0));
			Assert.False(Dijalog[11].activeSelf);

			// The fourth game is new, so +150 makes 1450, and its single icon is centred at x = 0.
			Send("KontrolaInstaliranih", "ProveriDobitak", "iiii");
			Assert.Equal(1450, CoinsKontroler.brojKoina);
			Assert.Equal("+150", Flow.rewardTextGames.text);
			Assert.Equal(new[] { "IkonicaReward3" }, Icons().Select(i => i.name));
			Assert.Equal(0f, Icons().Single().localPosition.x);
			EngineHost.Tap(new Vector3(360, 100, 0));

			// The same string again finds nothing unpaid: the coins stay at 1450, no dialog opens,
			// and game 3's paid flag is saved as i.
			Send("KontrolaInstaliranih", "ProveriDobitak", "iiii");
			Assert.Equal(1450, CoinsKontroler.brojKoina);
			Assert.False(Dijalog[11].activeSelf);
			Assert.Equal("i", PlayerPrefs.GetString("InstaliranaIgrica3"));
			Assert.Empty(Play.Errors());
		}

		/// <summary>
		/// Opens the newsletter from the shop and runs 0.1 s before returning the form component on
		/// Ekran[21].
		/// </summary>
		static EmailSubscription OpenNewsletter()
		{
			Send("KontrolaProtokaKrozEkrane", "UpaliShopZaCoins");
			Play.TapHud("item11Subscribe");
			EngineHost.RunSeconds(0.1f);
			return Ekran[21].GetComponent<EmailSubscription>();
		}

		static void SendForm(EmailSubscription form, string name, string email)
		{
			form.nameField.text = name;
			form.emailField.text = email;
			Play.TapHud("SendDugme");
			// The post goes to a real local server, so real time must pass. Frames run every 5 ms
			// while the loader shows, for at most 10 s, so a stuck request cannot hang the test.
			Stopwatch wait = Stopwatch.StartNew();
			while (form.loader.activeInHierarchy && wait.Elapsed.TotalSeconds < 10)
			{
				Thread.Sleep(5);
				EngineHost.Frame();
			}
		}

		[Fact]
		public void NewsletterPostsTheFormToTheListOfTheLanguageAndGives200Coins()
		{
			using NewsletterServer server = new NewsletterServer();
			Environment.SetEnvironmentVariable("UNITY_WWW_HOSTS", server.Hosts);
			Reach();
			// The mailing list follows the language: Srpski posts to LIST_ID_SERBIAN.
			PlayerPrefs.SetString("jezik", "Srpski");
			EmailSubscription form = OpenNewsletter();
			Assert.True(Ekran[21].activeSelf);
			Assert.Equal("Your name", ((UnityEngine.UI.Text)form.nameField.placeholder).text);

			SendForm(form, "Ana", "ana@posta.rs");

			// Exactly one subscription arrives, with the typed name and address. The form then
			// closes to the shop with a thanks dialog and 1000 + 200 = 1200 coins.
			Dictionary<string, string> sub = Assert.Single(server.subscriptions);
			Assert.Equal("Ana", sub["name"]);
			Assert.Equal("ana@posta.rs", sub["email"]);
			Assert.Equal("LIST_ID_SERBIAN", sub["list"]);
			Assert.True(Ekran[12].activeSelf);
			Assert.True(Dijalog[12].activeSelf);
			Assert.True(PlayerPrefs.HasKey("emailSubscribe"));
			Assert.Equal(1200, CoinsKontroler.brojKoina);
			// The shop's coin label catches up after one second.
			EngineHost.RunSeconds(1);
			Assert.Equal("1200", Play.Find("BrojCoinaShop").GetComponent<TextMesh>().text);
			Assert.Equal(1200, PlayerPrefs.GetInt("brojKoina"));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void NewsletterRefusesABadNameOrAddressAndKeepsTheFormOnAServerError()
		{
			using NewsletterServer server = new NewsletterServer();
			Environment.SetEnvironmentVariable("UNITY_WWW_HOSTS", server.Hosts);
			Reach();
			EmailSubscription form = OpenNewsletter();

			// Each row holds a name, an address and the error that must show. The cases are an
			// empty name, a digits-only name, an address with no dot after @, one with no @, one
			// with a digits-only local part, and one with a digit in the ending.
			foreach (string[] bad in new[] { new[] { "", "ana@posta.rs", "name" }, new[] { "123", "ana@posta.rs", "name" },
				new[] { "Ana", "ana@posta", "email" }, new[] { "Ana", "ana.posta.rs", "email" }, new[] { "Ana", "123@posta.rs", "email" }, new[] { "Ana", "ana@posta.r5", "email" } })
			{
				SendForm(form, bad[0], bad[1]);
				Assert.Equal(bad[2] == "name", form.errorName.activeSelf);
				Assert.Equal(bad[2] == "email", form.errorEmail.activeSelf);
			}
			// Editing the address hides its error on the next frame.
			form.emailField.text = "ana@posta.rsx";
			EngineHost.Frame();
			Assert.False(form.errorEmail.activeSelf);
			Assert.Empty(server.subscriptions);

			// A server error leaves the form open with its fields enabled, with no loader, no
			// dialog and no coins.
			server.answerError = true;
			SendForm(form, "Ana", "ana@posta.rs");
			Assert.True(Ekran[21].activeSelf);
			Assert.False(form.loader.activeSelf);
			Assert.True(form.nameField.enabled && form.emailField.enabled);
			Assert.False(Dijalog[12].activeSelf);
			Assert.Equal(1000, CoinsKontroler.brojKoina);

			// With no net the form is not posted, and Android shows a toast instead.
			Send("Komunikacija", "ProverioNet", "nema");
			SendForm(form, "Ana", "ana@posta.rs");
			Assert.Contains("ToastujPorukuNemaNet(sss)", Play.AndroidCalls());
			Assert.Empty(server.subscriptions);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void MiniGameButtonLoadsItsSceneAndThe50thPlayUnlocksItsAchievement()
		{
			// 49 plays are saved, so the next play is the 50th.
			Reach(() => PlayerPrefs.SetInt("brojFlappy", 49));
			// Picking an account lets the sign-in that runs when the menu opens succeed.
			PlayGamesPlatform.accountToPick = "igrac@posta.rs";
			Send("KontrolaProtokaKrozEkrane", "UpaliMiniGames");
			Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());

			// Igra7 loads 4flappy, counts the play and asks Android for the mini-game ads.
			Play.TapHud("Igra7");
			Assert.Equal("4flappy", Application.loadedLevelName);
			Assert.Equal(50, PlayerPrefs.GetInt("brojFlappy"));
			Assert.Contains("UcitajReklameMiniIgrice(flappy)", Play.AndroidCalls());
			Assert.Equal(new[] { "achievement_flappy_50" }, PlayGamesPlatform.Instance.unlockedAchievements);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void EachGameLoadsItsSceneCountsItsPlaysAndATiredPetGetsTheTiredDialog()
		{
			Reach(() => PlayerPrefs.SetInt("brojWatchOut", 49));
			Send("KontrolaProtokaKrozEkrane", "UpaliMiniGames");
			// Maps each button number to its scene. Each game is loaded, then the main scene is
			// reloaded, and two frames let the mini-games menu (Ekran[5]) come back.
			Dictionary<int, string> scenes = new Dictionary<int, string> { { 1, "11IksOks" }, { 2, "2smash" }, { 3, "9Wolf" }, { 4, "6jump" }, { 6, "7spikes" }, { 7, "4flappy" }, { 9, "8watchOut" }, { 10, "5foodDrop" } };
			foreach (KeyValuePair<int, string> game in scenes)
			{
				Play.TapHud("Igra" + game.Key);
				Assert.Equal(game.Value, Application.loadedLevelName);
				Application.LoadLevel(1);
				EngineHost.Frames(2);
				Assert.True(Ekran[5].activeSelf);
			}
			// WatchOut goes from 49 to 50 and each other counted game from 0 to 1, and no
			// achievement is recorded in this run.
			Assert.Equal(new[] { 50, 1, 1, 1, 1 }, new[] { "brojWatchOut", "brojJump", "brojSpikes", "brojFlappy", "brojFood" }.Select(k => PlayerPrefs.GetInt(k)));
			Assert.Empty(PlayGamesPlatform.Instance.unlockedAchievements);

			// Igra11 opens a room HUD in this scene, and Igra13 is opened by Android with its
			// number; neither loads a scene.
			Play.TapHud("Igra11");
			Assert.True(SobaHUD[11].activeSelf);
			Send("KontrolaProtokaKrozEkrane", "UpaliMiniGames");
			Play.TapHud("Igra13");
			Assert.Contains("OtvoriIgricu(13)", Play.AndroidCalls());
			Assert.Empty(Play.Errors());

			// A pet with bedroom energy 5 is too tired: Igra7 stays in level 1 and shows
			// Dijalog[2] flagged for mini-games, and the play is not counted.
			Reach(() => PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5));
			Send("KontrolaProtokaKrozEkrane", "UpaliMiniGames");
			Play.TapHud("Igra7");
			Assert.Equal(1, Application.loadedLevel);
			Assert.True(Dijalog[2].activeSelf);
			Assert.True(ToTiredDijalog.zaMiniGames);
			Assert.Equal(0, PlayerPrefs.GetInt("brojFlappy"));
			Assert.Empty(Play.Errors());
		}
	}
}
