// Job 29: the flappy game (scene "4flappy").
using F = Example.FlappyScene;
using GooglePlayGames;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Flappy scene tests. F aliases FlappyScene, which exposes the bird, camera, gates, upper
	/// poles and pause button.
	/// </summary>
	public class FlappyTests
	{
		/// <summary>
		/// The screen point used for every plain tap.
		/// </summary>
		static readonly Vector3 Prazno = new Vector3(100, 640, 0);

		static Rigidbody Telo { get { return F.Ptica.GetComponent<Rigidbody>(); } }

		static string Tekst(string name) { return Play.Find(name).GetComponent<TextMesh>().text; }

		static void Ucitaj()
		{
			Application.LoadLevel("4flappy");
			EngineHost.Frame();
		}

		/// <summary>
		/// Sends the bird's collider into gate trigger gate, then runs 1.6 s so passing and any
		/// recycling finish.
		/// </summary>
		static void Prodji(int gate)
		{
			EngineHost.Trigger(F.Prolaz[gate], F.Ptica.GetComponent<Collider>());
			EngineHost.RunSeconds(1.6f);
		}

		/// <summary>
		/// Colliding with upper pole 9 stands for every hit.
		/// </summary>
		static void Udari() { EngineHost.Trigger(F.Gore[9], F.Ptica.GetComponent<Collider>()); }

		[Fact]
		public void FirstTapStartsTapsFlapAGateScoresAndAHitEndsWithHighScoreCoinsAndTheReport()
		{
			Play.MainScene();
			PlayGamesPlatform.accountToPick = "igrac@posta.rs";
			Play.Find("GooglePlay").SendMessage("LogujSe", false);
			Ucitaj();
			Assert.True(Play.Find("Objashnjenje").activeSelf);
			// Before the first tap the explanation shows and the bird is kinematic.
			Assert.True(Telo.isKinematic);

			EngineHost.Tap(Prazno);
			Assert.False(Telo.isKinematic);
			Assert.Null(GameObject.Find("Objashnjenje"));
			Assert.True(F.Ptica.transform.position.x > 0 && F.Ptica.transform.position.y > 1);
			EngineHost.RunSeconds(0.5f);
			Assert.True(Telo.velocity.y < 0);

			EngineHost.Tap(Prazno);
			// A flap sets upward speed between 4 and 6 and tilts the picture 10–18°.
			Assert.InRange(Telo.velocity.y, 4f, 6f);
			Assert.InRange(Play.Find("MajmunSlika").transform.eulerAngles.z, 10f, 18f);
			Assert.True(F.Kamera.transform.position.x > 2.5f);

			Prodji(0);
			Assert.Equal("1", Tekst("Broj"));
			// A passed gate scores 1 and switches off its child 0.
			Assert.False(F.Prolaz[0].transform.GetChild(0).gameObject.activeSelf);

			Udari();
			Assert.True(Play.Find("KrajEkran").activeSelf);
			Assert.Null(GameObject.Find("HUD"));
			Assert.Null(GameObject.Find("MajmunSlika"));
			Assert.Equal(new[] { "1", "1", "1" }, new[] { Tekst("ScoreText"), Tekst("HighScoreText"), Tekst("coinsWon") });
			Assert.Equal(1, PlayerPrefs.GetInt("HighScoreFlappy"));
			// Coins and high score are saved at the end, one coin per point. In the next test 100
			// + 4 = 104, then 104 + 6 = 110.
			Assert.Equal(1001, PlayerPrefs.GetInt("brojKoina"));
			Assert.Equal(1, PlayGamesPlatform.Instance.bestScores["leaderboard_flappy"]);
			Assert.Contains("LogujFBDogadjajSaParametrom(OsvojioNovcice:FlappyElly,1)", Play.AndroidCalls());

			EngineHost.RunSeconds(1.1f);
			// After 1.1 s on the end screen the background animation stops, and a tap no longer
			// flaps.
			Assert.Equal(0f, Play.Find("Pozadina").GetComponent<Animator>().speed);
			EngineHost.Tap(Prazno);
			Assert.True(Telo.velocity.y < 0);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void AGateCountsOncePerPassPolesRecycleFromTheFourthPointAndTheHighScoreIsKeptOnlyWhenBeaten()
		{
			Play.Fresh();
			PlayerPrefs.SetInt("HighScoreFlappy", 5);
			PlayerPrefs.SetInt("brojKoina", 100);
			Ucitaj();
			EngineHost.Tap(Prazno);
			// A trigger followed by a pass on the same gate still counts only 1.
			EngineHost.Trigger(F.Prolaz[0], F.Ptica.GetComponent<Collider>());
			Prodji(0);
			Assert.Equal("1", Tekst("Broj"));
			for (int i = 1; i < 4; i++) Prodji(i);
			Assert.Equal("4", Tekst("Broj"));
			// After four points pole 0 has moved to x = 40 and gate 0's child is active again,
			// while pole 1 stays at 8.5.
			Assert.Equal(40f, Play.Find("Bandera0").transform.position.x, 3);
			Assert.True(F.Prolaz[0].transform.GetChild(0).gameObject.activeSelf);
			Assert.Equal(8.5f, Play.Find("Bandera1").transform.position.x, 3);

			Udari();
			// A second hit after the end changes nothing. Score 4 keeps the high score of 5 but
			// still pays 4 coins.
			Udari();
			Assert.Equal(new[] { "4", "5" }, new[] { Tekst("ScoreText"), Tekst("HighScoreText") });
			Assert.Equal(5, PlayerPrefs.GetInt("HighScoreFlappy"));
			Assert.Equal(104, PlayerPrefs.GetInt("brojKoina"));

			Ucitaj();
			EngineHost.Tap(Prazno);
			for (int i = 0; i < 6; i++) Prodji(i);
			Udari();
			Assert.Equal(new[] { "6", "6" }, new[] { Tekst("ScoreText"), Tekst("HighScoreText") });
			Assert.Equal(6, PlayerPrefs.GetInt("HighScoreFlappy"));
			Assert.Equal(110, PlayerPrefs.GetInt("brojKoina"));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void PauseButtonAndAppPauseStopTheGameButNotOnTheEndScreen()
		{
			Play.Fresh();
			Ucitaj();
			EngineHost.Press(EngineHost.ScreenPointOf(F.Pauza, F.Kamera));
			Assert.True(F.Pauza.GetComponent<Animator>().GetBool("dugmePritisnuto"));
			EngineHost.Release(EngineHost.ScreenPointOf(F.Pauza, F.Kamera));
			Assert.True(Play.Find("PauzaMeni").activeSelf);
			Assert.Equal(0f, Time.timeScale);
			Assert.Null(GameObject.Find("HUD"));
			// A tap while paused does not start the game.
			EngineHost.Tap(Prazno);
			Assert.True(Telo.isKinematic);

			Play.Fresh();
			Ucitaj();
			EngineHost.Tap(Prazno);
			EngineHost.Pause(true);
			Assert.True(Play.Find("PauzaMeni").activeSelf);
			Assert.Equal(0f, Time.timeScale);

			Play.Fresh();
			Ucitaj();
			EngineHost.Tap(Prazno);
			Udari();
			// On the end screen an app pause opens no menu, and Escape leaves time at 1.
			EngineHost.Pause(true);
			EngineHost.PressKey(KeyCode.Escape);
			Assert.Null(GameObject.Find("PauzaMeni"));
			Assert.Equal(1f, Time.timeScale);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void TheBackgroundFollowsScrollsAndFadesWithTheObstaclesToTheNextColour()
		{
			Play.Fresh();
			Ucitaj();
			EngineHost.Tap(Prazno);
			EngineHost.RunSeconds(2);
			// The camera leads the bird by 1.2–1.5 units, and the cloud texture has scrolled.
			Assert.InRange(F.Kamera.transform.position.x - F.Ptica.transform.position.x, 1.2f, 1.5f);
			Material oblaci = Play.Find("Oblaci").GetComponent<MeshRenderer>().material;
			Assert.InRange(oblaci.mainTextureOffset.x, 0.15f, 0.25f);

			Play.Find("Main Camera").SendMessage("PromeniBojuPozadine", 0);
			EngineHost.RunSeconds(1.2f);
			// Colour 2 is (2/24, 0.5, 1 - 2/24) ≈ (0.083, 0.5, 0.917). It is checked on the
			// background, pole 3 and the ground after 1.2 s.
			Color boja2 = new Color(2 / 24f, 0.5f, 1 - 2 / 24f);
			Assert.Equal(boja2.r, Play.Find("PozadinaBoja").GetComponent<SpriteRenderer>().color.r, 2);
			Assert.Equal(boja2.r, F.Gore[3].GetComponent<Renderer>().material.color.r, 2);
			Assert.Equal(boja2.b, Play.Find("Zemlja").GetComponent<Renderer>().material.color.b, 2);
			Assert.False(menjanjePozadineKamere.menjanjebojePrepreka);
			Assert.Empty(Play.Errors());
		}
	}
}
