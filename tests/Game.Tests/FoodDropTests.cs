// Job 30: Food Drop.
using GooglePlayGames;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Food Drop tests that catch items on Majmun or drop them on Pod, then check the counters, end
	/// screen and saved totals.
	/// </summary>
	public class FoodDropTests
	{
		static Collider[] Items(string parent) { return Play.Find(parent).GetComponentsInChildren<BoxCollider>(); }

		/// <summary>
		/// Triggers the catcher or floor with the item, then runs one frame.
		/// </summary>
		static void Fall(string onto, Collider item)
		{
			EngineHost.Trigger(Play.Find(onto), item);
			EngineHost.Frame();
		}

		static string[] EndTexts(ImpactVocke v) { return new[] { v.ScoreText.text, v.HighScoreText.text, v.brojCoinaKraj.text }; }

		[Fact]
		public void CaughtFoodAndCoinsScoreUntilBadFoodEndsTheGameKeepingCoinsAndTheHighScore()
		{
			Play.MainScene();
			int coins = PlayerPrefs.GetInt("brojKoina");
			PlayGamesPlatform.accountToPick = "igrac@posta.rs";
			Play.OpenMiniGame(10);
			Assert.Equal("5foodDrop", Application.loadedLevelName);
			EngineHost.Frame();
			ImpactVocke pod = Play.Find("Pod").GetComponent<ImpactVocke>();
			Collider[] good = Items("OkVocke2"), bad = Items("PokvareneVocke2");

			Fall("Majmun", good[0]);
			// A catch shows Otvorena; after 0.3 s Zatvorena shows.
			Assert.True(Play.Find("Otvorena").activeSelf);
			EngineHost.RunSeconds(0.3f);
			Assert.True(Play.Find("Zatvorena").activeSelf);
			Fall("Majmun", good[1]);
			Fall("Majmun", good[2]);
			Fall("Pod", good[3]);
			Fall("Majmun", good[5]);
			// Four catches and one good item on the floor make score 4, misses "1/8" and coin
			// counter 2. Caught items are switched off.
			Assert.Equal("1/8", pod.PromashajiText.text);
			Assert.Equal("2", pod.brojCoina.text);
			Assert.False(good[0].gameObject.activeSelf);

			Fall("Majmun", bad[0]);

			Assert.True(pod.ZadnjiEkran.activeSelf);
			Assert.False(pod.HUD.activeSelf || pod.Vocke.activeSelf || pod.Kontrola.activeSelf);
			Assert.Equal(new[] { "4", "4", "2" }, EndTexts(pod));
			// Catching bad food ends the game, saves the 2 coins and high score 4, and reports 4
			// to the leaderboard.
			Assert.Equal(coins + 2, PlayerPrefs.GetInt("brojKoina"));
			Assert.Equal(4, PlayerPrefs.GetInt("HighScoreVocke"));
			Assert.Equal(4, PlayGamesPlatform.Instance.bestScores["leaderboard_food_drop"]);
			Assert.Contains("LogujFBDogadjajSaParametrom(OsvojioNovcice:FoodDrop,2)", Play.AndroidCalls());

			Application.LoadLevel(1);
			EngineHost.Frames(2);
			Assert.Equal(coins + 2, CoinsKontroler.brojKoina);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void TheEighthMissedGoodItemEndsTheGameAndALowerScoreKeepsTheHighScore()
		{
			Play.Fresh();
			PlayerPrefs.SetInt("HighScoreVocke", 10);
			PlayerPrefs.SetInt("brojKoina", 50);
			EngineHost.LoadScene(5);
			EngineHost.Frame();
			ImpactVocke pod = Play.Find("Pod").GetComponent<ImpactVocke>();
			Assert.Equal("10", pod.HighScoreText.text);
			Collider[] good = Items("OkVocke2");

			Fall("Majmun", good[2]);
			Fall("Pod", Items("PokvareneVocke2")[0]);
			// Bad food that hits the floor is not a miss.
			Assert.Equal("0/8", pod.PromashajiText.text);
			for (int i = 3; i < 10; i++) Fall("Pod", good[i]);
			Assert.Equal("7/8", pod.PromashajiText.text);
			Assert.False(pod.ZadnjiEkran.activeSelf);

			Fall("Pod", good[10]);

			// The eighth good item on the floor ends the game: score 1 from the one catch, high
			// score 10 kept, coins 50 + 1.
			Assert.True(pod.ZadnjiEkran.activeSelf);
			Assert.False(pod.HUD.activeSelf || pod.Vocke.activeSelf);
			Assert.Equal("", pod.PromashajiText.text);
			Assert.Equal(new[] { "1", "10", "1" }, EndTexts(pod));
			Assert.Equal(10, PlayerPrefs.GetInt("HighScoreVocke"));
			Assert.Equal(51, PlayerPrefs.GetInt("brojKoina"));

			Application.LoadLevel(5);
			EngineHost.Frames(2);
			pod = Play.Find("Pod").GetComponent<ImpactVocke>();
			Fall("Majmun", Items("PokvareneVocke2")[0]);
			// A game ended at once by bad food shows score 0, an empty coin text, and pays
			// nothing.
			Assert.Equal(new[] { "0", "10", "" }, EndTexts(pod));
			Assert.Equal(51, PlayerPrefs.GetInt("brojKoina"));
			Assert.Empty(Play.Errors());
		}
	}
}
