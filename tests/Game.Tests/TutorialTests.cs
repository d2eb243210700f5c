// Job 23: the guided tour in scene 10, SkipTut, and EnergyKontrolerTutorijal's steps.
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using T = Example.TutorialScene;

namespace Game.Tests
{
	public class TutorialTests
	{
		/// <summary>
		/// HUD objects are hit through the HUD camera; room objects are hit through the 3D camera
		/// below.
		/// </summary>
		static void TapHud(GameObject target) { EngineHost.Tap(target, T.HudCamera); }

		static void Tap3D(GameObject target) { EngineHost.Tap(target, T.MainCamera); }

		/// <summary>
		/// Gives the screen point of a world position with depth dropped, for drags inside the
		/// room.
		/// </summary>
		static Vector3 Screen3D(Vector3 world) { Vector3 p = T.MainCamera.WorldToScreenPoint(world); return new Vector3(p.x, p.y, 0); }

		/// <summary>
		/// Reads the alpha of the dirt material's tint: 1 is fully dirty, 0 is clean.
		/// </summary>
		static float Dirt() { return T.Stroka.GetColor("_TintColor").a; }

		static void FirstRun()
		{
			// A fresh first start lands in the tutorial, level 10.
			Play.Fresh();
			Play.Start();
			Assert.Equal(10, Application.loadedLevel);
		}

		static void LoadsTheMainScene()
		{
			// The loader must be on, and level 1 gets up to 60 frames to load.
			Assert.True(T.Loader.activeSelf);
			for (int i = 0; i < 60 && Application.loadedLevel != 1; i++) EngineHost.Frame();
			Assert.Equal(1, Application.loadedLevel);
		}

