// Jobs 19-22: the decor screens, the piano room and the pet's listening, the photo booth with the
// photos screen, and the room helpers.
using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Main-scene room tests covering the decor shop screens, the piano room, the pet's listening,
	/// the photo booth and share screen, and room helpers. They check texts, preferences, coins,
	/// materials and the logged Android calls.
	/// </summary>
	public class DecorAndMediaTests
	{
		/// <summary>
		/// Starts a fresh main scene at the given player level with the "tutorijalSlonce"
		/// preference set to "vec", and requires level 1 to be loaded.
		/// </summary>
		static void MainSceneAt(int level)
		{
			Play.Fresh();
			PlayerPrefs.SetString("tutorijalSlonce", "vec");
			PlayerPrefs.SetInt("TrenutniLevel", level);
			Play.Start();
			Assert.Equal(1, Application.loadedLevel);
		}

		/// <summary>
		/// Sends the named message to the main scene's flow object, then runs one frame so the
		/// screen it switches on is built.
		/// </summary>
		static void Open(string upali)
		{
			MainScene.Flow.SendMessage(upali);
			EngineHost.Frame();
		}

		static bool Shown(string name) { return GameObject.Find(name) != null; }

		/// <summary>
		/// Loads a room texture by path under MenjanjeSoba. Later checks use Assert.Same, so they
		/// compare the exact loaded object.
		/// </summary>
		static Texture Tex(string path) { return Resources.Load("MenjanjeSoba/" + path) as Texture; }

		/// <summary>The photo folder: the one folder the game made in its data folder.</summary>
		static string Photos { get { return Directory.GetDirectories(Application.persistentDataPath).Single(); } }

		/// <summary>
		/// The number is appended after "Photo0", so Photo(6) is ".../Photo06.png".
		/// </summary>
		static string Photo(int n) { return Photos + "/Photo0" + n + ".png"; }

		/// <summary>Runs with a small screen, so photos stay small.</summary>
		static void SmallScreen(Action run)
		{
			// The 72×128 size applies only while run executes.
			Screen.width = 72;
			Screen.height = 128;
			try
			{
				run();
			}
			finally
			{
				// Restoring in finally resets 720×1280 even when an assertion inside run fails, so
				// later tests see the normal screen.
				Screen.width = 720;
				Screen.height = 1280;
			}
		}

		[Fact]
		public void DecorScreenCountsNewItemsBuysForCoinsUnlocksEarlyAndKeepsTheLook()
		{
			// Level 30 and 3000 coins. The decor HUD starts with new-item counts of 1 for wall, 1
			// for floor and 3 for carpet.
			MainSceneAt(30);
			CoinsKontroler.brojKoina = 3000;
			Play.TapHud("DecorDugme");
			DecorDnevnaSoba decor = (DecorDnevnaSoba)MainScene.Decor[0];
			Assert.True(MainScene.SobaHUD[4].activeInHierarchy);
			Assert.Equal(new[] { "1", "1", "3" }, new[] { decor.brojTXTZid.text, decor.brojTXTPod.text, decor.brojTXTTepih.text });
			Assert.True(Shown("IzabranoDugme"));

			Play.TapHud("TepihDuggme");
			// Opening an unlocked carpet previews texture 5 at price 200 and lowers the carpet's
			// new-item count from 3 to 2.
			Assert.True(Shown("OtkljucanoDuggme") && decor.NewStuff.activeSelf);
			Assert.Equal("200", decor.cenaItemaText.text);
			Assert.Equal("2", decor.brojTXTTepih.text);
			Assert.Same(Tex("Dnevna/PaterniTepihDnevna/5"), decor.TepihMat.mainTexture);
			Play.TapHud("OtkljucanoDuggme");
			// Buying charges 3000 - 200 = 2800 and stores selection 5.
			Assert.Equal(2800, CoinsKontroler.brojKoina);
			Assert.Equal(5, PlayerPrefs.GetInt("SelektovanTepihDnevna"));
			Assert.True(Shown("IzabranoDugme"));

			Play.TapHud("ZidDuggme");
			Play.TapHud("ZidDuggme");
			Assert.True(Shown("ZakljucanoDuggme"));
			// The second wall item unlocks at level 34, above the current 30. Buying it early
			// through the dialog costs 2800 - 1600 = 1200 coins.
			Assert.Equal("34", decor.unlocksAtText.text);
			Play.TapHud("ZakljucanoDuggme");
			Assert.True(MainScene.Dijalog[4].activeSelf);
			Play.TapHud("BuyNowDugme");
			Assert.Equal(1600, CoinsKontroler.brojKoina);
			Assert.Equal(2, PlayerPrefs.GetInt("SelektovanZidDnevna"));
			Assert.True(Shown("IzabranoDugme") && decor.dodaciZaZidove[2].activeSelf);

			Play.TapHud("CloseDuggme");
			// After closing, the room's wall and carpet materials show the two bought textures.
			Assert.True(MainScene.SobaHUD[0].activeSelf);
			Assert.Same(Tex("Dnevna/PaterniZid/2"), Play.Find("ZidMat").GetComponent<MeshRenderer>().sharedMaterial.mainTexture);
			Assert.Same(Tex("Dnevna/PaterniTepihDnevna/5"), Play.Find("TepihMat").GetComponent<MeshRenderer>().sharedMaterial.mainTexture);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void BoughtItemsApplyFreeLaterShortCoinsOpenTheDialogAndEachScreenDressesItsRoom()
		{
			MainSceneAt(6);
			// Level 6 with 300 coins. The fridge costs 250 and leaves 50.
			CoinsKontroler.brojKoina = 300;
			Play.TapHud("KuhinjaSobaDugme");
			Play.TapHud("DecorDugme");
			DecorKuhinjaSoba kuhinja = (DecorKuhinjaSoba)MainScene.Decor[1];
			Play.TapHud("FriziderDuggme");
			Assert.Equal("250", kuhinja.cenaItemaText.text);
			Play.TapHud("OtkljucanoDuggme");
			Assert.Equal(50, CoinsKontroler.brojKoina);
			Play.TapHud("StrelicaLevoDuggme");
			Play.TapHud("UpaljenoDuggme");
			Assert.Equal(0, PlayerPrefs.GetInt("SelektovanFriziderKuhinja"));
			Play.TapHud("StrelicaDesnoDuggme");
			// Switching back to the bought fridge selects it without charging again; coins stay
			// 50.
			Play.TapHud("UpaljenoDuggme");
			Assert.Equal(1, PlayerPrefs.GetInt("SelektovanFriziderKuhinja"));
			Assert.Equal(50, CoinsKontroler.brojKoina);
			Play.TapHud("ZidDuggme");
			Assert.Equal("200", kuhinja.cenaItemaText.text);
			Play.TapHud("OtkljucanoDuggme");
			// The 200-coin wall costs more than the 50 held, so the not-enough dialog opens and no
			// coins are taken.
			Assert.True(MainScene.Dijalog[3].activeSelf);
			Assert.Equal(50, CoinsKontroler.brojKoina);
			Play.TapHud("xDugmeNotEnough");
			Play.TapHud("CloseDuggme");
			Assert.True(MainScene.SobaHUD[1].activeSelf);
			Assert.True(MainScene.Frizideri[1].activeSelf && !MainScene.Frizideri[0].activeSelf);
			// The wall preview reverts to texture 0 because it was never bought.
			Assert.Same(Tex("Kuhinja/PaterniZid/0"), kuhinja.ZidMat.mainTexture);

			Play.TapHud("KupatiloSobaDugme");
			Play.TapHud("DecorDugme");
			float[] x = new[] { "ZidDuggme", "PodDuggme", "TepihDuggme", "VrataDuggme" }.Select(n => Play.Find(n).transform.position.x - 100).ToArray();
			// The four bathroom buttons sit symmetrically around x = 100, at ±0.70 and ±2.11.
			Assert.Equal(new[] { -2.11f, -0.70f, 0.70f, 2.11f }, x.Select(v => (float)Math.Round(v, 2)));
			DecorKupatiloSoba kupatilo = (DecorKupatiloSoba)MainScene.Decor[2];
			Play.TapHud("VrataDuggme");
			Assert.Same(Tex("Kupatilo/Vrata/9"), kupatilo.VrataMat.mainTexture);
			Play.TapHud("CoinsHolderDuggme");
			Assert.True(MainScene.Ekran[12].activeSelf);
			// Leaving through the coin holder opens screen 12 and drops the door preview back to
			// texture 0.
			Assert.Same(Tex("Kupatilo/Vrata/0"), kupatilo.VrataMat.mainTexture);

			Open("UpaliSobuSpavacu");
			Play.TapHud("DecorDugme");
			DecorSpavacaSoba spavaca = (DecorSpavacaSoba)MainScene.Decor[3];
			Assert.Equal("1", spavaca.notifLampa.transform.GetChild(1).GetComponent<TextMesh>().text);
			Play.TapHud("LampaDuggme");
			// Opening the lamp clears its "1" notification and dresses lamp 1 in the screen's
			// preview objects. The room itself still shows lamp 0 after closing.
			Assert.True(spavaca.LampeDress[1].activeSelf && spavaca.LampePravi[1].activeSelf);
			Assert.False(spavaca.notifLampa.activeSelf);
			Play.TapHud("CloseDuggme");
			Assert.True(MainScene.SobaHUD[3].activeSelf);
			Assert.True(MainScene.Lampe[0].activeSelf && !MainScene.Lampe[1].activeSelf);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void PianoKeysPlayByTouchAndTheRoomPaysEveryFifteenSeconds()
		{
			MainSceneAt(1);
			int coins = CoinsKontroler.brojKoina;
			Open("UpaliHowToPlay");
			Play.TapHud("PlayPianoDugme");
			SviranjeSoba piano = MainScene.Piano;
			// The pet animator is off while the piano is idle.
			EngineHost.RunSeconds(0.2f);
			Assert.False(MainScene.PetAnimator.enabled);

			EngineHost.Press(EngineHost.ScreenPointOf(Play.Find("Nota3"), MainScene.HudCamera));
			// Key "Nota3" maps to index 2. Pressing it plays that note, swaps its active sprite,
			// starts the pet animating and emits one right-side particle.
			Assert.True(piano.Note[2].isPlaying && piano.NoteAktivne[2].activeSelf && !piano.NoteNeaktivne[2].activeSelf);
			Assert.True(MainScene.PetAnimator.enabled);
			Assert.Equal(1, piano.parDesno.emitted);
			Vector3 nota4 = EngineHost.ScreenPointOf(Play.Find("Nota4"), MainScene.HudCamera);
			EngineHost.Move(nota4);
			// Sliding onto "Nota4" moves play to index 3 and deactivates index 2.
			Assert.True(piano.Note[3].isPlaying && piano.NoteAktivne[3].activeSelf && !piano.NoteAktivne[2].activeSelf);
			EngineHost.Release(nota4);
			EngineHost.RunSeconds(0.5f);
			Assert.True(piano.NoteAktivne.All(n => !n.activeSelf));
			Assert.False(MainScene.PetAnimator.enabled);

			EngineHost.RunSeconds(15);
			// Playing pays 5 coins every 15 s, for 10 after 30 s.
			Assert.Equal(coins + 5, CoinsKontroler.brojKoina);
			EngineHost.RunSeconds(15);
			Assert.Equal(coins + 10, CoinsKontroler.brojKoina);

			EngineHost.Press(EngineHost.ScreenPointOf(Play.Find("CloseSviranjeDuggme"), MainScene.HudCamera));
			EngineHost.Release(Input.mousePosition);
			Assert.True(MainScene.SobaHUD[0].activeSelf && MainScene.PetAnimator.enabled);
			EngineHost.RunSeconds(16);
			// the two payouts' fun (10 care points on the 10 at start) reach level 2, which pays its reward
			Assert.Equal(2, LevelKontroler.level);
			Assert.Equal(coins + 10 + MainScene.Levels.nizItema[1].brNovcica, CoinsKontroler.brojKoina);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void ThePetListensWhenTheIdleAsksAndRepeatsWhatThePlayerSaid()
		{
			MainSceneAt(1);
			GameObject slusanje = MainScene.Pet.objekatZaSlushanje;
			for (int i = 0; i < 600 && !slusanje.activeSelf; i++) EngineHost.Frame();
			// Up to 600 frames are allowed for the idle behaviour to open listening with the
			// default microphone recording.
			Assert.True(slusanje.activeSelf && Microphone.IsRecording(null));

			EngineHost.Speak(0.5f, 1.5f);
			EngineHost.Frames(3);
			Assert.True(slusanjeIsmaranje.snima);
			// Animation 57 runs while the pet records. It switches to 58 for the repeat, and a log
			// entry starting "Snimio je 1.4" is written.
			Assert.Equal(57, MainScene.PetAnimator.GetInteger("BrojAnimacije"));
			EngineHost.RunSeconds(2);
			Assert.Equal(58, MainScene.PetAnimator.GetInteger("BrojAnimacije"));
			Assert.True(slusanje.activeSelf);
			Assert.Contains(EngineHost.Log, e => e.Value.StartsWith("Snimio je 1.4"));
			EngineHost.RunSeconds(1.6f);
			Assert.False(slusanje.activeSelf);
			Assert.NotEqual(58, MainScene.PetAnimator.GetInteger("BrojAnimacije"));

			for (int i = 0; i < 600 && !slusanje.activeSelf; i++) EngineHost.Frame();
			// an idle longer than the wait: nobody speaks, so the pet stops listening by itself
			MainScene.Pet.ZaustaviCekanje(1);
			EngineHost.RunSeconds(5.5f);
			Assert.False(slusanje.activeSelf || Microphone.IsRecording(null));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void BoothPhotoGoesToTheGalleryAndThePhotosScreenBrowsesFramesSharesAndDeletes()
		{
			MainSceneAt(1);
			PlayerPrefs.SetString("ImaFacebook", "da");
			SmallScreen(() =>
			{
				// Facebook is marked installed before the booth opens.
				Play.TapHud("SlikajSeDugme");
				SlikanjeSaKameru booth = MainScene.Booth;
				Assert.True(booth.Tutorijal.activeSelf);
				Play.TapHud("Tutorijal");
				EngineHost.Frames(3);
				Assert.True(booth.SlikaPrava.activeSelf);
				Assert.IsType<WebCamTexture>(booth.Slika.mainTexture);
				// The negative x scale mirrors the camera picture horizontally.
				Assert.Equal(-5.02f, booth.SlikaPrava.transform.localScale.x);
				Play.TapHud("PauseDugme");
				Assert.Equal(0, MainScene.PetAnimator.speed);
				Vector3 stoji = MainScene.PetModel.localPosition;
				MainScene.PetModel.localPosition += new Vector3(1, 0, 0);
				Play.TapHud("ResetDugme");
				// Reset puts the pet back where it stood, but it stays paused until Unpause.
				Assert.Equal(stoji, MainScene.PetModel.localPosition);
				Assert.True(booth.UnpauseDugme.activeSelf && MainScene.PetAnimator.speed == 0);
				Play.TapHud("UnpauseDugme");
				Assert.Equal(1, MainScene.PetAnimator.speed);

				Play.TapHud("DonePhotoDugme");
				EngineHost.RunSeconds(1);
				Assert.True(File.Exists(Photo(1)));
				Assert.Contains("OsveziGaleriju(" + Photo(1) + ")", Play.AndroidCalls());
				Assert.True(MainScene.Ekran[14].activeSelf && MainScene.HudCamera.gameObject.activeSelf);
				// The saved photo is 72 pixels wide, matching the small screen. With one photo
				// there is no left arrow.
				Assert.Equal(72, MainScene.Share.matGlavni.mainTexture.width);
				Assert.False(MainScene.Share.StrelicaLevo.activeSelf);

				Play.TapHud("xDugme");
				Assert.True(MainScene.SobaHUD[0].activeSelf);
				Play.TapHud("SlikajSeDugme");
				// The booth tutorial shows only the first time.
				Assert.False(booth.Tutorijal.activeSelf);
				Play.TapHud("DonePhotoDugme");
				EngineHost.RunSeconds(1);
				Assert.True(File.Exists(Photo(2)) && MainScene.Share.StrelicaLevo.activeSelf);
				Assert.Equal(72, MainScene.Share.matGlavni2.mainTexture.width);

				Play.TapHud("StrelicaLevoDugme");
				Assert.True(MainScene.Share.anim1Slika.GetBool("idiLevo"));
				Play.TapHud("FaceDugme");
				string shared = Play.AndroidCalls().Last();
				Assert.StartsWith("ShareSlikeFB(" + Photos + "/", shared);
				Texture2D framed = new Texture2D(2, 2);
				// The 13 characters "ShareSlikeFB(" and the closing ")" are stripped to get the
				// shared file's path.
				framed.LoadImage(File.ReadAllBytes(shared.Substring(13, shared.Length - 14)));
				// The shared image's corner pixel is checked against (1, 0.5, 0) and its centre,
				// (36, 64) of 72×128, against grey 0.3.
				Assert.Equal(new Color(1, 0.5f, 0, 1).ToString(), Round(framed.GetPixel(0, 0)).ToString());
				Assert.Equal(new Color(0.3f, 0.3f, 0.3f, 1).ToString(), Round(framed.GetPixel(36, 64)).ToString());

				Play.TapHud("DeleteDugme");
				// The first delete removes Photo01 and hides the left arrow. The second removes
				// Photo02 and returns to the room HUD.
				Assert.False(File.Exists(Photo(1)));
				Assert.False(MainScene.Share.StrelicaLevo.activeSelf);
				Play.TapHud("DeleteDugme");
				Assert.False(File.Exists(Photo(2)));
				Assert.True(MainScene.SobaHUD[0].activeSelf);
			});
			Assert.Empty(Play.Errors());
		}

		/// <summary>
		/// Rounding each channel to one decimal absorbs 8-bit PNG rounding; for example 128/255 ≈
		/// 0.502 becomes 0.5.
		/// </summary>
		static Color Round(Color c) { return new Color((float)Math.Round(c.r, 1), (float)Math.Round(c.g, 1), (float)Math.Round(c.b, 1), (float)Math.Round(c.a, 1)); }

		[Fact]
		public void PhotoNumberingSkipsExistingFilesAndSocialButtonsFollowTheInstalledApps()
		{
			MainSceneAt(1);
			SmallScreen(() =>
			{
				// The counter is 4 and Photo05 already exists, so the next photo is saved as
				// Photo06 and the counter becomes 6.
				PlayerPrefs.SetInt("brojka", 4);
				File.WriteAllBytes(Photo(5), new Texture2D(72, 128).EncodeToPNG());
				PlayerPrefs.SetString("ImaInstagram", "da");
				PlayerPrefs.SetString("ImaTwitter", "da");
				Open("UpaliSobuSpavacu");
				Play.TapHud("ScreenshotDugme");
				EngineHost.RunSeconds(1);
				Assert.True(File.Exists(Photo(6)));
				Assert.Equal(6, PlayerPrefs.GetInt("brojka"));
				// With Instagram and Twitter installed but not Facebook, the four shown buttons
				// are spaced 1 apart around 0.
				Assert.Equal(new[] { -1.5f, -0.5f, 0.5f, 1.5f }, new[] { "DeleteDugme", "InstagramDugme", "TwitterDugme", "DefaultDugme" }.Select(n => Play.Find(n).transform.localPosition.x));
				Assert.False(Shown("FaceDugme"));

				Play.TapHud("InstagramDugme");
				Assert.Contains("ShareSlikeIN(" + Photo(6) + ")", Play.AndroidCalls());
				Play.TapHud("TwitterDugme");
				Assert.StartsWith("ShareSlikeTW(", Play.AndroidCalls().Last());
				Assert.EndsWith(",Engleski)", Play.AndroidCalls().Last());

				EngineHost.PressKey(KeyCode.S);
				Texture2D big = new Texture2D(2, 2);
				string snimak = Directory.GetFiles(Application.persistentDataPath, "Screen*.png").Single();
				big.LoadImage(File.ReadAllBytes(snimak));
				// The S-key capture is 216 pixels wide, three times the 72-pixel screen, and its
				// file name holds no colon.
				Assert.Equal(216, big.width);
				Assert.DoesNotContain(":", Path.GetFileName(snimak));
			});
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void RoomHelpersSetTheClockStylingLayoutAndVideoRecording()
		{
			Play.Fresh();
			PlayerPrefs.SetString("tutorijalSlonce", "vec");
			PlayerPrefs.SetInt("KojeNaocare", 2);
			PlayerPrefs.SetInt("kojeKape", 7);
			Play.Start();
			PozicijeSlonceta stajling = Play.Find("PozicijeSlonceta").GetComponent<PozicijeSlonceta>();
			// Glasses index 2 is the only one shown. Hat value 7 leaves every hat and suit hidden.
			Assert.Equal(new[] { false, false, true, false }, stajling.naocareObjekti.Select(o => o.activeSelf));
			Assert.All(stajling.kapeObjekti.Concat(stajling.odelaObjekti), o => Assert.False(o.activeSelf));
			Assert.Same(Resources.Load("Skins/TextureSkin/0"), stajling.skinMaterijal.mainTexture);
			Assert.Same(Resources.Load("Skins/OciTeksture/0"), stajling.okoMaterijal.mainTexture);

			Open("UpaliDecorSobuDnevnu");
			DateTime before = DateTime.Now;
			EngineHost.RunSeconds(0.2f);
			float minuti = (float)Math.Round(Play.Find("KazaljkaMinuti").transform.localEulerAngles.z) % 360;
			// The minute hand turns 6° per minute. Both the minute before and the minute after the
			// wait are accepted in case the minute changes meanwhile.
			Assert.Contains(minuti, new[] { 6f * before.Minute, 6f * DateTime.Now.Minute });
			// The arrows sit 2.8125 - 0.5 either side of x = 100, and the coin holder sits 2.8125
			// - 0.8 to the right.
			Assert.Equal(100 - 2.8125f + 0.5f, Play.Find("StrelicaLevoDuggme").transform.position.x, 3);
			Assert.Equal(100 + 2.8125f - 0.5f, Play.Find("StrelicaDesnoDuggme").transform.position.x, 3);
			Assert.Equal(100 + 2.8125f - 0.8f, Play.Find("CoinsHolderDuggme").transform.position.x, 3);
			Open("UpaliSlikanjeKameromSobu");
			// The frame's x depends on height/width: 3.5012388 - 1.2387388 × 1280/720 ≈ 1.299.
			Assert.Equal(3.5012388f - 1.2387388f * 1280 / 720f, Play.Find("RamDesno").transform.localPosition.x, 3);

			Assert.Equal(1.5f, MainScene.Flow.pacovDugme.transform.position.y);
			Assert.Equal(2.5f, MainScene.Flow.saksofonDugme.transform.position.y);
			Open("UpaliSobuSpavacu");
			Play.TapHud("RecordVideosDugme");
			Assert.True(MainScene.Kamcord.recordIco.GetBool("snima"));
			Play.TapHud("RecordVideosDugme");
			Assert.False(MainScene.Kamcord.recordIco.GetBool("snima"));
			Play.TapHud("WatchVideosDugme");
			// SetMetadata is cut to its first 17 characters, "SetMetadata Elly=", so the rest of
			// it is not compared.
			Assert.Equal(new[] { "StartRecording", "StopRecording", "SetMetadata Elly=", "ShowSharingModal", "Show" }, Everyplay.calls.Select(c => c.StartsWith("SetMetadata") ? c.Substring(0, 17) : c));
			Assert.Contains("OnemoguciResume(sss)", Play.AndroidCalls());
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void SlidesAndEnergyButtonsFollowTheirRules()
		{
			MainSceneAt(1);
			Open("upaliShareSlike");
			GameObject slika = MainScene.Share.slika, slika2 = MainScene.Share.slika2;
			slika.SendMessage("ODSredineNaLevo");
			slika2.SendMessage("ODDesnoNaSredinu");
			EngineHost.RunSeconds(3);
			// After 3 s the first slide has moved to about 92.5 and the second has reached about
			// 100. Hiding screen 14 puts the first slide back at 100.
			Assert.InRange(slika.transform.position.x, 92.5f, 92.6f);
			Assert.InRange(slika2.transform.position.x, 100f, 100.1f);
			MainScene.Ekran[14].SetActive(false);
			Assert.Equal(100f, slika.transform.position.x);

			GameObject red = new GameObject("Dugmici");
			DugmiciSredina sredina = red.AddComponent<DugmiciSredina>();
			sredina.HUDCamera = MainScene.HudCamera;
			sredina.dugmiciEnergija = Enumerable.Range(0, 4).Select(i => new GameObject("Energija" + i).transform).ToArray();
			EngineHost.Frame();
			// With the four energy buttons set, one frame places them about 1.07 apart.
			Assert.Equal(new[] { 97.76f, 98.83f, 99.89f, 100.96f }, sredina.dugmiciEnergija.Select(t => (float)Math.Round(t.position.x, 2)));
			Assert.Empty(Play.Errors());
		}
	}
}
