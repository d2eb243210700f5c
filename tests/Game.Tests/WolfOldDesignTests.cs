// Job 33: Wolf & Eggs, old design: the chooser, the Android side's entry, the stepped eggs,
// catching, penalties, game over, pause, the exit, A/B and sign-in menus.
using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class WolfOldDesignTests
	{
		/// <summary>
		/// Button names per chute, indexed 0 to 3 like the four crnoBelaJaja step arrays and the
		/// egg names.
		/// </summary>
		static readonly string[] trake = { "DugmeLG", "DugmeLD", "DugmeDG", "DugmeDD" };

		/// <summary>
		/// The script is looked up again on every access, because a scene reload replaces the
		/// object.
		/// </summary>
		static GlavnaSkriptaStariDizajn G { get { return Play.Find("OrtografskaKamera").GetComponent<GlavnaSkriptaStariDizajn>(); } }

		static void Ulaz() { Play.Find("Komunikacija").SendMessage("DaLiJeUlaz", ""); }

		static void Tap(string name) { Play.Tap(Play.Find(name), WolfOldScene.Kamera); }

		static string Tekst(string name) { return Play.Find(name).GetComponent<TextMesh>().text; }

		/// <summary>
		/// Counts log entries for one exact score value. The high-score test expects it twice after
		/// two games, so it tracks the stored best, not the game's own score.
		/// </summary>
		static int Skorova(int skor) { return EngineHost.Log.Count(l => l.Value == "Skor za VUCKA za slanje JE " + skor); }

		/// <summary>The Android side enters the game twice: the start screen, then play.</summary>
		static void Pokreni()
		{
			// The new old-design scene starts at level 0. The first DaLiJeUlaz shows the start
			// screen and the second starts play.
			Play.Fresh();
			Scenes.RegisterWolfOld();
			EngineHost.LoadScene(0);
			Ulaz();
			Ulaz();
		}

		/// <summary>Runs frames while the condition holds; a catching player moves the wolf to the chute whose last step is lit.</summary>
		static void Igraj(Func<bool> dok, bool hvata)
		{
			GlavnaSkriptaStariDizajn g = G;
			// Unlike the new-design helper, it stops silently after 30 * 120 = 3600 iterations
			// with no assert, so callers check the result themselves.
			for (int i = 0; i < 30 * 120 && dok(); i++)
			{
				// The chute about to drop its egg is the one whose fifth step, index 4, is lit. It
				// is -1 when none is lit.
				int traka = Array.FindIndex(new[] { g.crnoBelaJajaLG, g.crnoBelaJajaLD, g.crnoBelaJajaDG, g.crnoBelaJajaDD }, n => n[4].activeSelf);
				// A catching player taps that chute only if the basket is elsewhere; otherwise a
				// frame runs.
				if (hvata && traka >= 0 && traka != g.pozicijaKorpe) Tap(trake[traka]);
				else EngineHost.Frame();
			}
		}

		[Fact]
		public void ChoosingTheOldDesignAndPlayingToGameOver()
		{
			Play.Fresh();
			Scenes.RegisterWolfOld();
			// Level 2 holds the design chooser; choosing the old design stores "stari" and colours
			// its label red.
			EngineHost.LoadScene(2);
			Play.Tap(Play.Find("StariDizajn"), Camera.main);
			Assert.Equal("stari", PlayerPrefs.GetString("dizajn"));
			Assert.Equal(new Color(1, 0, 0), Play.Find("StariDizajnTxt").GetComponent<Renderer>().material.color);
			Play.Tap(Play.Find("Play"), Camera.main);
			Assert.Equal(0, Application.loadedLevel);

			Ulaz();
			GlavnaSkriptaStariDizajn g = G;
			Assert.True(g.InicijalniStartRoditeljGO.activeSelf);
			// On the start screen, pressing and releasing the button swaps its pressed and
			// standard graphics, but the wolf stays on the left.
			Vector3 dd = EngineHost.ScreenPointOf(Play.Find("DugmeDD"), WolfOldScene.Kamera);
			EngineHost.Press(dd);
			SkriptaZapritiskanjeDugmica izgled = g.GetComponent<SkriptaZapritiskanjeDugmica>();
			Assert.True(izgled.pressed_dugme_position_dd.activeSelf && !izgled.standard_dugme_position_dd.activeSelf);
			EngineHost.Release(dd);
			Assert.True(izgled.standard_dugme_position_dd.activeSelf && !izgled.pressed_dugme_position_dd.activeSelf);
			Assert.False(g.vuk_desno.activeSelf);
			Ulaz();
			Assert.False(g.InicijalniStartRoditeljGO.activeSelf);
			Assert.True(g.vuk_levo.activeSelf && g.ruka_lg.activeSelf);

			// Catch at least three, then stop catching so misses end the game.
			Igraj(() => g.brojacUhvacenihJaja < 3, true);
			Igraj(() => !g.tablaGameOver.activeSelf, false);
			int skor = g.brojacUhvacenihJaja;
			Assert.True(skor >= 3);
			Assert.Equal(skor.ToString(), Tekst("BrojUhvacenih"));
			Assert.True(g.brojacIspustenih >= 3);
			Assert.Equal(g.brojacIspustenih.ToString(), Tekst("BrojIspustenih"));
			Assert.All(g.penalPilici, p => Assert.True(p.activeSelf));
			// Game over stops time, and the stored high score equals this first game's score.
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(skor, PlayerPrefs.GetInt("TrenutniHighScoreStariDizajn"));
			Assert.Equal(1, Skorova(skor));
			Assert.True(Play.Find("Zvuci").transform.Find("GameOver").gameObject.activeSelf);

			// Releasing over xDugme on the game-over board returns to the chooser, level 2.
			EngineHost.Release(EngineHost.ScreenPointOf(Play.Find("xDugme"), WolfOldScene.Kamera));
			Assert.Equal(2, Application.loadedLevel);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void AnEggIsCaughtOnlyInTheWolfsOwnChute()
		{
			Pokreni();
			GlavnaSkriptaStariDizajn g = G;
			// A fresh egg is the first active one whose first child's local y is still above -5.
			Func<GameObject> novo = () => g.RoditeljJaja.transform.Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(j => j.activeSelf && j.transform.GetChild(0).localPosition.y > -5);
			Igraj(() => novo() == null, false);
			GameObject jaje = novo();
			int traka = int.Parse(jaje.name);
			GameObject[] koraci = new[] { g.crnoBelaJajaLG, g.crnoBelaJajaLD, g.crnoBelaJajaDG, g.crnoBelaJajaDD }[traka];
			// Tapping the other chute on the same side (XOR 1) moves the wolf to that side while
			// the egg is still on its first step, so it will be missed.
			Tap(trake[traka ^ 1]);
			Assert.True(koraci[0].activeSelf && !koraci[1].activeSelf);
			Assert.True(traka < 2 ? g.vuk_levo.activeSelf : g.vuk_desno.activeSelf);
			// Broken eggs are shown per side: chutes 0 and 1 on the left, 2 and 3 on the right.
			GameObject polomljeno = traka < 2 ? g.levoJajePolomljeno : g.desnoJajePolomljeno;
			Igraj(() => !polomljeno.activeSelf, false);
			Assert.False(jaje.activeSelf);
			// A missed egg keeps its lane-number name; only a caught egg is renamed.
			Assert.Equal(traka.ToString(), jaje.name);
			Assert.Equal("1", Tekst("BrojIspustenih"));
			Assert.True(g.penalPilici[0].activeSelf && !g.penalPilici[1].activeSelf);

			Igraj(() => novo() == null, false);
			jaje = novo();
			traka = int.Parse(jaje.name);
			Tap(trake[traka]);
			Igraj(() => jaje.activeSelf, false);
			Assert.Equal("uhvaceno", jaje.name);
			Assert.Equal(1, g.brojacUhvacenihJaja);
			Assert.Equal("1", Tekst("BrojUhvacenih"));
			// After a catch, that chute's last step is no longer lit.
			Assert.False((traka == 0 ? g.crnoBelaJajaLG : traka == 1 ? g.crnoBelaJajaLD : traka == 2 ? g.crnoBelaJajaDG : g.crnoBelaJajaDD)[4].activeSelf);
			Assert.True(Play.Find("Zvuci").transform.Find("UhvacenoJaje").gameObject.activeSelf);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void AMissCostsHalfWhileTheBonusAnimalShowsAndThreeEndTheGame()
		{
			Pokreni();
			GlavnaSkriptaStariDizajn g = G;
			Igraj(() => g.brojacIspustenih == 0, false);
			Assert.Equal(1f, g.brojacIspustenih);
			Assert.False(g.Zec.activeSelf);
			// A plain miss shows the penalty chick with no animation playing.
			Assert.Null(g.penalPilici[0].GetComponent<Animation>().playing);

			// Catching until the bonus animal appears, then not catching, makes the next miss a
			// half one.
			Igraj(() => !g.Zec.activeSelf, true);
			float pre = g.brojacIspustenih;
			Igraj(() => g.brojacIspustenih == pre, false);
			Assert.True(g.Zec.activeSelf);
			Assert.Equal(pre + 0.5f, g.brojacIspustenih);
			Assert.Equal(g.brojacIspustenih.ToString(), Tekst("BrojIspustenih"));
			// The blinking chick's index is the floored count; for example, 1.5 blinks
			// penaltyPilici[1].
			int trepce = (int)g.brojacIspustenih;
			Assert.Equal("PiloTreptAnimacija", g.penalPilici[trepce].GetComponent<Animation>().playing);
			Assert.Contains(new[] { g.PilistorciLevo, g.PilistorciDesno }, p => p.transform.GetChild(0).gameObject.activeSelf);

			Igraj(() => !g.krajIgre, false);
			Assert.True(g.brojacIspustenih >= 3);
			// At game over the egg parent is deactivated, and the board appears after a second.
			Assert.False(g.RoditeljJaja.activeSelf);
			EngineHost.RunSeconds(1);
			Assert.True(g.tablaGameOver.activeSelf);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void TheHighScoreIsKeptOnlyWhenBeaten()
		{
			Pokreni();
			PlayerPrefs.SetInt("TrenutniHighScoreStariDizajn", 2);
			// Catching five eggs beats the preset 2, so the stored best becomes this game's score.
			Igraj(() => G.brojacUhvacenihJaja < 5, true);
			Igraj(() => !G.tablaGameOver.activeSelf, false);
			int skor = G.brojacUhvacenihJaja;
			Assert.Equal(skor, PlayerPrefs.GetInt("TrenutniHighScoreStariDizajn"));

			// Restart reloads level 0, and one DaLiJeUlaz is enough, because the start screen is
			// skipped.
			Tap("Restart");
			Assert.Equal(0, Application.loadedLevel);
			Ulaz();
			Assert.False(G.InicijalniStartRoditeljGO.activeSelf);
			Igraj(() => !G.tablaGameOver.activeSelf, false);
			// The second game catches nothing, so the best stays and its log line appears a second
			// time.
			Assert.True(G.brojacUhvacenihJaja < skor);
			Assert.Equal(skor, PlayerPrefs.GetInt("TrenutniHighScoreStariDizajn"));
			Assert.Equal(2, Skorova(skor));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void PauseExitAndSignInMenus()
		{
			Pokreni();
			GlavnaSkriptaStariDizajn g = G;
			EngineHost.RunSeconds(2);
			Tap("Pauza");
			Assert.True(g.holderPauza.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			// Escape while paused closes the pause menu and resumes time; an application pause
			// reopens it.
			EngineHost.PressKey(KeyCode.Escape);
			Assert.False(g.holderPauza.activeSelf || g.exit_menu.activeSelf);
			Assert.Equal(1f, Time.timeScale);
			EngineHost.Pause(true);
			Assert.True(g.holderPauza.activeSelf);
			Tap("Nastavi");

			// Escape during play opens the exit menu and stops time; X closes it and resumes.
			EngineHost.PressKey(KeyCode.Escape);
			Assert.True(g.exit_menu.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			Tap("X");
			Assert.False(g.exit_menu.activeSelf);
			Assert.Equal(1f, Time.timeScale);

			Tap("Scores");
			Assert.True(g.leader_board_meni.activeSelf);
			// While not signed in, Google sets the flag that raises the leaderboard after log-in,
			// and goes back to the pause menu.
			Tap("Google");
			Assert.True(Play.Find("Komunikacija").GetComponent<SkriptaZaKomunikaciju>().podigniLeaderBoardNakonLogIn_a);
			Assert.True(g.holderPauza.activeSelf && !g.leader_board_meni.activeSelf);
			Tap("Nastavi");
			PlayerPrefs.SetInt("logovannagoogle", 1);
			// Once "logovannagoogle" is 1, Scores and Kruna no longer open the leaderboard menu.
			Tap("Scores");
			Assert.True(g.holderPauza.activeSelf && !g.leader_board_meni.activeSelf);
			Tap("Kruna");
			Assert.True(g.holderPauza.activeSelf && !g.leader_board_meni.activeSelf);
			Tap("Nastavi");

			// IgraB opens the A/B menu and stores 1 in "pustiponovo"; IgraA stores 0, and Potvrdi
			// reloads level 0 with a zero count.
			Tap("IgraB");
			Assert.True(g.dugme_A_B_meni.activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("pustiponovo"));
			Tap("X");
			Assert.Equal(1f, Time.timeScale);
			Tap("IgraA");
			Assert.Equal(0, PlayerPrefs.GetInt("pustiponovo"));
			Tap("Potvrdi");
			Assert.Equal(0, Application.loadedLevel);
			Assert.Equal(0, G.brojacUhvacenihJaja);
			Ulaz();

			g = G;
			PlayerPrefs.SetInt("logovannagoogle", 0);
			Igraj(() => !g.tablaGameOver.activeSelf, false);
			// The game-over board's sound button stores "ZvukUgasen" as 1 and shows its muted
			// icon.
			Tap("Zvuk");
			Assert.Equal(1, PlayerPrefs.GetInt("ZvukUgasen"));
			Assert.True(g.tablaGameOver.transform.Find("BezZvuka").gameObject.activeSelf);
			Tap("MoreApps");
			// While signed out, Kruna replaces the board with the leaderboard, and X brings the
			// board back.
			Tap("Kruna");
			Assert.True(g.leader_board_meni.activeSelf && !g.tablaGameOver.activeSelf);
			Tap("X");
			Assert.True(g.tablaGameOver.activeSelf);
			PlayerPrefs.SetInt("logovannagoogle", 1);
			Tap("Kruna");
			Assert.True(g.tablaGameOver.activeSelf && !g.leader_board_meni.activeSelf);
			// Escape on the board opens the exit menu over it; closing it leaves time stopped.
			EngineHost.PressKey(KeyCode.Escape);
			Assert.True(g.exit_menu.activeSelf && !g.tablaGameOver.activeSelf);
			Tap("X");
			Assert.True(g.tablaGameOver.activeSelf);
			Assert.Equal(0f, Time.timeScale);

			Tap("IgraB");
			// A press, not a release, on Potvrdi after IgraB loads level 1.
			EngineHost.Press(EngineHost.ScreenPointOf(Play.Find("Potvrdi"), WolfOldScene.Kamera));
			Assert.Equal(1, Application.loadedLevel);
			Assert.Empty(Play.Errors());
		}
	}
}