		[Fact]
		public void TheTourRunsFromTheLivingRoomToTheMainScene()
		{
			FirstRun();
			// The tour starts in the living room with tip bubble 0 and only the living room's
			// button.
			Assert.True(T.SobaHUD[0].activeSelf && T.Soba3D[0].activeSelf && T.Bubbles[0].activeSelf);
			Assert.Equal("Tip 0", T.Bubbles[0].GetComponentInChildren<TextMesh>().text);
			Assert.True(T.RoomButtons[0].activeSelf);
			Assert.False(T.RoomButtons[1].activeSelf);

			// living room: hold on the belly
			Vector3 belly = EngineHost.ScreenPointOf(Play.Find("StomakColl"), T.MainCamera);
			// Holding for one second shows the kitchen button and bubble 1, sets gladanJe and
			// leaves smorenJe false.
			EngineHost.Press(belly);
			EngineHost.RunSeconds(1);
			EngineHost.Release(belly);
			Assert.True(T.RoomButtons[1].activeSelf && T.Bubbles[1].activeSelf);
			Assert.False(T.Bubbles[0].activeSelf);
			Assert.False(EnergyKontroler.smorenJe);
			Assert.True(EnergyKontroler.gladanJe);

			// kitchen: feed by tap, then drag the other plate to the mouth
			TapHud(T.RoomButtons[1]);
			Assert.True(T.SobaHUD[1].activeSelf && T.Soba3D[1].activeSelf && T.Bubbles[2].activeSelf);
			Assert.False(T.SobaHUD[0].activeSelf || T.Hands[0].activeSelf);
			GameObject hrana1 = Play.Find("Hrana1"), hrana2 = Play.Find("Hrana2");
			// Tapped food is eaten after one second: hunger ends, peeing begins, and the bathroom
			// button appears.
			TapHud(hrana1);
			EngineHost.RunSeconds(1);
			Assert.False(hrana1.activeSelf);
			Assert.True(T.RoomButtons[2].activeSelf && T.Bubbles[3].activeSelf);
			Assert.True(EnergyKontroler.pishkiMuSe && !EnergyKontroler.gladanJe);
			Vector3 start = hrana2.transform.position;
			Vector3 usta = EngineHost.ScreenPointOf(Play.Find("Usta"), T.HudCamera);
			// The second plate follows the drag while it is held. Released over the mouth, it
			// hides and goes back to where it started.
			EngineHost.Press(EngineHost.ScreenPointOf(hrana2, T.HudCamera));
			EngineHost.Move(usta);
			EngineHost.RunSeconds(0.3f);
			Assert.NotEqual(start, hrana2.transform.position);
			EngineHost.Release(usta);
			Assert.False(hrana2.activeSelf);
			Assert.Equal(start, hrana2.transform.position);

			// bathroom: the pet pees, gets dirty, is soaped and showered
			TapHud(T.RoomButtons[2]);
			Assert.True(T.SobaHUD[2].activeSelf && Play.Find("Korito").activeSelf);
			// Entering the bathroom plays animation 40 and ends the peeing. 8 s later the pet is
			// dirty with dirt at 1, and 2 s after that the soap hand shows.
			Assert.Equal(40, Play.Find("SlonceModel").GetComponent<Animator>().GetInteger("BrojAnimacije"));
			Assert.False(EnergyKontroler.pishkiMuSe);
			EngineHost.RunSeconds(8);
			Assert.True(T.Bubbles[4].activeSelf && EnergyKontroler.prljavJe);
			Assert.False(T.Bubbles[3].activeSelf);
			Assert.Equal(1f, Dirt());
			EngineHost.RunSeconds(2);
			Assert.True(Play.Find("RukaSapun").activeSelf);

			// Rubbing from the soap to x = 1.5 for one second leaves at least three foam blobs and
			// returns the soap to its local rest position.
			Vector3 rub = Screen3D(new Vector3(1.5f, 0, 0));
			EngineHost.Press(EngineHost.ScreenPointOf(T.Soap.gameObject, T.MainCamera));
			EngineHost.Move(rub);
			EngineHost.RunSeconds(1);
			EngineHost.Release(rub);
			int foam = T.Foam.childCount;
			Assert.True(foam >= 3);
			Assert.Equal(new Vector3(-0.02f, -0.03f, 0), T.Soap.localPosition);
			Assert.False(T.Bubbles[4].activeSelf);
			Assert.True(Play.Find("RukaKorito").activeSelf);

			// Tapping the tub starts the water after 3.2 s, and each foam blob hit by the water is
			// removed.
			Tap3D(Play.Find("Korito"));
			EngineHost.RunSeconds(3.2f);
			Assert.True(T.Water.activeSelf);
			foreach (Transform pena in T.Foam) pena.gameObject.SendMessage("OnParticleCollision", T.Water);
			EngineHost.Frame();
			Assert.Equal(0, T.Foam.childCount);
			EngineHost.RunSeconds(1);
			// Dirt fades from 1 to 0 over about 4.5 s. Then tiredness starts and the bedroom
			// button appears.
			Assert.True(Dirt() < 1f && Dirt() > 0f);
			EngineHost.RunSeconds(3.5f);
			Assert.Equal(0f, Dirt());
			Assert.False(EnergyKontroler.prljavJe);
			Assert.True(T.RoomButtons[3].activeSelf && T.Bubbles[5].activeSelf);
			Assert.True(EnergyKontroler.umoranJe);
			// after the bath the soap lathers again
			EngineHost.Press(EngineHost.ScreenPointOf(T.Soap.gameObject, T.MainCamera));
			EngineHost.Move(rub);
			EngineHost.RunSeconds(1);
			EngineHost.Release(rub);
			Assert.True(T.Foam.childCount > 0);

			// bedroom: the lamp puts the pet to sleep, it wakes, the lamp again opens the naming screen
			TapHud(T.RoomButtons[3]);
			Assert.True(T.SobaHUD[3].activeSelf && T.Soba3D[3].activeSelf);
			GameObject lampa = Play.Find("LampaCol");
			// The lamp dims the light to gray. 5.5 s later the pet sleeps with stars and is
			// rested, and 7 s after that it wakes. The lamp then lights white again and, after 1.2
			// s, opens the naming screen.
			Tap3D(lampa);
			Assert.Equal(Color.gray, RenderSettings.ambientLight);
			Assert.False(T.Bubbles[5].activeSelf);
			EngineHost.RunSeconds(5.5f);
			Assert.True(Play.Find("Zvezdice").activeSelf);
			Assert.False(EnergyKontroler.umoranJe);
			EngineHost.RunSeconds(7);
			Assert.True(Play.Find("BubbleProbudio").activeSelf);
			Tap3D(lampa);
			Assert.Equal(Color.white, RenderSettings.ambientLight);
			EngineHost.RunSeconds(1.2f);
			Assert.True(T.NameYourPat.activeSelf);
			Assert.Null(GameObject.Find("KontrolaAnimacijaAvatara"));

			// name the pet, then the reward and the level-up, each +100
			Assert.Equal("Elly", TouchScreenKeyboard.current.text);
			// The keyboard starts with Elly, and the typed name shows on the label at once.
			TouchScreenKeyboard.current.text = "Dumbo";
			EngineHost.Frame();
			Assert.Equal("Dumbo", Play.Find("ImeSlona").GetComponent<TextMesh>().text);
			// OK pays 100 (1100) and shows the reward dialog; its x pays 100 more (1200) and shows
			// the level-up.
			TapHud(Play.Find("OkDugme"));
			Assert.False(T.NameYourPat.activeSelf || TouchScreenKeyboard.current.active);
			Assert.True(T.RewardDialog.activeSelf);
			Assert.Equal(1100, PlayerPrefs.GetInt("brojKoina"));
			TapHud(T.RewardDialog.transform.Find("xDugme").gameObject);
			Assert.True(T.LevelUp.activeSelf);
			Assert.Equal(1200, PlayerPrefs.GetInt("brojKoina"));
			Assert.False(T.SobaHUD[3].activeSelf || T.SkipTut.activeSelf || T.RoomButtons[0].activeInHierarchy);
			// A tap at the centre before 4 s does nothing; after 4 s the same tap starts the
			// loader.
			EngineHost.Tap(new Vector3(360, 640, 0));
			Assert.False(T.Loader.activeSelf);
			EngineHost.RunSeconds(4);
			EngineHost.Tap(new Vector3(360, 640, 0));
			LoadsTheMainScene();

			Assert.Equal("Dumbo", PlayerPrefs.GetString("imeSlona"));
			Assert.True(PlayerPrefs.HasKey("PrikazaoReward"));
			// Every step from 1 to 11 is saved and logged once, in order. Substring(31) skips
			// LogujFBDogadjaj(Tutorijal:Korak (16 + 10 + 5 characters) to read the step number.
			for (int i = 1; i <= 11; i++) Assert.True(PlayerPrefs.HasKey("tutkorak" + i), "tutkorak" + i);
			string[] fb = Play.AndroidCalls().Where(c => c.StartsWith("LogujFBDogadjaj(Tutorijal:Korak")).ToArray();
			Assert.Equal(Enumerable.Range(1, 11), fb.Select(c => int.Parse(new string(c.Substring(31).TakeWhile(char.IsDigit).ToArray()))));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void SkipTutEndsTheTutorialFromTheLivingRoom()
		{
			FirstRun();
			// SkipTut writes the reward and tutorial keys, hides the HUD and loads the main scene,
			// with no coins added and no later step saved.
			TapHud(T.SkipTut);
			Assert.Equal("sadsa", PlayerPrefs.GetString("PrikazaoReward"));
			Assert.Equal("sss", PlayerPrefs.GetString("tutorijalSlonce"));
			Assert.False(T.Hud.activeSelf);
			LoadsTheMainScene();
			Assert.Equal(1000, PlayerPrefs.GetInt("brojKoina"));
			Assert.False(PlayerPrefs.HasKey("tutkorak2"));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void TheRewardDialogPaysAndClosesInATutorialSceneOpenedOnItsOwn()
		{
			Play.Fresh();
			// Loaded directly, the scene starts with 0 coins, so showing the reward dialog gives
			// 100.
			EngineHost.LoadScene(10);
			EngineHost.Frame();
			T.RewardDialog.SetActive(true);
			Assert.Equal(100, PlayerPrefs.GetInt("brojKoina"));
			TapHud(T.RewardDialog.transform.Find("xDugme").gameObject);
			Assert.True(T.LevelUp.activeSelf);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void SkipTutWorksInTheOtherRooms()
		{
			foreach (string room in new[] { "UpaliSobuKuhinju", "UpaliSobuKupatilo", "UpaliSobuSpavacu" })
			{
				// Each room starts from a fresh first run, and SkipTut there must still reach the
				// loader.
				FirstRun();
				Play.Find("KontrolaProtokaKrozEkrane").SendMessage(room);
				EngineHost.Frame();
				TapHud(T.SkipTut);
				Assert.True(T.Loader.activeSelf, room);
				Assert.True(PlayerPrefs.HasKey("PrikazaoReward"));
				Assert.Empty(Play.Errors());
			}
		}

		[Fact]
		public void AStepShowsTheNextButtonOnlyOnceAndOnlyWhenItsNeedIsThere()
		{
			FirstRun();
			EnergyKontrolerTutorijal energy = T.Energy;
			// With hunger cleared, eating shows no bathroom button, and washing a clean pet shows
			// no bedroom button.
			EnergyKontroler.gladanJe = false;
			energy.PojeoHranuTut();
			Assert.False(T.RoomButtons[2].activeSelf);
			energy.Opran();
			Assert.False(T.RoomButtons[3].activeSelf);

			// Stroking shows bubble 1 once; after the bubble is hidden by hand, a second stroke
			// does not bring it back.
			energy.Mazenje();
			T.Bubbles[1].SetActive(false);
			energy.Mazenje();
			Assert.False(T.Bubbles[1].activeSelf);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void NamingKeepsShortNamesCutsLongOnesAndIgnoresAnEmptyOne()
		{
			FirstRun();
			// A saved name fills both the label and the keyboard.
			PlayerPrefs.SetString("imeSlona", "Bimbo");
			T.NameYourPat.SetActive(true);
			EngineHost.Frame();
			TextMesh label = Play.Find("ImeSlona").GetComponent<TextMesh>();
			Assert.Equal("Bimbo", label.text);
			Assert.Equal("Bimbo", TouchScreenKeyboard.current.text);

			// An empty name keeps Bimbo. A 20-letter name is saved cut to its first 13 letters,
			// while the label keeps showing Bimbo.
			TouchScreenKeyboard.current.text = "";
			EngineHost.Frame();
			Assert.Equal("Bimbo", PlayerPrefs.GetString("imeSlona"));
			Assert.Equal("Bimbo", label.text);

			TouchScreenKeyboard.current.text = "Abcdefghijklmnopqrst";
			EngineHost.Frame();
			Assert.Equal("Abcdefghijklm", PlayerPrefs.GetString("imeSlona"));
			Assert.Equal("Bimbo", label.text);

			TouchScreenKeyboard.current.text = "Ana";
			EngineHost.Frame();
			// Edit reopens the keyboard with the current text.
			TapHud(Play.Find("EditDugme"));
			Assert.Equal("Ana", TouchScreenKeyboard.current.text);

			// with the reward already shown, closing goes straight to the loader
			PlayerPrefs.SetString("PrikazaoReward", "sadsa");
			// Closing now saves step 11 without step 10 and pays nothing, which leaves 1000 coins.
			TapHud(T.NameYourPat.transform.Find("xDugme").gameObject);
			Assert.False(T.RewardDialog.activeSelf);
			Assert.True(PlayerPrefs.HasKey("tutkorak11"));
			Assert.False(PlayerPrefs.HasKey("tutkorak10"));
			LoadsTheMainScene();
			Assert.Equal(1000, PlayerPrefs.GetInt("brojKoina"));
			Assert.Empty(Play.Errors());
		}
	}
}
