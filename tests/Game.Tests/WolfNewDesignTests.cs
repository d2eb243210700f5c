// Wolf & Eggs in its new design (the pet game's scene "9Wolf"): lanes, catches, misses, game over, pause, restart.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Example.WolfScene;

namespace Game.Tests
{
	public class WolfNewDesignTests
	{
		/// <summary>
		/// Lane objects indexed 0 to 3 in this order, which is also the order of Wolves. Egg names
		/// are parsed as these indices, so XOR 1 swaps 0↔1 and 2↔3, and XOR 2 swaps 0↔2 and 1↔3.
		/// </summary>
		static GameObject[] Lanes { get { return new[] { Igra.dugmeLG, Igra.dugmeLD, Igra.dugmeDG, Igra.dugmeDD }; } }
		static GameObject[] Wolves { get { return new[] { Igra.vukLG, Igra.vukLD, Igra.vukDG, Igra.vukDD }; } }

		/// <summary>From the pet game's mini-games screen into the game; the first tap closes its tutorial.</summary>
		static void Enter()
		{
			Play.MainScene();
			Play.OpenMiniGame(3);
			Assert.Equal("9Wolf", Application.loadedLevelName);
			Assert.True(Tutorijal.activeSelf);
			Assert.Equal(0, Time.timeScale);
			Play.Tap(Tutorijal, Kamera);
			Assert.False(Tutorijal.activeSelf);
			Assert.Equal(1, Time.timeScale);
		}

		static GameObject[] Eggs()
		{
			// Only active children with one-character names count as falling eggs. A caught egg is
			// renamed "uhvaceno" (see the catch test), so it drops out of this list.
			return Igra.RoditeljJaja.transform.Cast<Transform>().Select(t => t.gameObject).Where(g => g.activeInHierarchy && g.name.Length == 1).ToArray();
		}

		static void Wolf(int lane)
		{
			// Taps only when that lane's wolf is hidden, so a wolf already in place is not tapped
			// again every frame.
			if (!Wolves[lane].activeSelf) Play.Tap(Lanes[lane], Kamera);
		}

		static void Until(Func<bool> done)
		{
			// The loop is capped at 5000 frames, and the assert after it turns a condition that
			// never comes true into a test failure instead of a hang.
			for (int i = 0; i < 5000 && !done(); i++) EngineHost.Frame();
			Assert.True(done());
		}

		/// <summary>Plays until done: the wolf goes to the lane of the egg nearest the basket, or to the other height while not catching.</summary>
		static void Chase(Func<bool> done, Func<bool> catching)
		{
			for (int i = 0; i < 5000 && !done(); i++)
			{
				// The egg nearest the basket is the one whose first child has the lowest local y.
				GameObject egg = Eggs().OrderBy(e => e.transform.GetChild(0).localPosition.y).FirstOrDefault();
				// A catching player goes to the egg's lane. Otherwise the wolf goes to lane XOR 1,
				// so lane 2 becomes 3 and the egg is missed.
				if (egg != null) Wolf(catching() ? int.Parse(egg.name) : int.Parse(egg.name) ^ 1);
				EngineHost.Frame();
			}
			Assert.True(done());
		}

		static GameObject NextEgg()
		{
			GameObject[] before = Eggs();
			// A new egg is one that was not in the snapshot taken before waiting.
			Until(() => Eggs().Except(before).Any());
			return Eggs().Except(before).First();
		}

		/// <summary>
		/// Counts log entries equal to the whole text, so "ScoreZaWolfAndEggs4" does not match
		/// "ScoreZaWolfAndEggs40".
		/// </summary>
		static int Count(string text) { return EngineHost.Log.Count(l => l.Value == text); }

