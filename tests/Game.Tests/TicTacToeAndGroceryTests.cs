// Jobs 31 and 35: the tic-tac-toe menu (scene 11) and the grocery shop (scene 13).
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class TicTacToeAndGroceryTests
	{
		/// <summary>
		/// Taps an object through the main camera, which is where this scene's buttons are.
		/// </summary>
		static void Tap(string name) { Play.Tap(Play.Find(name), Camera.main); }

		static bool Active(string name) { return GameObject.Find(name) != null; }

		/// <summary>
		/// Builds the text the engine logs when SendMessage finds no method, so those errors can be
		/// expected exactly.
		/// </summary>
		static string NoReceiver(string method) { return "SendMessage " + method + " has no receiver!"; }

		[Fact]
		public void TicTacToeOpensFromTheMiniGamesMenuShowsThemesAndEscapeGoesBack()
		{
			Play.MainScene();
			// Opened through the mini-games menu, the game starts at its menu with Start shown.
			Play.OpenMiniGame(1);
			Assert.Equal("11IksOks", Application.loadedLevelName);
			EngineHost.Frame();
			Assert.True(Active("Meni") && Active("Start"));

			// Themes replaces the menu with the theme screen.
			Tap("Themes");
			Assert.True(Active("Teme"));
			Assert.False(Active("Meni"));

			// Escape logs the game's end to both analytics calls and returns to level 1 with the
			// mini-games menu open.
			EngineHost.PressKey(KeyCode.Escape);
			EngineHost.RunSeconds(1);
			Assert.Equal(1, Application.loadedLevel);
			Assert.True(Example.MainScene.Ekran[5].activeSelf);
			Assert.Contains("LogujFBDogadjaj(KrajMiniIgriceIksOks)", Play.AndroidCalls());
			Assert.Contains("LogujFlurryDogadjaj(KrajMiniIgriceIksOks)", Play.AndroidCalls());
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void TicTacToeStatsScreenTapsThatDoNothingAndEscapeWithoutKomunikacija()
		{
			Play.Fresh();
			// Loaded on its own, the scene has no Komunikacija, and the asserts below expect no
			// Android call.
			EngineHost.LoadScene(11);
			EngineHost.Frame();
			// The press lands on Stats and the release on Themes, and this split tap opens neither
			// screen. More, Share and a tap on an empty point also leave the menu as it is.
			EngineHost.Press(EngineHost.ScreenPointOf(Play.Find("Stats"), Camera.main));
			EngineHost.Release(EngineHost.ScreenPointOf(Play.Find("Themes"), Camera.main));
			Tap("More");
			Tap("Share");
			EngineHost.Tap(new Vector3(360, 1200, 0));
			Assert.True(Active("Meni"));
			Assert.False(Active("Teme") || Active("Statistika"));

			Tap("Stats");
			Assert.True(Active("Statistika"));
			Assert.False(Active("Meni"));
			// Opening Stats and tapping reset send messages that nothing receives here, which
			// gives the two errors expected at the end.
			Tap("DugmeReset1Play");
			Tap("CloseStats");
			Assert.True(Active("Meni"));
			Assert.False(Active("Statistika"));

			// Escape shows the loader without making any Android call.
			EngineHost.PressKey(KeyCode.Escape);
			Assert.True(Active("Loader"));
			Assert.Empty(Play.AndroidCalls());
			Assert.Equal(new[] { NoReceiver("PrikaziStatistiku"), NoReceiver("ResetujStatistiku1") }, Play.Errors());
		}

		/// <summary>
		/// Reads a saved int array, with 0 wherever a value is unset.
		/// </summary>
		static int[] Counts(string key, int length) { return PlayerPrefsX.GetIntArray(key, 0, length); }

		[Fact]
		public void GroceryShopBuysAnItemThatHopsIntoTheBasket()
		{
			Play.Fresh();
			// City start 2 skips the city and opens on category 8, NAPICI; Napred wraps from there
			// to category 0.
			PlayerPrefs.SetInt("grad_ukljucen_start", 2);
			EngineHost.LoadScene(13);
			TextMesh naslov = Play.Find("NaslovKategorije").GetComponent<TextMesh>();
			Assert.True(Active("Kategorija8") && Active("KorpaDugmici"));
			Assert.Equal("NAPICI", naslov.text);

			Tap("Napred");
			Assert.False(Active("Kategorija8"));
			Assert.Equal("TECNOSTI", naslov.text);
			GameObject item = Play.Find("Kategorija0").transform.Find("Namirnica2").gameObject;
			// Item 2 shows a price of 30 and 15%. Buying it takes 1000 - 30 = 970 and counts one
			// at namirnice[2].
			Assert.Equal(new[] { "30", "15%" }, item.GetComponentsInChildren<TextMesh>().Select(t => t.text));

			Tap("Namirnica2");
			Assert.Equal(970, PlayerPrefs.GetInt("broj_novcica"));
			Assert.Equal(1, Counts("namirnice", 94)[2]);
			Assert.Equal(1, Counts("namirnice", 94).Sum());
			// BraniKlikove blocks taps while the bought item hops into the basket. After 2 s the
			// item sits in a Dole slot and the block is gone.
			Assert.True(Active("BraniKlikove"));

			EngineHost.RunSeconds(2);
			Transform skace = Play.Find("SkaceUKorpu").transform;
			Assert.Equal(0, skace.childCount);
			Transform slot = Play.Find("Korpa").GetComponentsInChildren<Transform>().Single(t => t.name.StartsWith("Dole") && t.childCount == 1);
			Assert.Equal(slot.position, skace.position);
			Assert.False(Active("BraniKlikove"));
			// A second purchase fills a second slot.
			Tap("Namirnica0");
			EngineHost.RunSeconds(2);
			Assert.Equal(2, Play.Find("Korpa").GetComponentsInChildren<Transform>().Count(t => t.name.StartsWith("Dole") && t.childCount == 1));
			Assert.False(Active("BraniKlikove"));

			Tap("Izlaz");
			Assert.False(Active("Prodavnica"));
			// Each of the two purchases sends Osvezi_broj_novcica, which nothing receives in this
			// scene.
			Assert.Equal(new[] { NoReceiver("Osvezi_broj_novcica"), NoReceiver("Osvezi_broj_novcica") }, Play.Errors());
		}

		[Fact]
		public void GroceryShopRulesCityStartBrowsingLocksCoinsDrinksAndBlockedTaps()
		{
			Play.Fresh();
			EngineHost.LoadScene(13);
			// Without the city start the city shows and no category is active.
			Assert.True(Active("Grad"));
			Assert.DoesNotContain(Enumerable.Range(0, 9), c => Active("Kategorija" + c));

			PlayerPrefs.SetInt("grad_ukljucen_start", 2);
			PlayerPrefs.SetInt("broj_novcica", 35);
			EngineHost.LoadScene(13);
			TextMesh naslov = Play.Find("NaslovKategorije").GetComponent<TextMesh>();
			// From category 8, Nazad gives 7 (SLATKISI), two Napred give 0 (TECNOSTI), and Nazad
			// wraps back to 8.
			Tap("Nazad");
			Assert.Equal("SLATKISI", naslov.text);
			Tap("Napred");
			Tap("Napred");
			Assert.Equal("TECNOSTI", naslov.text);
			Tap("Nazad");
			Assert.Equal("NAPICI", naslov.text);

			// With 35 coins, the tap on item 3 and the split press buy nothing, and the log
			// contains Otvori shop.
			Tap("Namirnica3");
			EngineHost.Press(EngineHost.ScreenPointOf(Play.Find("Namirnica0"), Camera.main));
			EngineHost.Release(EngineHost.ScreenPointOf(Play.Find("Namirnica1"), Camera.main));
			Assert.Equal(35, PlayerPrefs.GetInt("broj_novcica"));
			Assert.Contains(EngineHost.Log, e => e.Value == "Otvori shop");
			// Item 2 at 30 coins leaves 5, and drinks are counted in napici, not in namirnice.
			Tap("Namirnica2");
			Assert.Equal(5, PlayerPrefs.GetInt("broj_novcica"));
			Assert.Equal(new[] { 0, 0, 1, 0, 0, 0, 0 }, Counts("napici", 7));
			Assert.Equal(0, Counts("namirnice", 94).Sum());

			// At nivo 1, two Napred reach POVRCE. The three taps spend 60 coins, and item 5 is
			// counted at index 12 + 5 = 17 in namirnice.
			PlayerPrefs.SetInt("nivo", 1);
			PlayerPrefs.SetInt("broj_novcica", 1000);
			EngineHost.LoadScene(13);
			Tap("Napred");
			Tap("Napred");
			Assert.Equal("POVRCE", Play.Find("NaslovKategorije").GetComponent<TextMesh>().text);
			Tap("Namirnica8");
			Tap("Namirnica5");
			Tap("Namirnica0");
			Assert.Equal(940, PlayerPrefs.GetInt("broj_novcica"));
			Assert.Equal(1, Counts("namirnice", 94)[12 + 5]);
			Assert.Equal(Enumerable.Repeat(NoReceiver("Osvezi_broj_novcica"), 2), Play.Errors());
		}
	}
}
