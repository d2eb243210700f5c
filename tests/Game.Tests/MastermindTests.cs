// Job 28: Mastermind.
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MastermindTests
	{
		/// <summary>
		/// With seen set, both help prefs are marked so the help pages are skipped. A four-colour
		/// code turns the visit into a challenge, and then scene 12 loads.
		/// </summary>
		static void Enter(bool seen, params int[] code)
		{
			Play.MainScene();
			if (seen)
			{
				PlayerPrefs.SetString("MasterPrvi", "aa");
				PlayerPrefs.SetString("tutorijalMaster", "aaa");
			}
			if (code.Length == 4) Challenge(code);
			Load();
		}

		static void Challenge(params int[] code)
		{
			PlayerPrefs.SetInt("challenge", 1);
			for (int i = 0; i < 4; i++) PlayerPrefs.SetInt("boja" + (i + 1), code[i]);
		}

		static void Load()
		{
			EngineHost.LoadScene(12);
			EngineHost.Frame();
		}

		static void Tap(string name) { Play.Tap(Play.Find(name), MastermindScene.Kamera); }

		static void Line(params int[] colours)
		{
			foreach (int c in colours) Tap("Boja" + c);
			Tap("DugmeOK");
		}

		/// <summary>
		/// Counts the peg clones of that prefab under ParentZaTackice, over all rows.
		/// </summary>
		static int Pegs(string name) { return MastermindScene.Tabla.ParentZaTackice.GetComponentsInChildren<Transform>().Count(t => t.name == name + "(Clone)"); }

		static int[] HiddenCode()
		{
			Transform t = MastermindScene.Tabla.TatkoZaKombinaciju.transform;
			// Reads the digit at index 5 of each ball's name. For example "Lopta3(Clone)" gives
			// '3' - '0' = 3.
			return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name[5] - '0').ToArray();
		}

		[Fact]
		public void FirstVisitGoesThroughTheHelpPagesThenSolvesTheCodeForCoinsAndPoints()
		{
			Enter(false);
			Assert.True(MastermindScene.Tutorijal.activeSelf);
			Assert.False(MastermindScene.Meni.activeSelf);
			Assert.Equal("Mastermind 26", Play.Find("Tekst7").GetComponent<TextMesh>().text);
			for (int i = 0; i < 3; i++) Tap("DugmeForw");
			Assert.True(MastermindScene.Meni.activeSelf);

			Tap("PlayDugme");
			Assert.True(Play.Find("Objashnjenje").activeSelf);
			EngineHost.Tap(new Vector3(360, 700, 0));
			Assert.Null(GameObject.Find("Objashnjenje"));
			int[] code = HiddenCode();
			Assert.Equal(4, code.Length);

			// Each colour is shifted by one modulo 6, so no ball of the first guess is in the
			// right place.
			Line(code.Select(c => (c + 1) % 6).ToArray());
			EngineHost.RunSeconds(3);
			Line(code);
			// The whole seconds since load, minus one frame at 30 fps. With 5 seconds the score is
			// 100 + 10000 / 25 = 500.
			int seconds = (int)(Time.timeSinceLevelLoad - 1 / 30f);
			Assert.Equal(4, Pegs("CrnaTacka"));
			EngineHost.RunSeconds(2);

			int points = 100 + 10000 / (seconds * seconds);
			Assert.True(Play.Find("KrajHolder").activeSelf);
			// The first win pays 2 coins and logs the Facebook event with that amount.
			Assert.Equal("2", Play.Find("BrojCoina").GetComponent<TextMesh>().text);
			Assert.Equal(points.ToString(), Play.Find("Score").GetComponent<TextMesh>().text);
			Assert.Equal(1002, PlayerPrefs.GetInt("brojKoina"));
			Assert.Equal(points, PlayerPrefs.GetInt("skor"));
			Assert.Equal(1, PlayerPrefs.GetInt("pobede"));
			Assert.Contains("LogujFBDogadjajSaParametrom(OsvojioNovcice:MasterMind ,2)", Play.AndroidCalls());
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void PegsCountRightPlacesThenRightColoursEachCodeBallOnce()
		{
			Enter(true, 1, 1, 2, 3);
			Tap("PlayDugme");
			EngineHost.RunSeconds(1);
			Assert.Equal(new[] { 1, 1, 2, 3 }, HiddenCode());
			Assert.Equal(0, PlayerPrefs.GetInt("challenge"));

			// The code is 1,1,2,3. For example, 1,3,1,1 earns black 1 (first place), plus a white
			// for the 3 and a white for the one remaining 1, which is 1 and 2. 1,1,1,2 earns black
			// 2, and its leftover 1,2 against 2,3 adds one white.
			int[][] guesses = { new[] { 1, 3, 1, 1 }, new[] { 0, 0, 0, 0 }, new[] { 3, 2, 1, 1 }, new[] { 1, 1, 1, 2 }, new[] { 2, 2, 2, 2 } };
			int[][] pegs = { new[] { 1, 2 }, new[] { 0, 0 }, new[] { 0, 4 }, new[] { 2, 1 }, new[] { 1, 0 } };
			for (int i = 0; i < guesses.Length; i++)
			{
				int black = Pegs("CrnaTacka"), white = Pegs("BelaTacka");
				Line(guesses[i]);
				Assert.Equal(pegs[i], new[] { Pegs("CrnaTacka") - black, Pegs("BelaTacka") - white });
			}
			// Rows step up by 1.98. The fourth line's last white peg is at -6.57 + 3 × 1.98.
			Assert.True(new Vector3(-3.52f, -6.57f + 3 * 1.98f, 0) == MastermindScene.Tabla.ParentZaTackice.GetComponentsInChildren<Transform>().Last(t => t.name == "BelaTacka(Clone)").position);
			Assert.False(MastermindScene.Tabla.KrajHolder.activeSelf);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void ColoursFillTheFirstFreeSlotATappedBallIsTakenBackAndPauseStopsTime()
		{
			Enter(true, 0, 1, 2, 3);
			Tap("PlayDugme");
			Transform line = MastermindScene.Tabla.TatkoLinija[0];
			// Only four slots exist, so the fifth colour tapped is not placed.
			foreach (int c in new[] { 4, 5, 4, 5, 0 }) Tap("Boja" + c);
			Assert.Equal(4, line.childCount);
			Assert.True(Play.Find("DugmeOK").activeSelf);

			// Tapping a placed ball takes it back and hides the OK button. The next colour fills
			// the freed position at (-0.546, -6.2) as a new fifth child.
			Play.Tap(line.GetChild(1).gameObject, MastermindScene.Kamera);
			Assert.False(MastermindScene.Tabla.DugmeOK.activeSelf);
			Assert.False(line.GetChild(1).gameObject.activeSelf);
			Tap("Boja1");
			Assert.Equal("Lopta1(Clone)", line.GetChild(4).name);
			Assert.True(new Vector3(-0.546f, -6.2f, 0) == line.GetChild(4).position);

			Tap("DugmeOK");
			// OK moves up one row of 1.98. The guess 4,1,4,5 against 0,1,2,3 earns one black.
			// Pausing stops time and stores klik 1.
			Assert.True(new Vector3(-3.46f, -4.9f - 1.3f + 1.98f, 0) == MastermindScene.Tabla.DugmeOK.transform.position);
			Assert.Equal(1, Pegs("CrnaTacka"));
			Tap("DugmePauza");
			Assert.Equal(0, Time.timeScale);
			Assert.True(MastermindScene.Tabla.HolderPauza.activeSelf);
			Assert.False(MastermindScene.Tabla.HUD.activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("klik"));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void WinsRaiseTheStreakPayUpToFifteenAndSevenLinesLose()
		{
			Enter(true, 0, 0, 0, 0);
			Tap("PlayDugme");
			EngineHost.RunSeconds(1);
			Line(0, 0, 0, 0);
			EngineHost.RunSeconds(2);
			// The pay grows with the streak: 2 coins, then 3, then 15 once the streak is set to
			// 20, taking the balance from 1005 to 1020.
			Assert.Equal(1002, CoinsKontroler.brojKoina);
			int score = PlayerPrefs.GetInt("skor");

			Challenge(0, 0, 0, 0);
			Load();
			Assert.True(MastermindScene.Master.activeSelf);
			Assert.False(MastermindScene.Meni.activeSelf);
			EngineHost.RunSeconds(1);
			Line(0, 0, 0, 0);
			EngineHost.RunSeconds(2);
			Assert.Equal("3", Play.Find("BrojCoina").GetComponent<TextMesh>().text);
			Assert.Equal(1005, PlayerPrefs.GetInt("brojKoina"));
			Assert.True(PlayerPrefs.GetInt("skor") > score);

			Galavana.brojUzastopnihPobeda = 20;
			Challenge(0, 0, 0, 0);
			Load();
			EngineHost.RunSeconds(1);
			Line(0, 0, 0, 0);
			EngineHost.RunSeconds(2);
			Assert.Equal(1020, PlayerPrefs.GetInt("brojKoina"));
			int high = PlayerPrefs.GetInt("skor");

			Challenge(0, 0, 0, 0);
			Load();
			// Seven wrong lines lose the game. The board animation plays, the end panel opens at
			// about 2.1 s, the streak resets, the score shown equals the high score, skor returns
			// to 0 and no coins are paid.
			for (int i = 0; i < 7; i++) Line(1, 2, 3, 4);
			EngineHost.RunSeconds(1.9f);
			Assert.False(MastermindScene.Tabla.KrajHolder2.activeSelf);
			Assert.Equal("AnimacijaZaTablu", Play.Find("Tabla").GetComponent<Animation>().playing);
			EngineHost.RunSeconds(0.2f);
			Assert.True(MastermindScene.Tabla.KrajHolder2.activeSelf);
			Assert.Equal(0, Galavana.brojUzastopnihPobeda);
			Assert.Equal(high.ToString(), Play.Find("Score2").GetComponent<TextMesh>().text);
			Assert.Equal(high.ToString(), Play.Find("HighScore2").GetComponent<TextMesh>().text);
			Assert.Equal(high, PlayerPrefs.GetInt("high"));
			Assert.Equal(0, PlayerPrefs.GetInt("skor"));
			Assert.Equal(1020, PlayerPrefs.GetInt("brojKoina"));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void HelpPagesLeaderboardAppPauseAndExit()
		{
			Enter(false);
			// Back and Escape each step back one help page, and Back from the first page returns
			// to the menu.
			Tap("DugmeForw");
			Tap("DugmeForw");
			Tap("DugmeBack");
			Assert.True(Play.Find("Tutorial2").activeSelf);
			EngineHost.PressKey(KeyCode.Escape);
			Assert.True(Play.Find("Tutorial1").activeSelf);
			Tap("DugmeBack");
			Assert.True(MastermindScene.Meni.activeSelf);
			Tap("HowToDugme");
			Assert.True(Play.Find("Tutorial1").activeSelf);
			EngineHost.PressKey(KeyCode.Escape);

			GooglePlayGames.PlayGamesPlatform.accountToPick = "igrac";
			// The first leaderboard tap signs in and sets logovannagoogle. The second shows
			// "leaderboard_mastermind".
			Tap("LeaderboardDugme");
			Assert.Equal(1, PlayerPrefs.GetInt("logovannagoogle"));
			Tap("LeaderboardDugme");
			Assert.Equal(new[] { "leaderboard_mastermind" }, GooglePlayGames.PlayGamesPlatform.Instance.shownLeaderboards);

			Tap("PlayDugme");
			// An app pause during play shows the pause panel with klik 0, unlike the pause
			// button's 1. Escape then keeps time stopped.
			EngineHost.Pause(true);
			Assert.True(MastermindScene.Tabla.HolderPauza.activeSelf);
			Assert.False(MastermindScene.Tabla.HUD.activeSelf);
			Assert.Equal(0, PlayerPrefs.GetInt("klik"));
			Assert.Equal(0, Time.timeScale);
			EngineHost.PressKey(KeyCode.Escape);
			Assert.Equal(0, Time.timeScale);

			// After a relaunch the seen help opens straight on the menu. Exit shows the loader and
			// reaches level 1 within a second.
			Play.Relaunch();
			Play.Start();
			EngineHost.LoadScene(12);
			EngineHost.Frame();
			Assert.True(MastermindScene.Meni.activeSelf);
			Tap("ExitDugme");
			Assert.True(Play.Find("Loader").activeSelf);
			EngineHost.RunSeconds(1);
			Assert.Equal(1, Application.loadedLevel);
			Assert.Empty(Play.Errors());
		}
	}
}
