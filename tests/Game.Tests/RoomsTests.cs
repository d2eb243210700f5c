// Jobs 15-18: the living room, the kitchen with its fridges, the bathroom and the bedroom.
using System;
using S = Example.MainScene;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Each fact begins with the local Start, and that calls Play.Fresh. As a result, a test only
	/// sees the prefs it passes in plus the engine and static state the game has at launch.
	/// </summary>
	public class RoomsTests
	{
		/// <summary>
		/// This is the integer parameter that drives the pet animator. Each reaction is identified
		/// only by the value it leaves here, read straight after the tap or wait that caused it.
		/// </summary>
		static int Anim { get { return S.PetAnimator.GetInteger("BrojAnimacije"); } }

		/// <summary>
		/// Gives the screen point of a named object as the 3D main camera sees it. Play.Find
		/// asserts that the object exists, so a wrong name fails the test here with the name in the
		/// message.
		/// </summary>
		static Vector3 At3D(string name) { return EngineHost.ScreenPointOf(Play.Find(name), S.MainCamera); }

		/// <summary>
		/// Same as At3D, but through the HUD camera, for room buttons, plates and food items.
		/// </summary>
		static Vector3 AtHud(string name) { return EngineHost.ScreenPointOf(Play.Find(name), S.HudCamera); }

		/// <summary>
		/// Taps at a screen position instead of passing the object, as Play.TapHud does.
		/// </summary>
		static void Tap3D(string name) { EngineHost.Tap(At3D(name)); }

		/// <summary>
		/// Compares the pet's yaw with a target, wrapping at 360, within half a degree. C# % keeps
		/// the sign of the dividend, so 540 is added before the second modulo to keep the value
		/// positive. For y 359.8 and target 0: (359.8 + 540) % 360 = 179.8, minus 180 gives -0.2,
		/// which passes. For y 0 and target 188.8: (-188.8 + 540) % 360 - 180 = 171.2, which fails.
		/// </summary>
		static bool Facing(float yaw) { return Math.Abs(((S.PetRotation.eulerAngles.y - yaw) % 360 + 540) % 360 - 180) < 0.5f; }

		/// <summary>A returning player with some saved values, in the main scene's living room.</summary>
		static void Start(params (string key, object value)[] prefs)
		{
			// The prefs are written after Fresh and before Play.Start, so the game reads them at
			// launch as values saved on an earlier run.
			Play.Fresh();
			// Marks the tutorial as seen, as Play.MainScene does, so the start ends in the main
			// scene.
			PlayerPrefs.SetString("tutorijalSlonce", "vec");
			foreach (var p in prefs)
			{
				// Ints go to SetInt and every other value is cast to string, so any other type
				// throws here. Arrays are passed as comma-separated strings such as
				// "0,1,0,0,0,0,0,0", which PlayerPrefsX.GetIntArray reads back later.
				if (p.value is int i) PlayerPrefs.SetInt(p.key, i);
				else PlayerPrefs.SetString(p.key, (string)p.value);
			}
			Play.Start();
			// The living room HUD, SobaHUD[0], is the one active after launch, and every test here
			// begins from it.
			Assert.True(S.SobaHUD[0].activeSelf);
		}

		[Fact]
		public void LivingRoomPetsThePetWhileHeldAndTapsPlayItsReactions()
		{
			Start();
			// reakcije[i] holds the reaction to delovi[i], one tap per body part, in this order.
			int[] reakcije = new int[6];
			string[] delovi = { "NosColl", "UvoColl", "StomakColl", "LevaNogaColl", "DesnaNogaColl", "GlavaColl" };
			for (int i = 0; i < delovi.Length; i++)
			{
				Tap3D(delovi[i]);
				reakcije[i] = Anim;
			}
			Assert.Equal(new[] { 4, 5, 9 }, reakcije[..3]);
			// The two feet may each end in either of two values, so those checks accept a set.
			Assert.Contains(reakcije[3], new[] { 6, 8 });
			Assert.Contains(reakcije[4], new[] { 7, 8 });
			Assert.Equal(1, reakcije[5]);
			// A single tap does not count as petting.
			Assert.False(DnevnaSoba.mazisGa);

			int zabava = S.Energy.VratiEnergijuDnevna();
			// The press is held, not released, and that hold is what keeps the petting going.
			EngineHost.Press(At3D("StomakColl"));
			EngineHost.RunSeconds(5);
			Assert.True(DnevnaSoba.mazisGa);
			Assert.Contains(Anim, new[] { 10, 11 });
			// Five seconds of holding add four or five points, so the check is a range rather than
			// an exact value.
			Assert.InRange(S.Energy.VratiEnergijuDnevna(), zabava + 4, zabava + 5);

			// 20 points of petting reach level 2: the level-up screen ends the petting
			EngineHost.RunSeconds(20);
			Assert.Equal(2, LevelKontroler.level);
			Assert.True(S.Ekran[3].activeSelf);
			Assert.False(DnevnaSoba.mazisGa);
			// The release comes after the level-up screen. From then on the value must stay
			// constant for three seconds, which shows the petting stopped for good.
			EngineHost.Release(Input.mousePosition);
			int posle = S.Energy.VratiEnergijuDnevna();
			EngineHost.RunSeconds(3);
			Assert.Equal(posle, S.Energy.VratiEnergijuDnevna());
			// The increment clause runs a frame after each check, so the petting values are
			// checked 300 times across 300 frames.
			for (int f = 0; f < 300; f++, EngineHost.Frame()) Assert.DoesNotContain(Anim, new[] { 10, 11 });
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void KitchenFeedsThePetWhatTheFridgesSoldByTapAndByDrag()
		{
			// Fruits slot 1 holds one item, so exactly one plate, Hrana21, has food on it.
			Start(("TrenutniLevel", 2), ("kolicinaNamirnicaFruits", "0,1,0,0,0,0,0,0"));
			Play.TapHud("KuhinjaSobaDugme");
			EngineHost.RunSeconds(0.1f);
			Assert.True(S.SobaHUD[1].activeSelf && Play.Find("Hrana21").activeSelf);
			// The order is the order of GetComponentsInChildren. Only the third plate's empty
			// marker is hidden.
			Assert.Equal(new[] { true, true, false, true, true, true }, Array.ConvertAll(S.SobaHUD[1].GetComponentsInChildren<ProveraHranaNaTanjiru>(), t => t.prazno.activeSelf));
			int glad = S.Energy.VratiEnergijuKuhinja();
			Play.TapHud("Hrana21");
			EngineHost.RunSeconds(0.8f);
			Assert.Equal(51, Anim);
			// Eating from a plate adds 10 hunger points and empties the saved fruit array. The
			// item also disappears, since GameObject.Find returns null for it.
			Assert.Equal(glad + 10, S.Energy.VratiEnergijuKuhinja());
			Assert.Equal(new int[8], PlayerPrefsX.GetIntArray("kolicinaNamirnicaFruits", 0, 8));
			Assert.Null(GameObject.Find("Hrana21"));
			Assert.All(S.SobaHUD[1].GetComponentsInChildren<ProveraHranaNaTanjiru>(), t => Assert.True(t.prazno.activeSelf));
			// The pet turns to yaw 0 while eating, and 2.6 seconds later it is back at 188.8.
			Assert.True(Facing(0));
			EngineHost.RunSeconds(2.6f);
			Assert.True(Facing(188.8f));

			Tap3D("FriziderCol");
			Assert.True(S.Ekran[6].activeSelf);
			int koini = CoinsKontroler.brojKoina;
			Play.TapHud("Hrana0");
			Play.TapHud("Hrana0");
			EngineHost.RunSeconds(2);
			// Two taps on Hrana0 cost 6 coins, 3 each, and put two units in drinks slot 0.
			Assert.Equal(koini - 6, CoinsKontroler.brojKoina);
			Assert.Equal(new[] { 2, 0, 0, 0, 0, 0, 0, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks", 0, 8));
			Transform korpa = Play.Find("HolderKorpa").transform;
			Assert.Equal(2, korpa.childCount);
			// After two seconds the first bought item sits in the basket at y ≈ -3.9.
			Assert.True(Math.Abs(korpa.GetChild(0).position.y + 3.9f) < 0.1f);

			Play.TapHud("xDugme");
			Vector3 hrana = AtHud("Hrana0"), usta = AtHud("Usta");
			EngineHost.Press(hrana);
			// The drag goes from the HUD item to the mouth in ten interpolated moves and is
			// released on the mouth. This is the drag path, as against the tap path above.
			for (int i = 1; i <= 10; i++) EngineHost.Move(Vector3.Lerp(hrana, usta, i / 10f));
			EngineHost.Release(usta);
			Assert.Equal(53, Anim);
			// The second feeding brings the total to glad + 20 and leaves one drink in slot 0.
			Assert.Equal(glad + 20, S.Energy.VratiEnergijuKuhinja());
			Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks", 0, 8));
			// The dragged item snaps back to where it started once it is dropped.
			Assert.Equal(hrana, AtHud("Hrana0"));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void BathroomPeeSoapAndShowerMakeThePetClean()
		{
			// Bathroom energy of 30 makes entering the bathroom start the toilet reaction, value
			// 40. Cleanliness 30 leaves room for the wash to raise it.
			Start(("TrenutniLevel", 2), ("EnergijaKupatilo", 30), ("trenutnaVrednostCistoce", 30));
			EnergyKontroler energija = S.Energy;
			Play.TapHud("KupatiloSobaDugme");
			EngineHost.RunSeconds(1);
			Assert.Equal(40, Anim);
			Assert.True(KupatiloSoba.pisaTrenutnoZbogOnResume);
			// One second in, the energy has risen but is below 100. After nine seconds it is 100
			// and both toilet flags are cleared.
			Assert.InRange(energija.VratiEnergijuKupatilo(), 31, 99);
			EngineHost.RunSeconds(8);
			Assert.Equal(100, energija.VratiEnergijuKupatilo());
			Assert.False(KupatiloSoba.pisaTrenutnoZbogOnResume || EnergyKontroler.mozeDaPiski);

			// This is the screen point of world position (0.5, 0, 0), the point the soap is rubbed
			// over.
			Vector3 telo = S.MainCamera.WorldToScreenPoint(new Vector3(0.5f, 0, 0));
			EngineHost.Press(At3D("SapunCeo"));
			Assert.Equal(45, Anim);
			for (int i = 0; i < 40; i++) EngineHost.Move(telo);
			EngineHost.Release(telo);
			// Forty moves to the same point leave four foam pieces under Pena and mark the pet
			// dirty.
			Assert.Equal(4, S.Pena.childCount);
			Assert.True(EnergyKontroler.prljavJe);

			Tap3D("Korito");
			Assert.Equal(44, Anim);
			EngineHost.RunSeconds(3.5f);
			GameObject voda = S.Pet.PustaVoduKadSeKupa;
			Assert.True(voda.activeSelf);
			// The particle-collision message is delivered to each foam piece by hand, with the
			// water object as the other party. The four seconds that follow let the foam clear.
			foreach (Transform komad in S.Pena) komad.gameObject.SendMessage("OnParticleCollision", voda);
			EngineHost.RunSeconds(4);
			Assert.Equal(0, S.Pena.childCount);
			Assert.Equal(46, Anim);
			Assert.Equal(100, energija.VratiEnergijuCistoce());
			// A fully clean pet has its dirt overlay tint at alpha 0.
			Assert.Equal(0, energija.strokaMat.GetColor("_TintColor").a);
			Assert.False(EnergyKontroler.prljavJe);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void BedroomLampSleepsAndWakesTheTiredPetAndItsHudLeadsEverywhere()
		{
			// Sleep energy of 50 lets the lamp put the pet to sleep. The single potion is used
			// later in this test.
			Start(("TrenutniLevel", 2), ("kolicinaNamirnicaPotions", "1,0,0,0"), ("EnergijaSpavacaSoba", 50));
			Play.TapHud("SpavacaSobaDugme");
			// The active room's button shows its Aktivno child.
			Assert.True(S.SobaHUD[3].activeSelf && Play.Find("SpavacaSobaDugme").transform.Find("Aktivno").gameObject.activeSelf);

			Tap3D("LampaCol");
			Assert.Equal(34, Anim);
			// The lamp dims the ambient light to gray at once. The sleep itself, value 35, begins
			// only after about five seconds, and the saved OstavljenDaSpava becomes "da".
			Assert.Equal(Color.gray, RenderSettings.ambientLight);
			EngineHost.RunSeconds(5.2f);
			Assert.Equal(35, Anim);
			Assert.True(EnergyKontroler.spavaTrenutno && Play.Find("Zvezdice").activeSelf);
			Assert.Equal("da", PlayerPrefs.GetString("OstavljenDaSpava"));
			Tap3D("LampaCol");
			// A second lamp tap wakes the pet, value 37. It also saves "ne" and restores white
			// ambient light.
			Assert.Equal(37, Anim);
			Assert.False(EnergyKontroler.spavaTrenutno);
			Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
			Assert.Equal(Color.white, RenderSettings.ambientLight);

			EngineHost.RunSeconds(1.1f);
			int[] samari = new int[3];
			for (int i = 0; i < 3; i++)
			{
				Tap3D("GlavaColl");
				samari[i] = Anim;
			}
			// Three head taps in a row give 1, 1, then 3.
			Assert.Equal(new[] { 1, 1, 3 }, samari);
			while (!KontrolaAnimacijaAvatara.zabranaKlika) EngineHost.Frame();
			Tap3D("NosColl");
			Assert.Equal(4, Anim);

			Play.TapHud("PotionDugmeSpavaca");
			// One potion fills sleep energy to 100, and the button count drops to "0".
			Assert.Equal(100, S.Energy.VratiEnergijuSpavaca());
			Assert.Equal("0", Play.Find("PotionDugmeSpavaca").GetComponentInChildren<TextMesh>().text);
			Play.TapHud("PotionDugmeSpavaca");
			// With no potions left, the same button opens screen Ekran[17] instead.
			Assert.True(S.Ekran[17].activeSelf);
			Assert.Equal(new[] { 0, 0, 0, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4));
			Play.TapHud("xDugme");
			Assert.True(S.SobaHUD[3].activeSelf);

			// Pairs each HUD button with the screen or room it has to open.
			var ciljevi = new (string dugme, GameObject cilj)[]
			{
				("KuhinjaSobaDugme", S.SobaHUD[1]), ("KupatiloSobaDugme", S.SobaHUD[2]),
				("DnevnaSobaDugme", S.SobaHUD[0]), ("DecorDugme", S.SobaHUD[7]),
				("DressUpDugme", S.SobaHUD[8]), ("SlikajSeDugme", S.SobaHUD[12]),
				("LevelDugme", S.Ekran[4]), ("SettingsDugme", S.Ekran[0]),
				("CoinsHolderDugme", S.Ekran[12]),
			};
			foreach (var c in ciljevi)
			{
				Play.TapHud(c.dugme);
				// The button name is passed as the failure message, so a failing pair names
				// itself.
				Assert.True(c.cilj.activeSelf, c.dugme);
				Assert.False(S.SobaHUD[3].activeSelf, c.dugme);
				// Reopens the bedroom and runs a frame so the next button is tapped from the
				// bedroom HUD.
				S.Flow.UpaliSobuSpavacu();
				EngineHost.Frame();
			}
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void TheLampWakesASleeperThatWasJustTappedAndItStaysAwake()
		{
			// No level is saved here, unlike the other tests, so the level is the one the game
			// starts with.
			Start(("EnergijaSpavacaSoba", 50));
			Play.TapHud("SpavacaSobaDugme");
			Tap3D("LampaCol");
			EngineHost.RunSeconds(5.2f);
			Tap3D("NosColl");
			// A sleeping pet tapped on the nose gives 36. The lamp then wakes it with 37, and
			// after 5.5 seconds it has not gone back to sleep.
			Assert.Equal(36, Anim);
			Tap3D("LampaCol");
			Assert.Equal(37, Anim);
			EngineHost.RunSeconds(5.5f);
			Assert.NotEqual(35, Anim);
			Assert.False(EnergyKontroler.spavaTrenutno || SpavacaSoba.spavaAvatar);
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void FridgeRefusesLockedOrUnaffordableItemsAndAFullPetRefusesFood()
		{
			Start(("EnergijaKuhinja", 100));
			Play.TapHud("KuhinjaSobaDugme");
			Tap3D("FriziderCol");
			int koini = CoinsKontroler.brojKoina;
			// At the starting level both lock overlays are shown. Taps on the locked items Hrana4
			// and Hrana7 spend nothing and add nothing to the basket.
			Assert.True(Play.Find("Lock1").activeSelf && Play.Find("Lock2").activeSelf);
			Play.TapHud("Hrana4");
			Play.TapHud("Hrana7");
			Assert.Equal(koini, CoinsKontroler.brojKoina);
			Assert.Equal(0, Play.Find("HolderKorpa").transform.childCount);

			// level 5 unlocks the first pair when the fridge opens again; the full pet will not eat it
			LevelKontroler.level = 5;
			Play.TapHud("xDugme");
			Tap3D("FriziderCol");
			// Lock1 is reached through its parent because GameObject.Find does not return an
			// inactive object.
			Assert.False(S.Ekran[6].transform.Find("Lock1").gameObject.activeSelf);
			Assert.True(Play.Find("Lock2").activeSelf);
			Play.TapHud("Hrana4");
			// Hrana4 costs 7 coins.
			Assert.Equal(koini - 7, CoinsKontroler.brojKoina);
			Play.TapHud("xDugme");
			Play.TapHud("Hrana4");
			EngineHost.RunSeconds(1);
			// A pet at 100 hunger refuses the food with value 52. The drink stays in slot 4 and
			// hunger stays 100.
			Assert.Equal(52, Anim);
			Assert.Equal(new[] { 0, 0, 0, 0, 1, 0, 0, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks", 0, 8));
			Assert.Equal(100, S.Energy.VratiEnergijuKuhinja());

			// Hrana0 costs 3, so 2 coins cannot buy it. The coins and the array stay unchanged and
			// dialog Dijalog[3] opens.
			CoinsKontroler.brojKoina = 2;
			Tap3D("FriziderCol");
			Play.TapHud("Hrana0");
			Assert.Equal(2, CoinsKontroler.brojKoina);
			Assert.True(S.Dijalog[3].activeSelf);
			Assert.Equal(new[] { 0, 0, 0, 0, 1, 0, 0, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks", 0, 8));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void LampDoesNotPutAPetThatIsNotTiredOrNeedsTheToiletToSleep()
		{
			Start(("EnergijaSpavacaSoba", 100));
			Play.TapHud("SpavacaSobaDugme");
			Tap3D("LampaCol");
			EngineHost.RunSeconds(5.5f);
			Assert.False(EnergyKontroler.spavaTrenutno || SpavacaSoba.spavaAvatar);
			Assert.NotEqual(35, Anim);
			Assert.Equal(Color.gray, RenderSettings.ambientLight);
			Tap3D("LampaCol");
			Assert.Equal(Color.white, RenderSettings.ambientLight);
			Assert.NotEqual("da", PlayerPrefs.GetString("OstavljenDaSpava"));

			// Calling Start again runs Fresh, which discards the first half's state. Tiredness is
			// 50 here but bathroom energy is only 5.
			Start(("EnergijaSpavacaSoba", 50), ("EnergijaKupatilo", 5));
			Play.TapHud("SpavacaSobaDugme");
			Tap3D("LampaCol");
			EngineHost.RunSeconds(5.5f);
			Assert.False(EnergyKontroler.spavaTrenutno);
			// The pet stays awake and the bathroom bubble shows instead.
			Assert.True(Play.Find("BubbleKupatilo").activeSelf);
			Assert.Empty(Play.Errors());
		}
	}
}
