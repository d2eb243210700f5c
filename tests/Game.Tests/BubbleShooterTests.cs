// Job 34: the bubble shooter (KuglaIspaljivanje with KontrolaKugli, kontrolerEkrana, pauzaEkranbubble,
// KrajEkranbubble, Nisanjenje); BubbleScene.Shoot taps at an angle from the ball and runs the flight.
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Bubble shooter tests that drive the scene in three ways: BubbleScene.Shoot, direct
	/// UdarioKuglu hits on grid cells, and taps on named objects. Each test then checks ball
	/// counts, score texts, row counts, saved preferences and logged calls.
	/// </summary>
	public class BubbleShooterTests
	{
		/// <summary>
		/// P is the ball diameter. V is the vertical distance between row centres, P·sin 60° (about
		/// 0.866·P), which is the row step of a hexagonal packing.
		/// </summary>
		static readonly float P = BubbleScene.Precnik, V = P * Mathf.Sin(60f * Mathf.Deg2Rad);

		/// <summary>
		/// The grid's KontrolaKugli component; child 0 of its ekrani object serves as the end
		/// screen below.
		/// </summary>
		static KontrolaKugli Grid { get { return BubbleScene.Mreza.GetComponent<KontrolaKugli>(); } }

		static GameObject EndScreen { get { return Grid.ekrani.transform.GetChild(0).gameObject; } }

		static string Text(string name) { return Play.Find(name).GetComponent<TextMesh>().text; }

		static void Tap(string name) { Play.Tap(Play.Find(name), Camera.main); }

		/// <summary>Rows where no two touching balls share a colour.</summary>
		static string[] Mixed(int n) { return Enumerable.Range(0, n).Select(r => string.Concat(Enumerable.Range(0, 8).Select(k => (char)('0' + (k + 2 * r) % 5)))).ToArray(); }

		/// <summary>
		/// Sets the "tutorijal" preference to "vec", registers scene 14 under "BubbleShooter" with
		/// a builder that lays out the given rows, loads it, and runs one frame so the scene's
		/// start code has run before the test reads the grid.
		/// </summary>
		static void Load(params string[] rows)
		{
			PlayerPrefs.SetString("tutorijal", "vec");
			EngineHost.RegisterScene(14, "BubbleShooter", () => BubbleScene.Build(rows));
			EngineHost.LoadScene(14);
			EngineHost.Frame();
		}

		static Transform Cell(int r, int k)
		{
			// Cell k of row r sits at k·P across, with odd rows shifted P/2 right, and r·V down;
			// for example r = 1, k = 2 gives (2.5·P, -V). First throws when no child lies within
			// 0.05 of that spot, so asking for an empty cell fails the test right there.
			Vector3 at = new Vector3(k * P + (r % 2) * P / 2, -r * V, 0);
			return BubbleScene.Mreza.Cast<Transform>().First(t => Vector3.Distance(t.localPosition, at) < 0.05f);
		}

		/// <summary>
		/// Only balls with an enabled collider are counted, so balls that were cut loose and are
		/// still falling are left out.
		/// </summary>
		static int Balls() { return BubbleScene.Mreza.Cast<Transform>().Count(t => t.GetComponent<Collider>().enabled); }

		static void Hit(Transform ball, float dx, float dy, int colour)
		{
			// Reports a hit on the given ball, offset (dx, dy) from it, by an incoming ball of the
			// given colour index, then runs one frame so the result shows.
			Grid.UdarioKuglu(ball, dx, dy, colour);
			EngineHost.Frame();
		}

		/// <summary>
		/// The fire-ball tutorial part may still be up at the end, so it is tapped away before
		/// restarting when present.
		/// </summary>
		[Fact]
		public void OneGameFromTheFirstShotToTheEndScreen()
		{
			Play.MainScene();
			Application.LoadLevel("BubbleShooter");
			EngineHost.Frames(2);
			// The swap icon stays hidden until both opening tutorial parts are tapped; after that
			// the tutorial flag is off and the shooter ball is kinematic.
			GameObject zamena = BubbleScene.Kugla.GetComponent<KuglaIspaljivanje>().zamenaLopticaIcon;
			Assert.False(zamena.activeSelf);
			Tap("PrviDeo");
			Tap("DrugiDeoZamenaLoptica");
			Assert.True(zamena.activeSelf);
			Assert.False(kontrolerEkrana.aktivanTutorijal);
			Assert.True(BubbleScene.Kugla.GetComponent<Rigidbody>().isKinematic);

			// Each angled shot must change the ball count, and the shooter ball must be back at
			// its start position afterwards.
			Vector3 start = BubbleScene.Kugla.transform.position;
			foreach (float angle in new[] { 135f, 45f })
			{
				int balls = Balls();
				BubbleScene.Shoot(angle);
				Assert.NotEqual(balls, Balls());
				Assert.Equal(start, BubbleScene.Kugla.transform.position);
			}

			// Straight shots continue until the end screen shows; shots++ < 40 caps the loop, and
			// the assertion below requires more than four shots.
			int shots = 0;
			while (!EndScreen.activeSelf && shots++ < 40) BubbleScene.Shoot(90);
			EngineHost.RunSeconds(1);

			Assert.True(EndScreen.activeSelf && kontrolerEkrana.KrajIgre);
			Assert.True(KontrolaKugli.trenutniBrojRedova >= 13 && shots > 4);
			int score = PlayerPrefs.GetInt("LastScore");
			Assert.True(score > 0);
			Assert.Equal(score.ToString(), Text("Score"));
			Assert.Equal(score.ToString(), Text("LastScore"));
			Assert.Equal(score.ToString(), Text("BestScore"));
			Assert.Equal(score, PlayerPrefs.GetInt("BestScore"));
			Assert.Equal(1, KrajIgrice.BrojSmrti);
			Assert.Contains(EngineHost.Log, e => e.Value == "ScoreZaBubble" + score);

			if (GameObject.Find("DeoVatrenaKuglaTut") != null) Tap("DeoVatrenaKuglaTut");
			Tap("RestartDugme");
			EngineHost.Frame();
			Assert.Equal(14, Application.loadedLevel);
			Assert.Equal("0", Text("Score"));
			Assert.False(kontrolerEkrana.KrajIgre);
			Assert.Null(GameObject.Find("PrviDeo"));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void ABurstNeedsThreeTouchingBallsOfItsColourAndRowsComeDown()
		{
			// The single row "01133333" holds eight balls. A colour-0 ball placed below-left of
			// cell (0,1) lands at cell (1,0) and touches only one other 0, so nothing bursts: 9
			// balls, score 0, two rows.
			Play.Fresh();
			Load("01133333");

			Hit(Cell(0, 1), -P / 2, -V, 0);
			Assert.Equal(9, Balls());
			Assert.Equal("0", Text("Score"));
			Assert.Equal(2, KontrolaKugli.trenutniBrojRedova);

			// Cell (0,2) plus (P/2, -V) is cell (1,2). A colour-1 ball there joins the 1s at (0,1)
			// and (0,2), and all three burst: 9 + 1 - 3 = 7 balls and 30 points, which is 10 per
			// ball.
			Hit(Cell(0, 2), P / 2, -V, 1);
			Assert.Equal(7, Balls());
			Assert.Equal("30", Text("Score"));
			Assert.True(Play.Find("Zvezdice").activeSelf);

			Transform ceiling = Play.Find("CubeZidGore").transform;
			// Hitting the ceiling about 1.1·P from the left edge refills the slot at (0,1) that
			// the burst left empty.
			Hit(ceiling, Cell(0, 0).position.x + 1.1f * P - ceiling.position.x, -0.3f, 2);
			Assert.NotNull(Cell(0, 1));
			Transform first = Cell(0, 0);
			Hit(Cell(1, 0), 0, -P, 4);
			Hit(Cell(1, 0), 0, -P, 4);
			Assert.Equal(10, Balls());
			Assert.Equal(3, KontrolaKugli.trenutniBrojRedova);

			// After this shot the earlier balls have moved down one row (the first ball now sits
			// at -V), and a new top row of 8 appears, shifted P/2: 11 + 8 = 19 balls in four rows.
			Hit(Cell(0, 3), 0, -P, 2);
			Assert.Equal(19, Balls());
			Assert.Equal(4, KontrolaKugli.trenutniBrojRedova);
			Assert.Equal(-V, first.localPosition.y, 3);
			Transform[] top = BubbleScene.Mreza.Cast<Transform>().Where(t => t.localPosition.y > -0.01f).ToArray();
			Assert.Equal(8, top.Length);
			Assert.Equal(P / 2, top.Min(t => t.localPosition.x), 3);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void EveryBallCutFromTheTopFalls()
		{
			Play.Fresh();
			// The dots are left empty. Cells (2,0), (2,1) and (3,0) hang only from the left column
			// of 1s.
			Load("1...4...", "1...4...", "23..4...", "2.......");
			GameObject[] cut = { Cell(2, 0).gameObject, Cell(2, 1).gameObject, Cell(3, 0).gameObject };

			// The colour-1 ball fills (0,1) and bursts with (0,0) and (1,0). The three cut balls
			// fall with it, so 6 × 10 = 60 points, and only the three balls of the 4 column
			// remain.
			Hit(Cell(0, 0), P, 0, 1);

			Assert.Equal("60", Text("Score"));
			Assert.Equal(3, Balls());
			Assert.Equal(3, KontrolaKugli.trenutniBrojRedova);
			float y = cut[0].transform.position.y;
			EngineHost.RunSeconds(1);
			Assert.True(cut[0].transform.position.y < y - 2);
			Assert.All(cut, b => Assert.False(b.GetComponent<Collider>().enabled));
			EngineHost.RunSeconds(1.5f);
			// Unity's overloaded equality treats a destroyed object as null, so this checks that
			// the fallen balls were destroyed within the extra 1.5 s.
			Assert.All(cut, b => Assert.True(b == null));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void TheFireBallBurnsWhatItHitsAndItsNeighbours()
		{
			Play.Fresh();
			Load(Mixed(3));
			// Colour value 105 at cell (1,2) removes 7 of 24 balls for 70 points. Seven is the
			// struck ball plus its six neighbours in a three-row grid.
			Hit(Cell(1, 2), 0, -P, 105);
			Assert.Equal(24 - 7, Balls());
			Assert.Equal("70", Text("Score"));
			Assert.True(Play.Find("Krugovi").activeSelf);

			Play.Fresh();
			Load(Mixed(7));
			// Shots at 10°, 30°, … continue, for at most 12, until the preview ball shows the
			// "vatrena" sprite. The swap then loads that ball and opens its tutorial.
			for (int i = 0; i < 12 && Play.Find("Loptica2").GetComponent<SpriteRenderer>().sprite.name != "vatrena"; i++) BubbleScene.Shoot(i * 20 + 10);
			EngineHost.RunSeconds(0.5f);
			Tap("ZamenaLoptice");
			EngineHost.RunSeconds(0.5f);
			Assert.Equal("vatrena", BubbleScene.Kugla.GetComponent<SpriteRenderer>().sprite.name);
			Assert.True(Play.Find("VatraEfekat").activeSelf);
			Assert.True(kontrolerEkrana.aktivanTutorijal);
			Tap("DeoVatrenaKuglaTut");
			Assert.Null(GameObject.Find("DeoVatrenaKuglaTut"));
			Assert.False(kontrolerEkrana.aktivanTutorijal);

			int score = int.Parse(Text("Score"));
			BubbleScene.Shoot(90);
			Assert.True(int.Parse(Text("Score")) >= score + 30);
			Assert.True(PlayerPrefs.HasKey("tutVatrena"));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void TheBestScoreIsKeptOnlyWhenBeatenAndEverySecondEndAsksForAnAd()
		{
			Play.MainScene();
			PlayerPrefs.SetInt("BestScore", 20);
			string[] rows = Mixed(12);
			// Row 0 gets a gap at (0,2) between two 0s. Filling it with a 0 bursts three balls,
			// scoring 30 against the stored best of 20.
			rows[0] = "00.34012";
			Load(rows);

			Hit(Cell(0, 1), P, 0, 0);
			Assert.Equal("30", Text("Score"));
			// The test expects one straight shot to end this twelve-row game. The first end does
			// not call the ad, and the second calls it exactly once.
			BubbleScene.Shoot(90);
			EngineHost.RunSeconds(1);
			Assert.Equal("30", Text("LastScore"));
			Assert.Equal("30", Text("BestScore"));
			Assert.DoesNotContain("Reklame(KrajMiniIgriceBubble)", Play.AndroidCalls());

			Tap("RestartDugme");
			EngineHost.Frame();
			BubbleScene.Shoot(90);
			EngineHost.RunSeconds(1);
			Assert.Equal("0", Text("LastScore"));
			Assert.Equal("30", Text("BestScore"));
			Assert.Equal(30, PlayerPrefs.GetInt("BestScore"));
			Assert.Single(Play.AndroidCalls(), c => c == "Reklame(KrajMiniIgriceBubble)");

			GooglePlayGames.PlayGamesPlatform.accountToPick = "igrac";
			Tap("LeaderboardDugme");
			Tap("LeaderboardDugme");
			// The leaderboard is tapped twice but listed as shown only once.
			Assert.Equal(new[] { "leaderboard_bubble" }, GooglePlayGames.PlayGamesPlatform.Instance.shownLeaderboards);
			Tap("QuitDugme");
			EngineHost.RunSeconds(3);
			Assert.Equal(1, Application.loadedLevel);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void PauseAndItsMenuTheSwapAndTheWalls()
		{
			Play.Fresh();
			Load(Mixed(5));
			// A swap gives the shooter ball the sprite the preview showed.
			string next = Play.Find("Loptica2").GetComponent<SpriteRenderer>().sprite.name;
			Tap("ZamenaLoptice");
			EngineHost.RunSeconds(0.5f);
			Assert.Equal(next, BubbleScene.Kugla.GetComponent<SpriteRenderer>().sprite.name);

			BubbleScene.Shoot(20);
			Assert.True(Play.Find("Zvuk0").GetComponent<AudioSource>().isPlaying);
			// Mixed(5) has 40 balls; the 20° shot adds one without a burst.
			Assert.Equal(41, Balls());

			Tap("PauzaDugme");
			Assert.True(Play.Find("PauzaEkran").activeSelf);
			Assert.True(BubbleScene.Kugla.GetComponent<Rigidbody>().isKinematic);
			Assert.Equal(41, Balls());
			Assert.Equal(0f, Time.timeScale);
			// Escape closes the pause screen and restores time. An app pause sets the Pauza flag,
			// and Resume clears it.
			EngineHost.PressKey(KeyCode.Escape);
			Assert.Null(GameObject.Find("PauzaEkran"));
			Assert.Equal(1f, Time.timeScale);
			EngineHost.Pause(true);
			Assert.True(kontrolerEkrana.Pauza);
			Tap("ResumeDugme");
			Assert.False(kontrolerEkrana.Pauza);

			Tap("PauzaDugme");
			Tap("RestartDugme");
			EngineHost.Frame();
			// Restarting from the pause menu rebuilds the 40-ball grid at normal time.
			Assert.Equal(40, Balls());
			Assert.Equal(1f, Time.timeScale);
			Tap("PauzaDugme");
			Tap("QuitDugme");
			Assert.True(Play.Find("Loader").activeSelf);
			Assert.Equal(1f, Time.timeScale);
			Assert.Empty(Play.Errors());
		}
	}
}