		[Fact]
		public void FromTheMiniGamesTheWolfCatchesEggsUntilThreeMissesEndTheGameThenRestarts()
		{
			Enter();
			// Coins are read before playing so the reward can be checked as a difference.
			int coins = PlayerPrefs.GetInt("brojKoina");
			Assert.True(Igra.vukLG.activeSelf);
			Assert.Equal("Eggs 50", Igra.HUD.transform.Find("Tekst4").GetComponent<TextMesh>().text);

			GameObject egg = NextEgg();
			Play.Tap(Igra.dugmePauza, Kamera);
			Vector3 at = egg.transform.GetChild(0).position;
			Assert.True(Pauza.gameObject.activeSelf);
			Assert.Equal(0, Time.timeScale);
			// Three seconds pass while paused, and the egg must not move at all.
			EngineHost.RunSeconds(3);
			Assert.Equal(at, egg.transform.GetChild(0).position);
			Play.Tap(Pauza.resumeButton, Kamera);
			Assert.False(Pauza.gameObject.activeSelf);
			Assert.Equal(1, Time.timeScale);

			// Catching only while fewer than 4 eggs are caught makes the final score exactly 4,
			// after which misses end the game.
			Chase(() => Kraj.gameObject.activeSelf, () => Igra.brojacUhvacenihJaja < 4);
			Assert.True(Igra.krajIgre && Igra.brojacIspustenih >= 3);
			Assert.True(Igra.cp0.activeSelf && Igra.cp1.activeSelf && Igra.cp2.activeSelf);
			Assert.False(Igra.HUD.activeSelf);
			// Score and high score both read 4, and the reward shown is 1 coin, matching the +1 to
			// "brojKoina" below.
			Assert.Equal(new[] { "4", "4", "1" }, new[] { Igra.scoreBrojText.text, Igra.highscoreBrojText.text, Igra.finalBrojCoinaText.text });
			Assert.Equal(coins + 1, PlayerPrefs.GetInt("brojKoina"));
			Assert.Equal(4, PlayerPrefs.GetInt("TrenutniHighScoreNoviDizajn"));
			Assert.Equal(1, Count("ScoreZaWolfAndEggs4"));
			Assert.Contains("LogujFBDogadjajSaParametrom(OsvojioNovcice:CollectEggs ,1)", Play.AndroidCalls());
			Assert.True(Play.Find("Zvuci").transform.Find("game_over").gameObject.activeSelf);

			// Restart reloads the same scene, but the tutorial stays closed and time keeps
			// running.
			Play.Tap(Kraj.restartButton, Kamera);
			Assert.Equal("9Wolf", Application.loadedLevelName);
			Assert.False(Tutorijal.activeSelf);
			Assert.Equal(1, Time.timeScale);
			Assert.Equal("0", Igra.brojUhvacenihJajaTXT.text);
			Assert.False(Igra.krajIgre);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void AnEggIsCaughtOnlyInTheWolfsLaneInsideTheCatchBox()
		{
			Enter();
			GameObject egg = NextEgg();
			// Lane XOR 2 is the same height on the other side, so the egg is missed.
			Wolf(int.Parse(egg.name) ^ 2);
			Until(() => !egg.activeSelf);
			Assert.Equal(0, Igra.brojacUhvacenihJaja);
			// The miss counter is a float because some misses count as half.
			Assert.Equal(1f, Igra.brojacIspustenih);
			Assert.True(Igra.cp0.activeSelf);
			Assert.True(Play.Find("SlomljenoJajePrefab(Clone)").activeSelf);

			egg = NextEgg();
			Wolf(int.Parse(egg.name));
			// One second after the wolf takes the right lane the egg is still falling, so a catch
			// needs the catch box and not just the lane.
			EngineHost.RunSeconds(1);
			Assert.True(egg.activeSelf);
			Until(() => !egg.activeSelf);
			Assert.Equal("uhvaceno", egg.name);
			Assert.Equal("1", Igra.brojUhvacenihJajaTXT.text);
			Assert.Equal(1f, Igra.brojacIspustenih);
			Assert.True(Play.Find("Zvuci").transform.Find("egg_collect").gameObject.activeSelf);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void AMissCostsALifeOrHalfWhileTheBonusAnimalShowsAndTheLimitEndsTheGameOnce()
		{
			Enter();
			// Never catching gives exactly one miss, with no half-miss graphics shown.
			Chase(() => Igra.brojacIspustenih > 0, () => false);
			Assert.Equal(1f, Igra.brojacIspustenih);
			Assert.False(Igra.pp0.activeSelf || Igra.cp1.activeSelf);

			// Catching only while the bonus animal is hidden makes the next miss happen while it
			// shows, so it adds 0.5: 1 + 0.5 = 1.5.
			Chase(() => Igra.brojacIspustenih > 1, () => !Igra.Zec.activeSelf);
			Assert.Equal(1.5f, Igra.brojacIspustenih);
			Assert.True(Igra.cp0.activeSelf && Igra.pp1.activeSelf);
			Assert.True(Play.Find("SlomljenoJaje_pola_pileta(Clone)").activeSelf);
			EngineHost.RunSeconds(0.6f);
			GameObject pile = Play.Find("Pilistorac(Clone)");
			// The chick spawned by the half-miss animates at speed 0.2.
			Assert.Equal(0.2f, pile.transform.GetChild(0).GetComponent<Animation>()["mrdajL"].speed);

			Chase(() => !Igra.Zec.activeSelf, () => true);
			// Two direct DeaktivirajObjekat calls take the count from 1.5 to 3.5, past the limit
			// of 3.
			Igra.SendMessage("DeaktivirajObjekat", new object[] { new GameObject("Slomljeno1"), 0.5f });
			Igra.SendMessage("DeaktivirajObjekat", new object[] { new GameObject("Slomljeno2"), 0.5f });
			Assert.Equal(3.5f, Igra.brojacIspustenih);
			Assert.True(Igra.krajIgre);
			// At game over the eggs are cleared at once; the end screen comes a second later.
			Assert.Empty(Eggs());
			EngineHost.RunSeconds(1);
			Assert.True(Kraj.gameObject.activeSelf);
			Assert.False(pile.activeSelf);
			// Only one score log entry and one Android event are expected, even though the limit
			// was crossed by two calls.
			Assert.Equal(1, EngineHost.Log.Count(l => l.Value.StartsWith("ScoreZaWolfAndEggs")));
			Assert.Single(Play.AndroidCalls(), c => c.StartsWith("LogujFBDogadjajSaParametrom"));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void TheHighScoreIsKeptOnlyWhenBeaten()
		{
			Enter();
			// A stored high score of 2 beats a score of 1, so it is kept. The logged value is that
			// high score, "ScoreZaWolfAndEggs2", not the score.
			PlayerPrefs.SetInt("TrenutniHighScoreNoviDizajn", 2);
			Chase(() => Kraj.gameObject.activeSelf, () => Igra.brojacUhvacenihJaja < 1);
			Assert.Equal(new[] { "1", "2" }, new[] { Igra.scoreBrojText.text, Igra.highscoreBrojText.text });
			Assert.Equal(2, PlayerPrefs.GetInt("TrenutniHighScoreNoviDizajn"));
			Assert.Equal(1, Count("ScoreZaWolfAndEggs2"));

			Play.Tap(Kraj.restartButton, Kamera);
			// The second round scores 3 and beats 2, so both texts and the stored value become 3.
			Chase(() => Kraj.gameObject.activeSelf, () => Igra.brojacUhvacenihJaja < 3);
			Assert.Equal(new[] { "3", "3" }, new[] { Igra.scoreBrojText.text, Igra.highscoreBrojText.text });
			Assert.Equal(3, PlayerPrefs.GetInt("TrenutniHighScoreNoviDizajn"));
			Assert.Equal(1, Count("ScoreZaWolfAndEggs3"));
			Assert.Empty(Play.Errors());
		}
	}
}
