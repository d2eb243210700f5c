// Jobs 7, 8, 9, 13, 14: the main scene's flow, needs, coins, the pet and the Android callbacks.
using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MainSceneTests
	{
		/// <summary>
		/// Returns the indexes of the active slots. For example {1} means only slot 1 is on, and an
		/// empty array means none is on.
		/// </summary>
		static int[] On(GameObject[] slots) { return Enumerable.Range(0, slots.Length).Where(i => slots[i].activeSelf).ToArray(); }

		/// <summary>
		/// Returns the local time that many seconds ago as a DateTime.ToBinary string, the same
		/// form used by the saved exit and notification times. For example, Ago(600) stands for a
		/// visit that ended ten minutes ago.
		/// </summary>
		static string Ago(double seconds) { return DateTime.Now.AddSeconds(-seconds).ToBinary().ToString(); }

		/// <summary>
		/// Reads the animator integer "BrojAnimacije" that selects the pet's current animation. The
		/// tests compare it by raw number.
		/// </summary>
		static int Anim { get { return MainScene.PetAnimator.GetInteger("BrojAnimacije"); } }

		static string Gauge(DugmeSoba d) { return d.energijaText.text; }

		static GameObject Flow { get { return Play.Find("KontrolaProtokaKrozEkrane"); } }

		static GameObject Kom { get { return Play.Find("Komunikacija"); } }

		/// <summary>A later launch after the prefs are set; android runs as the Android side starts the game, before its own 3 s.</summary>
		static void Launch(Action set, Action android = null)
		{
			set?.Invoke();
			// The prefs are saved before the relaunch so that whatever set wrote is there when the
			// new launch reads them.
			PlayerPrefs.Save();
			Play.Relaunch();
			EngineHost.LoadScene(0);
			android?.Invoke();
			// Steps at most 400 frames until level 1 is loaded, then one more frame so the scene's
			// start-up has run. If the level never loads, the loop simply ends and the following
			// assertions fail.
			for (int i = 0; i < 400 && Application.loadedLevel != 1; i++) EngineHost.Frame();
			EngineHost.Frame();
		}

		// ---------------------------------------------------------------- job 7: screen flow

		[Fact]
		public void EachUpaliOpensItsRoomScreenOrDialogAndHidesTheOthers()
		{
			Play.MainScene();
			Assert.Equal(new[] { 0 }, On(MainScene.Soba3D));
			Assert.Equal(new[] { 0 }, On(MainScene.SobaHUD));
			Assert.True(MainScene.Zajednicko.activeSelf);
			Assert.Empty(On(MainScene.Dijalog));

			Flow.SendMessage("UpaliSobuKuhinju");
			Assert.Equal(new[] { 1 }, On(MainScene.SobaHUD));
			Assert.False(MainScene.Flow.pacovDugme.activeSelf);
			// The argument 6 opens Ekran[17] and hides the 3D world, the shared HUD and every room
			// HUD. UpaliPrethodnuSobu then goes back to the kitchen, Soba3D[1].
			Flow.SendMessage("UpaliFrizider", 6);
			Assert.Equal(new[] { 17 }, On(MainScene.Ekran));
			Assert.False(MainScene.Sve3D.activeSelf || MainScene.Zajednicko.activeSelf);
			Assert.Empty(On(MainScene.SobaHUD));
			Flow.SendMessage("UpaliPrethodnuSobu");
			Assert.Empty(On(MainScene.Ekran));
			Assert.Equal(new[] { 1 }, On(MainScene.Soba3D));
			Assert.True(MainScene.Zajednicko.activeSelf);

			Flow.SendMessage("UpaliDecorSobuSpavacu");
			Assert.Equal(new[] { 7 }, On(MainScene.Soba3D));
			Assert.False(MainScene.Pet.ceoAvatar.activeSelf || MainScene.Zajednicko.activeSelf);
			Flow.SendMessage("UpaliSobuDnevnu");
			Assert.True(MainScene.Pet.ceoAvatar.activeSelf && MainScene.Flow.AnimacijeDnevnaSoba.activeSelf && MainScene.Flow.pacovDugme.activeSelf);
			// Index 7, the decor bedroom, is kept as the previous room after moving to the living
			// room. UpaliPKMSobu then leaves kojaSoba at 0.
			Assert.Equal(7, KontrolaProtokaKrozEkrane.prethodnaSoba);
			Flow.SendMessage("UpaliPKMSobu");
			Assert.Equal(new[] { 11 }, On(MainScene.SobaHUD));
			Assert.Equal(0, KontrolaProtokaKrozEkrane.kojaSoba);

			Flow.SendMessage("UpaliShopZaCoins");
			Assert.Equal(new[] { 12 }, On(MainScene.Ekran));
			Flow.SendMessage("UpaliNotEnoughCoinsDijalog");
			Assert.Equal(new[] { 3 }, On(MainScene.Dijalog));
			Flow.SendMessage("UpaliToTiredDijalog");
			Assert.Equal(new[] { 2 }, On(MainScene.Dijalog));
			// Three frames run after the dialogs so that per-frame code has executed before the
			// error check.
			EngineHost.Frames(3);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void StartUpOpensMiniGamesBedroomRewardRateOrVolumeAsTheLastVisitLeftIt()
		{
			Play.MainScene();
			// izIgrica set before level 1 loads makes the start-up open Ekran[5] instead of a
			// room, and the flag is cleared once it has been used.
			KontrolaProtokaKrozEkrane.izIgrica = true;
			Application.LoadLevel(1);
			EngineHost.Frames(2);
			Assert.Equal(new[] { 5 }, On(MainScene.Ekran));
			Assert.False(MainScene.Sve3D.activeSelf || KontrolaProtokaKrozEkrane.izIgrica);

			// A visit left asleep reopens in the bedroom, Soba3D[3], with the splash shown and the
			// sleep flag set. The splash is gone after 1.1 s.
			Launch(() => PlayerPrefs.SetString("OstavljenDaSpava", "da"));
			Assert.Equal(new[] { 3 }, On(MainScene.Soba3D));
			Assert.True(MainScene.Flow.splash.activeSelf && EnergyKontroler.spavaTrenutno);
			EngineHost.RunSeconds(1.1f);
			Assert.False(MainScene.Flow.splash.activeSelf);

			// A ten-day absence opens reward dialog 6 showing "+500", raises the coins from 1000
			// to 1500 and stops time while the dialog is open.
			Launch(() =>
			{
				PlayerPrefs.SetString("OstavljenDaSpava", "ne");
				PlayerPrefs.SetString("StaroVremeIzlaz", Ago(10 * 86400));
			});
			Assert.Equal(new[] { 0 }, On(MainScene.Soba3D));
			Assert.Equal(new[] { 6 }, On(MainScene.Dijalog));
			Assert.Equal("+500", MainScene.Flow.rewardText.text);
			Assert.Equal(1500, CoinsKontroler.brojKoina);
			Assert.Equal(0f, Time.timeScale);

			// Just under ten days, 9.9 days, gives no reward and opens dialog 0 instead. By this
			// launch the Sesija counter has reached 5.
			Launch(() => PlayerPrefs.SetString("StaroVremeIzlaz", Ago(9.9 * 86400)));
			Assert.Equal(new[] { 0 }, On(MainScene.Dijalog));
			Assert.Equal(5, PlayerPrefs.GetInt("Sesija"));

			// The Android side calls UpaliIgru before the start-up finishes. On the first such
			// launch it opens dialog 8 and leaves imaVolume false; on the second launch no dialog
			// opens.
			Action pali = () => Kom.SendMessage("UpaliIgru", "pali");
			Launch(null, pali);
			Assert.Equal(new[] { 8 }, On(MainScene.Dijalog));
			Assert.False(Komunikacija.imaVolume);
			Launch(null, pali);
			Assert.Empty(On(MainScene.Dijalog));
			Assert.Empty(Play.Errors());
		}

		// ---------------------------------------------------------------- job 8: needs

		[Fact]
		public void NeedsFallOnTheGaugesAndPauseSavesThemAndSchedulesReminders()
		{
			Play.MainScene();
			EnergyKontroler e = MainScene.Energy;
			// The starting gauges are 25, 55, 65 and 85 percent. After 20 seconds each one is a
			// point lower, which is one point per 20 s.
			Assert.Equal(new[] { "25%", "55%", "65%", "85%" }, new[] { e.dnevnaDugme, e.kuhinjaDugme, e.kupatiloDugme, e.spavacaDugme }.Select(Gauge));
			EngineHost.RunSeconds(20);
			Assert.Equal(new[] { "24%", "54%", "64%", "84%" }, new[] { e.dnevnaDugme, e.kuhinjaDugme, e.kupatiloDugme, e.spavacaDugme }.Select(Gauge));

			PlayerPrefs.DeleteKey("StaroVremeIzlaz");
			// Pausing saves the four needs, the cleanliness value of 89 and a fresh exit time. It
			// then tells Android to clear all notifications and schedule reminders 100, 101 and
			// 102.
			EngineHost.Pause(true);
			Assert.Equal(new[] { 24, 54, 64, 84, 89 }, new[] { "EnergijaSobaIgra", "EnergijaKuhinja", "EnergijaKupatilo", "EnergijaSpavacaSoba", "trenutnaVrednostCistoce" }.Select(k => PlayerPrefs.GetInt(k)));
			Assert.True(PlayerPrefs.HasKey("StaroVremeIzlaz"));
			var calls = Play.AndroidCalls();
			Assert.Contains("BrisiSveNotifikacije()", calls);
			string fun = Assert.Single(calls, c => c.StartsWith("NotifikacijaStandardna(") && c.Contains(",100,"));
			// Substring(23) cuts off the 23 characters of "NotifikacijaStandardna(". The remaining
			// message must be one of the five fun reminders.
			Assert.Contains(fun.Split(',')[0].Substring(23), new[] { "Your pet is bored. Let's play!", "Your pet wants to play!", "Your pet needs some fun!", "Play time! Your pet is waiting.", "Come back and play with your pet!" });
			int hour = DateTime.Now.Hour;
			// Outside the hours 22 to 8 the fun reminder fires after 480 s. At night another delay
			// is allowed.
			Assert.True(fun.EndsWith(",480)") || hour >= 22 || hour <= 8);
			// Reminder 101 is set for 604800 s, which is seven days, and 102 for 864000 s, which
			// is ten days.
			Assert.Contains(calls, c => c.EndsWith(",101,604800)"));
			Assert.Contains("NotifikacijaStandardna(Your pet has not seen you in a while!,102,864000)", calls);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void NeedTimersFlagsLimitsWarningsAndPotions()
		{
			Play.MainScene();
			Launch(() =>
			{
				PlayerPrefs.SetInt("EnergijaSobaIgra", 1);
				PlayerPrefs.SetInt("EnergijaKuhinja", 9);
				PlayerPrefs.SetInt("EnergijaKupatilo", 40);
				PlayerPrefs.SetInt("EnergijaSpavacaSoba", 50);
				PlayerPrefs.SetInt("trenutnaVrednostCistoce", 40);
			});
			EnergyKontroler e = MainScene.Energy;
			// With fun 1, hunger 9, bladder 40, sleep 50 and cleanliness 40, the pet is bored,
			// hungry, able to pee and dirty, but not urgent and not tired. The dirt overlay shows
			// at alpha 0.2.
			Assert.True(EnergyKontroler.smorenJe && EnergyKontroler.gladanJe && EnergyKontroler.mozeDaPiski && EnergyKontroler.prljavJe);
			Assert.False(EnergyKontroler.pishkiMuSe || EnergyKontroler.umoranJe);
			Assert.Equal(0.2f, e.strokaMat.GetColor("_TintColor").a, 3);
			GameObject crveno = e.dnevnaDugme.crvenoSve;
			Assert.True(crveno.activeInHierarchy);
			Assert.False(e.dnevnaDugme.particle.activeSelf);

			EnergyKontroler.spavaTrenutno = true;
			// After 40.5 s asleep, fun drops from 1 and stops at 0, hunger goes from 9 to 7,
			// bladder and cleanliness go from 40 to 38, and sleep rises from 50 to 52.
			EngineHost.RunSeconds(40.5f);
			Assert.Equal(new[] { 0, 7, 38, 52, 38 }, new[] { e.VratiEnergijuDnevna(), e.VratiEnergijuKuhinja(), e.VratiEnergijuKupatilo(), e.VratiEnergijuSpavaca(), e.VratiEnergijuCistoce() });
			Assert.Equal("0%", Gauge(e.dnevnaDugme));

			// Adding 1000 clamps the value at 100. The read with default 10 still gives 10, so
			// this raise added no care points.
			e.DodajEnergijuDnevna(1000);
			Assert.Equal(100, e.VratiEnergijuDnevna());
			Assert.Equal(10, PlayerPrefs.GetInt("TrenutniPoeni", 10));
			// One second later the red overlay's animator has UgasiSe set and the particle is on.
			// After another 3.3 s the red object is switched off.
			EngineHost.RunSeconds(1);
			Assert.True(crveno.GetComponent<Animator>().GetBool("UgasiSe"));
			Assert.True(e.dnevnaDugme.particle.activeSelf);
			EngineHost.RunSeconds(3.3f);
			Assert.False(crveno.activeSelf);

			// Bladder 38 minus 35 leaves 3, which sets the urgent flag. Pishkio(1) then refills it
			// to 100 within 8.5 s and clears mozeDaPiski.
			e.SmanjiEnergijuKupatilo(35);
			Assert.True(EnergyKontroler.pishkiMuSe);
			e.Pishkio(1);
			EngineHost.RunSeconds(8.5f);
			Assert.Equal(100, e.VratiEnergijuKupatilo());
			Assert.False(EnergyKontroler.mozeDaPiski);
			e.KrecePranje();
			e.Opran();
			Assert.False(EnergyKontroler.prljavJe);
			Assert.Equal(0f, e.strokaMat.GetColor("_TintColor").a);

			EnergyKontroler.spavaTrenutno = false;
			// While awake, cutting sleep by 100 sets the tired flag, and the sleep potion sent by
			// message restores 100. After the hunger potion the hungry flag is still set; the max
			// potion sets all four needs to 100.
			e.SmanjiEnergijuSpavanje(100);
			Assert.True(EnergyKontroler.umoranJe);
			Play.Find("EnergyKontroler").SendMessage("PopioPotionEnergijaSpavanje");
			Assert.Equal(100, e.VratiEnergijuSpavaca());
			Assert.False(EnergyKontroler.umoranJe);
			e.PopioPotionHungry();
			Assert.True(EnergyKontroler.gladanJe);
			e.PopioPotionMax();
			Assert.Equal(new[] { 100, 100, 100, 100 }, new[] { e.VratiEnergijuDnevna(), e.VratiEnergijuKuhinja(), e.VratiEnergijuKupatilo(), e.VratiEnergijuSpavaca() });
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void TimeAwayIsAppliedAtStartAndResumeAndLeavingSavesTheNeeds()
		{
			Play.MainScene();
			Action fifty = () =>
			{
				foreach (string k in new[] { "EnergijaSobaIgra", "EnergijaKuhinja", "EnergijaKupatilo", "EnergijaSpavacaSoba", "trenutnaVrednostCistoce" }) PlayerPrefs.SetInt(k, 50);
				PlayerPrefs.SetString("StaroVremeIzlaz", Ago(600));
			};
			EnergyKontroler e = null;
			Func<int[]> needs = () => new[] { e.VratiEnergijuDnevna(), e.VratiEnergijuKuhinja(), e.VratiEnergijuKupatilo(), e.VratiEnergijuSpavaca(), e.VratiEnergijuCistoce() };

			Launch(fifty);
			e = MainScene.Energy;
			Assert.Equal(new[] { 20, 20, 20, 20, 20 }, needs());

			// left asleep 600 s: sleep rose 30, and those 30 care points level the pet up
			Launch(() => { fifty(); PlayerPrefs.SetString("OstavljenDaSpava", "da"); });
			e = MainScene.Energy;
			Assert.Equal(80, e.VratiEnergijuSpavaca());
			Assert.Equal(40, PlayerPrefs.GetInt("TrenutniPoeni"));
			// Within three seconds the care points raise the pet to level 2, Ekran[3] opens and
			// the coins go from 1000 to 1100.
			EngineHost.RunSeconds(3);
			Assert.Equal(2, LevelKontroler.level);
			Assert.Equal(new[] { 3 }, On(MainScene.Ekran));
			Assert.Equal(1100, CoinsKontroler.brojKoina);

			// back from three mini-games: +30 fun, -15 hunger and sleep, no decay for fun
			EnergyKontroler.odigraoMiniIgricu = true;
			EnergyKontroler.brojacPartijaMiniGames = 3;
			// The exit time is set to now, so no time away is applied. Fun goes 20 to 50, hunger
			// 20 to 5, bladder stays 20 and sleep goes 80 to 65.
			PlayerPrefs.SetString("StaroVremeIzlaz", Ago(0));
			Application.LoadLevel(1);
			EngineHost.Frames(2);
			e = MainScene.Energy;
			Assert.Equal(new[] { 50, 5, 20, 65 }, needs().Take(4));

			EngineHost.Pause(true);
			Assert.Equal(5, PlayerPrefs.GetInt("EnergijaKuhinja"));
			// The resume applies 200 s, which is 10 points. Fun goes 50 to 40, hunger 5 to 0
			// (clamped), bladder 20 to 10, and sleep rises 65 to 75 as it does while asleep.
			PlayerPrefs.SetString("StaroVremeIzlaz", Ago(200));
			EngineHost.Pause(false);
			Assert.Equal(new[] { 40, 0, 10, 75 }, needs().Take(4));

			// Leaving for the "4flappy" scene saves the needs and the asleep flag, so sleep is
			// stored as 75.
			Application.LoadLevel("4flappy");
			EngineHost.Frames(2);
			Assert.Equal("da", PlayerPrefs.GetString("OstavljenDaSpava"));
			Assert.Equal(75, PlayerPrefs.GetInt("EnergijaSpavacaSoba"));

			Launch(null);
			// ZapamtiNaIzlazuIzIgre(2) asks the engine to quit and stores a positive total time in
			// the app.
			MainScene.Energy.ZapamtiNaIzlazuIzIgre(2);
			Assert.True(EngineHost.QuitRequested);
			Assert.True(PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji") > 0);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void RemindersFollowSleepLanguageTheOffSwitchAndTheHourAfterAPassedOne()
		{
			Play.MainScene();
			Launch(() => PlayerPrefs.SetInt("EnergijaSpavacaSoba", 40));
			EnergyKontroler.spavaTrenutno = true;
			EngineHost.Pause(true);
			int hour = DateTime.Now.Hour;
			// Asleep with sleep at 40, reminder 100 becomes the awake-and-rested message. Its 1200
			// s delay matches the 60 missing points at one point per 20 s.
			string wake = Assert.Single(Play.AndroidCalls(), c => c.Contains(",100,"));
			Assert.StartsWith("NotifikacijaStandardna(Your pet is awake and rested!,100,", wake);
			Assert.True(wake.EndsWith(",1200)") || hour >= 22 || hour <= 8);

			Launch(() =>
			{
				// A notification exit time only 10 s ago sets ZabranjeneNotifNaVreme, and the wake
				// reminder then waits 4800 s. Under Arabic its text goes through ArabicFixer
				// first.
				PlayerPrefs.SetString("VremeIzlazkaNotifikacije", Ago(10));
				PlayerPrefs.SetString("OstavljenDaSpava", "da");
				PlayerPrefs.SetString("jezik", "Arapski");
			});
			EngineHost.Pause(true);
			Assert.True(PlayerPrefs.HasKey("ZabranjeneNotifNaVreme"));
			string later = Assert.Single(Play.AndroidCalls(), c => c.Contains(",100,"));
			Assert.True(later.EndsWith(",4800)") || hour >= 22 || hour <= 8);
			Assert.StartsWith("NotifikacijaStandardna(" + ArabicSupport.ArabicFixer.Fix("Your pet is awake and rested!") + ",", later);

			// With NotificationOn at 0, only the long reminders 101 and 102 are scheduled.
			Launch(() => PlayerPrefs.SetInt("NotificationOn", 0));
			EngineHost.Pause(true);
			Assert.Equal(new[] { 101, 102 }, Play.AndroidCalls().Where(c => c.StartsWith("Notifikacija")).Select(c => int.Parse(c.Split(',')[1])));
			Assert.Empty(Play.Errors());
		}

		// ---------------------------------------------------------------- job 9: coins

		[Fact]
		public void CoinsAddAndDeductAndTheShownCountRunsToTheKeptBalance()
		{
			Play.MainScene();
			TextMesh shown = MainScene.Coins.brojCoinaSobeText;
			Assert.Equal("1000", shown.text);
			// The stored balance changes at once to 1250, but the shown count runs toward it over
			// frames. After one frame it differs from "1250", and by two seconds it matches.
			Play.Find("CoinsKontroler").SendMessage("PovecajBrojKoina", 250);
			Assert.Equal(1250, PlayerPrefs.GetInt("brojKoina"));
			EngineHost.Frame();
			Assert.NotEqual("1250", shown.text);
			EngineHost.RunSeconds(2);
			Assert.Equal("1250", shown.text);

			// A successful check also deducts the amount: 1250 - 300 leaves 950 in every count
			// text. The badge switches to grafika2, the three-digit graphic.
			Assert.True(MainScene.Coins.ProveriDaLiImaDovoljnoKoina(300));
			EngineHost.RunSeconds(3);
			Assert.All(MainScene.Coins.brojCoinaTextovi, t => Assert.Equal("950", t.text));
			Assert.Equal(950, PlayerPrefs.GetInt("brojKoina"));
			CoinsHolderDugme badge = MainScene.Coins.brojCoinaSobeText.transform.parent.GetComponent<CoinsHolderDugme>();
			Assert.True(badge.grafika2.activeSelf && !badge.grafika3.activeSelf);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void DeductionIsRefusedWhenShortTheCountSettlesOnAnyGapAndEachBadgeFitsTheDigits()
		{
			Play.MainScene();
			CoinsKontroler coins = MainScene.Coins;
			// 1001 is refused and the balance is left at 1000. Exactly 1000 is accepted, which
			// leaves 0 for the loop below.
			Assert.False(coins.ProveriDaLiImaDovoljnoKoina(1001));
			Assert.Equal(1000, CoinsKontroler.brojKoina);
			Assert.True(coins.ProveriDaLiImaDovoljnoKoina(1000));

			// x[k][b] is the expected local x of the count text on badge k (room, shop, mini
			// games) at balance b. The graphic follows the digit count: 1 and 2 digits use
			// grafika1, then 3, 4 and 5 digits use grafika2, grafika3 and grafika4.
			float[][] x = { new[] { .057f, .057f, .086f, .14f, .235f }, new[] { .117f, .182f, .281f, .418f, .588f }, new[] { .192f, .192f, .281f, .418f, .588f } };
			int[] grafika = { 1, 1, 2, 3, 4 };
			int[] balances = { 5, 50, 500, 5000, 50000 };
			for (int b = 0; b < balances.Length; b++)
			{
				// Adding the difference sets the balance exactly. Starting from 0, the first step
				// adds 5.
				coins.PovecajBrojKoina(balances[b] - CoinsKontroler.brojKoina);
				EngineHost.RunSeconds(5);
				string[] opens = { "UpaliSobuDnevnu", "UpaliShopZaCoins", "UpaliMiniGames" };
				for (int k = 0; k < 3; k++)
				{
					Flow.SendMessage(opens[k]);
					EngineHost.Frame();
					GameObject holder = coins.brojCoinaTextovi[k].transform.parent.gameObject;
					// Each badge's component type has the same name as its holder object, so it is
					// fetched by name and its fields are read through dynamic.
					dynamic badge = holder.GetComponent(holder.name);
					GameObject[] g = { badge.grafika1, badge.grafika2, badge.grafika3, badge.grafika4 };
					Assert.Equal(new[] { grafika[b] - 1 }, On(g));
					Assert.Equal(x[k][b], ((TextMesh)badge.brojCoinaTxt).transform.localPosition.x, 3);
				}
			}
			// The gaps add up from the last balance. After 15 s the shown text and the stored pref
			// both equal the kept balance, for a +200000 jump and for deductions alike.
			foreach (int gap in new[] { 11, 12, 5000, 200000, -600, -7 })
			{
				if (gap > 0) coins.PovecajBrojKoina(gap);
				else coins.SmanjiBrojKoina(-gap);
				EngineHost.RunSeconds(15);
				Assert.Equal(CoinsKontroler.brojKoina.ToString(), coins.brojCoinaSobeText.text);
				Assert.Equal(CoinsKontroler.brojKoina, PlayerPrefs.GetInt("brojKoina"));
			}

			Assert.Empty(Play.Errors());
		}

		// ---------------------------------------------------------------- job 13: the pet

		[Fact]
		public void ThePetPlaysAReactionWithItsSoundThenGoesBackToIdle()
		{
			Play.MainScene();
			// The nose reaction is animation 4. Its sound 4 is playing 0.2 s in, and one second
			// later the pet is back to idle 0.
			MainScene.Pet.KlikNaNos();
			Assert.Equal(4, Anim);
			EngineHost.RunSeconds(0.2f);
			Assert.True(MainScene.Sounds.Zvuci[4].isPlaying);
			EngineHost.RunSeconds(1);
			Assert.Equal(0, Anim);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void TheIdleFollowsTheMostPressingNeedAndItsRounds()
		{
			Play.MainScene();
			KontrolaAnimacijaAvatara pet = MainScene.Pet;
			EnergyKontroler e = MainScene.Energy;
			// Samples the animation number once per second, n times.
			Func<int, int[]> rounds = n => Enumerable.Range(0, n).Select(i => { EngineHost.RunSeconds(1); return Anim; }).ToArray();

			pet.KlikNaUvo();
			EngineHost.RunSeconds(0.5f);
			// With all needs full, the ear-click idle is 0, broken by 24 on the fourth sample and
			// 25 on the eighth.
			Assert.Equal(new[] { 0, 0, 0, 24, 0, 0, 0, 25 }, rounds(8));
			e.SmanjiEnergijuDnevna(100);
			Assert.Equal(new[] { 20, 20 }, rounds(2));
			e.SmanjiEnergijuSpavanje(100);
			// Once sleep is also empty its idle, 21, replaces the fun idle 20, ending the round
			// with 32. Empty hunger then overrides sleep: 18 for the most part, 23 with the fork
			// and knife shown, and 22.
			Assert.Equal(new[] { 21, 21, 21, 32 }, rounds(4));
			e.SmanjiEnergijuKuhinja(100);
			pet.KlikNaStomak();
			EngineHost.RunSeconds(0.5f);
			int[] hungry = new int[5];
			bool fork = false;
			for (int i = 0; i < 5; i++)
			{
				hungry[i] = rounds(1)[0];
				fork |= pet.viljuska.activeSelf && pet.noz.activeSelf && hungry[i] == 23;
			}
			Assert.Equal(new[] { 18, 18, 23, 18, 22 }, hungry);
			Assert.True(fork);
			e.SmanjiEnergijuKupatilo(100);
			// With the bladder also empty, idle 19 appears twice in six samples.
			Assert.Equal(2, rounds(6).Count(a => a == 19));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void ThreeQuickSlapsMakeThePetFaintAndPropsAndSoundsFollowTheirReactions()
		{
			Play.MainScene();
			KontrolaAnimacijaAvatara pet = MainScene.Pet;
			// Slaps two seconds apart give animation 1 first, and the third gives 2 or 3 while
			// clicks stay allowed.
			pet.SamarLevo();
			Assert.Equal(1, Anim);
			EngineHost.RunSeconds(2);
			pet.SamarDesno();
			EngineHost.RunSeconds(2);
			pet.SamarLevo();
			Assert.Contains(Anim, new[] { 2, 3 });
			Assert.False(KontrolaAnimacijaAvatara.zabranaKlika);

			Flow.SendMessage("UpaliSobuKupatilo");
			EngineHost.RunSeconds(4);
			// Each slap runs three frames. Waiting 5.5 s resets the count, so the next slap is 1
			// again, and three slaps in quick succession reach 3.
			Action slap = () => { pet.SamarLevo(); EngineHost.Frames(3); };
			slap();
			slap();
			EngineHost.RunSeconds(5.5f);
			slap();
			Assert.Equal(1, Anim);
			slap();
			slap();
			Assert.Equal(3, Anim);

			pet.PustaBaloncice();
			// The bubbles turn on between 3.2 s and 3.4 s.
			EngineHost.RunSeconds(3.2f);
			Assert.False(pet.BalonciciEfekat.activeSelf);
			EngineHost.RunSeconds(0.2f);
			Assert.True(pet.BalonciciEfekat.activeSelf);

			// Splashing switches the bubbles off at once. Its effect is on at 3.1 s, sound 21
			// plays by 3.3 s and the effect is gone by 5.2 s.
			pet.PrskanjeEkrana();
			Assert.False(pet.BalonciciEfekat.activeSelf);
			EngineHost.RunSeconds(3.1f);
			Assert.True(pet.PrskaEkranEfekat.activeSelf);
			EngineHost.RunSeconds(0.2f);
			Assert.True(MainScene.Sounds.Zvuci[21].isPlaying);
			EngineHost.RunSeconds(1.9f);
			Assert.False(pet.PrskaEkranEfekat.activeSelf);

			pet.TusiraSe();
			// Water runs at 3.1 s. By 7.4 s it has stopped and the droplet shake is showing.
			EngineHost.RunSeconds(3.1f);
			Assert.True(pet.PustaVoduKadSeKupa.activeSelf);
			EngineHost.RunSeconds(4.3f);
			Assert.True(pet.KadJeCistTreseSeKapljice.activeSelf && !pet.PustaVoduKadSeKupa.activeSelf);

			GameObject poljubac = Play.Find("DodatniObjektiZaAnimacije").GetComponent<DodatniObjekti>().poljubac;
			// Tickling goes 13, then 10 after one second, then 11 after four. Ending gives 12, and
			// the kiss shows at 2.3 s and hides two seconds later.
			pet.PoceoGolicanje();
			Assert.Equal(13, Anim);
			EngineHost.RunSeconds(1);
			Assert.Equal(10, Anim);
			EngineHost.RunSeconds(3);
			Assert.Equal(11, Anim);
			EngineHost.RunSeconds(5);
			pet.ZavrshioGolicanje();
			Assert.Equal(12, Anim);
			EngineHost.RunSeconds(2.3f);
			Assert.True(poljubac.activeSelf);
			EngineHost.RunSeconds(2);
			Assert.False(poljubac.activeSelf);

			ZvuciSve sounds = MainScene.Sounds;
			// Sounds 26 and 47 play together, and sound 50 is playing by 1.1 s. Playing sound 5
			// stops 50.
			sounds.PustiZvuk(26);
			sounds.PustiZvuk(47);
			Assert.True(sounds.Zvuci[26].isPlaying && sounds.Zvuci[47].isPlaying);
			EngineHost.RunSeconds(1.1f);
			Assert.True(sounds.Zvuci[50].isPlaying);
			sounds.PustiZvuk(5);
			Assert.False(sounds.Zvuci[50].isPlaying);
			Assert.Empty(Play.Errors());
		}

		// ---------------------------------------------------------------- job 14: Android callbacks

		[Fact]
		public void CallbacksForLanguageNetInvitesAndInstalledApps()
		{
			Play.Fresh();
			EngineHost.LoadScene(0);
			// Only the first language callback is kept: the second leaves "Francuski", whose
			// first-scene text is already filled.
			Kom.SendMessage("PodesiJezik", "Francuski");
			Kom.SendMessage("PodesiJezik", "Poljski");
			Assert.Equal("Francuski", PlayerPrefs.GetString("jezik"));
			Assert.NotEqual("", Play.Find("XMLPrvaScena").GetComponent<xmlParserPrvaScena>().Tekstovi[0].text);
			EngineHost.RunSeconds(4);
			// Four seconds on, no session has been counted and the loader is hidden.
			Assert.False(PlayerPrefs.HasKey("Sesija") || Play.Find("Komunikacija").GetComponent<Komunikacija>().loader.activeSelf);
			PlayerPrefs.SetString("tutorijalSlonce", "vec");
			// With the tutorial marked as seen, UpaliIgru loads level 1 within 3 s and asks
			// Android to check the internet and video ads.
			Kom.SendMessage("UpaliIgru", "pali");
			Assert.False(Komunikacija.imaVolume);
			EngineHost.RunSeconds(3);
			Assert.Equal(1, Application.loadedLevel);
			Assert.Contains("ProveriInternet(ssss)", Play.AndroidCalls());
			Assert.Contains("ProveraVideoReklama(aaa)", Play.AndroidCalls());

			// The ad call is forwarded only after ProverioNet reported "ima".
			Kom.SendMessage("ProverioNet", "nema");
			Kom.SendMessage("Reklame", "LevelUp");
			Assert.DoesNotContain("Reklame(LevelUp)", Play.AndroidCalls());
			Kom.SendMessage("ProverioNet", "ima");
			Kom.SendMessage("Reklame", "LevelUp");
			Assert.Contains("Reklame(LevelUp)", Play.AndroidCalls());

			// Five invites add 1500 coins in total and count to 5 in brojacInvajtova.
			for (int i = 0; i < 5; i++) Kom.SendMessage("Invajtovao", "ss");
			Assert.Equal(1000 + 1500, CoinsKontroler.brojKoina);
			Assert.Equal(5, PlayerPrefs.GetInt("brojacInvajtova"));
			Assert.True(PlayerPrefs.HasKey("Invite"));

			// The later "Nema" callback removes ImaFacebook. "youtube" is stored under the key
			// ImaYoutube.
			Kom.SendMessage("PodesavamAkoImaInstalirane", "Facebook");
			Kom.SendMessage("PodesavamAkoImaInstalirane", "youtube");
			Kom.SendMessage("PodesavamAkoNemaInstalirane", "Facebook");
			Assert.False(PlayerPrefs.HasKey("ImaFacebook"));
			Assert.True(PlayerPrefs.HasKey("ImaYoutube"));
			Assert.Empty(Play.Errors());
		}
	}
}
