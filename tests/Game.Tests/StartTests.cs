// Jobs 1-3: the game's start, saving and loading, and the update check.
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StartTests
	{
		[Fact]
		public void FirstRunWritesTheFirstRunKeysAndLoadsTheTutorial()
		{
			// After 2.9 s the first-run keys are not yet written. After 3 s more the tutorial
			// (level 10) is loaded with 1000 coins, notifications on, session 1, English and
			// Komunikacija present.
			Play.Fresh();
			EngineHost.LoadScene(0);
			EngineHost.RunSeconds(2.9f);
			Assert.False(PlayerPrefs.HasKey("PrviPut"));

			EngineHost.RunSeconds(3);

			Assert.Equal(10, Application.loadedLevel);
			Assert.Equal(1000, PlayerPrefs.GetInt("brojKoina"));
			Assert.Equal(1, PlayerPrefs.GetInt("NotificationOn"));
			Assert.Equal(1, PlayerPrefs.GetInt("Sesija"));
			Assert.True(PlayerPrefs.HasKey("StaroVremeIzlaz"));
			Assert.Equal("Engleski", PlayerPrefs.GetString("jezik"));
			Assert.NotNull(GameObject.Find("Komunikacija"));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void LaterRunCountsTheSessionAndLoadsTheMainSceneThroughTheLoader()
		{
			Play.Fresh();
			// A first Start followed by a relaunch makes the next start a later run.
			Play.Start();
			Play.Relaunch();
			EngineHost.LoadScene(0);
			// After the 3.05 s mark the loader bar's width is sampled every frame until level 1
			// loads. More than three samples, with the last wider than the first, show that the
			// bar grew.
			EngineHost.RunSeconds(3.05f);

			GameObject loader = Play.Find("Loader");
			Transform bar = loader.GetComponent<Loader>().loader_bar;
			List<float> widths = new List<float>();
			while (Application.loadedLevel == 0)
			{
				EngineHost.Frame();
				if (bar != null) widths.Add(bar.localScale.x);
			}

			Assert.Equal(1, Application.loadedLevel);
			Assert.Equal(2, PlayerPrefs.GetInt("Sesija"));
			Assert.True(widths.Count > 3 && widths[widths.Count - 1] > widths[0]);
			Assert.Equal(1000, PlayerPrefs.GetInt("brojKoina"));
			Assert.NotNull(GameObject.Find("KontrolaProtokaKrozEkrane"));
		}

		[Fact]
		public void SessionCountStopsAtFour()
		{
			Play.Fresh();
			// A session count already at 4 is not raised.
			PlayerPrefs.SetInt("Sesija", 4);
			Play.Start();
			Assert.Equal(4, PlayerPrefs.GetInt("Sesija"));
		}

		[Fact]
		public void SaveWritesThePrefsToAFileAndLoadPutsThemBack()
		{
			Play.MainScene();
			SaveGame save = SaveGame.control;
			PlayerPrefs.SetInt("TrenutniLevel", 7);
			PlayerPrefs.SetString("ZidoviDnevna3", "aaa");
			// One int, one string and one int array cover the kinds of prefs the file has to
			// carry.
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks", new[] { 1, 2, 3, 4, 5, 6, 7, 8 });

			save.Save();
			Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "playerInfo.dat")));

			// Prefs are changed and deleted after saving, so Load has to bring each one back from
			// playerInfo.dat.
			PlayerPrefs.SetInt("TrenutniLevel", 2);
			PlayerPrefs.DeleteKey("ZidoviDnevna3");
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks", new int[8]);
			save.Load();

			Assert.Equal(7, PlayerPrefs.GetInt("TrenutniLevel"));
			Assert.True(PlayerPrefs.HasKey("ZidoviDnevna3"));
			Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks", 0, 8));
			Assert.False(GPlaySkripta.mozeDisable);
		}

		[Fact]
		public void PlayerDataBytesRoundTripAndTheBinderRefusesOtherTypes()
		{
			Play.MainScene();
			SaveGame save = SaveGame.control;
			PlayerPrefs.SetInt("brojKoina", 4321);
			// GetPlayerData and SetPlayerData carry the same prefs as bytes: 4321 comes back over
			// 5.
			byte[] data = save.GetPlayerData();
			PlayerPrefs.SetInt("brojKoina", 5);
			save.SetPlayerData(data);
			Assert.Equal(4321, PlayerPrefs.GetInt("brojKoina"));

			MemoryStream other = new MemoryStream();
			// A serialized List<int> is rejected with SerializationException both as bytes and as
			// the file, and the coins stay at 4321.
			new BinaryFormatter().Serialize(other, new List<int> { 1 });
			Assert.Throws<SerializationException>(() => save.SetPlayerData(other.ToArray()));
			File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "playerInfo.dat"), other.ToArray());
			Assert.Throws<SerializationException>(() => save.Load());
			Assert.Equal(4321, PlayerPrefs.GetInt("brojKoina"));
			// After P is pressed, Load on the same file returns without throwing and changes
			// nothing.
			EngineHost.PressKey(KeyCode.P);
			save.Load();
			Assert.Equal(4321, PlayerPrefs.GetInt("brojKoina"));

			// each count adds only the play time since the last one
			EngineHost.RunSeconds(5);
			save.Save();
			save.GetPlayerData();
			MainScene.Energy.ZapamtiNaIzlazuIzIgre(2);
			// Save, GetPlayerData and the exit call each add play time, yet the total stays within
			// real time since startup, so no span is counted twice.
			Assert.InRange(PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji"), 0, Time.realtimeSinceStartup + 0.001f);
		}

		[Fact]
		public void UpdateCheckAsksOnceAndTheDialogRatesOrCloses()
		{
			Play.MainScene();
			// The update check is requested once at main-scene start, and the reload below must
			// not request it again.
			Assert.Single(Play.AndroidCalls(), c => c.StartsWith("ProveriUpdate"));
			Animator dialog = Play.Find("SofrwareCheck").GetComponent<SoftwareCheck>().dijalogSlideAnim;

			// An update answer lowers the dialog. x raises it again, and the update button also
			// raises it and sends RateUS to Android.
			Play.Find("Komunikacija").SendMessage("ImaUpdate", "ima");
			Assert.True(dialog.GetBool("DijalogSpusten"));
			Play.TapHud("xDugmeUpdate");
			Assert.False(dialog.GetBool("DijalogSpusten"));

			Play.Find("Komunikacija").SendMessage("ImaUpdate", "ima");
			Play.TapHud("DugmeUpdateGame");
			Assert.False(dialog.GetBool("DijalogSpusten"));
			Assert.Contains("RazneFunkcije(RateUS,Engleski)", Play.AndroidCalls());

			Application.LoadLevel(1);
			EngineHost.Frames(2);
			Assert.Single(Play.AndroidCalls(), c => c.StartsWith("ProveriUpdate"));
		}
	}
}
