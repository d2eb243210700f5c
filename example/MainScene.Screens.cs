// The host's part: the main scene's full screens with their scripts (settings and its sub-screens,
// how to play, the level-up screens and level info), in the slots MainScene.cs makes.
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	public static partial class MainScene
	{
		/// <summary>
		/// Runs after BuildCore, which makes the screen slots and Levels with its icon rows, and
		/// before BuildRooms, which hands both level-up screens' LevelUpEkran the living room, so
		/// those components must exist by then.
		/// </summary>
		static void BuildScreens()
		{
			BuildSettingsEkran(Ekran[0]);

			HowToEkran howTo = Add<HowToEkran>(Ekran[1]);
			howTo.HudCamera = HudCamera;
			howTo.kojiZvuk = Sounds;
			Dugmici(Ekran[1], "xDugme", "PlayGamesDugme", "PlayPianoDugme", "ListenMusicDugme", "TutorijalDugme");

			// Screens 3 and 20 get the same LevelUpEkran wiring; BuildRooms later looks up this
			// component on both.
			foreach (GameObject ekran in new[] { Ekran[3], Ekran[20] })
			{
				LevelUpEkran levelUp = Add<LevelUpEkran>(ekran);
				levelUp.kontrolaAnimacija = Pet;
				levelUp.levelKontrola = Levels;
				levelUp.kojiZvuk = Sounds;
			}

			LevelInfoEkran info = Add<LevelInfoEkran>(Ekran[4]);
			info.HudCamera = HudCamera;
			info.kojiZvuk = Sounds;
			info.ime_karaktera_tekst = Text("ImeKaraktera", Ekran[4], 0, 3);
			// Each icon row's parent is its holder object, so the info screen can hide both
			// holders and both info texts together; this needs at least one slot in each row.
			info.zaGasenje = new[] { Levels.IkoniceInfo1[0].transform.parent.gameObject, Levels.IkoniceInfo2[0].transform.parent.gameObject, Levels.InfoEkranTekst1.gameObject, Levels.InfoEkranTekst2.gameObject };
			info.upaliti = Obj("NajvisiNivo", Ekran[4], 0, 0, false);
			Dugmici(Ekran[4], "xDugme", "IzaberiImeDugme");

			LegalAndSuppport legal = Add<LegalAndSuppport>(Ekran[16]);
			legal.HudCamera = HudCamera;
			legal.kojiZvuk = Sounds;
			Dugmici(Ekran[16], "xDugmeLegalAndSupport", "ContactDugme", "PrivacyDugme", "CreditsDugme", "FaqDugme");

			PrivacyEkran privacy = Add<PrivacyEkran>(Ekran[18]);
			privacy.HudCamera = HudCamera;
			privacy.kojiZvuk = Sounds;
			privacy.sliderHolder = Obj("SliderHolder", Ekran[18]).transform;
			Button("xDugmePrivacy", Ekran[18], 2.3f, 4.5f);
			// The empty first name leaves the slider's close slot null, so the close button made
			// just above stays on the screen itself rather than scrolling.
			Dugmici(privacy.sliderHolder.gameObject, "", "AdMob", "Facebook", "Chartboost", "MoPub", "Flurry", "MailUs", "MobileCore");

			CreditsEkran credits = Add<CreditsEkran>(Ekran[19]);
			credits.HudCamera = HudCamera;
			credits.kojiZvuk = Sounds;
			Dugmici(Ekran[19], "xDugmeCredits", "creditsLinkDugme");
		}

		static void BuildSettingsEkran(GameObject ekran)
		{
			SettingsEkran settings = Add<SettingsEkran>(ekran);
			settings.HudCamera = HudCamera;
			settings.kojiZvuk = Sounds;
			GameObject slider = Obj("SliderHolder", ekran);
			settings.sliderHolder = slider.transform;
			// The indexes into b below follow this name order: 1 sound, 2 widget, 3 notifications,
			// 4 language, 9 load, 10 sign-in.
			GameObject[] b = Dugmici(slider, "xSettingsDugme", "ZvuciDugme", "WidgetDugme", "NotifikacijeDugme", "JezikDugme", "LegalAndSupportDugme", "HowToDugme", "MoreGamesDugme", "SaveDugme", "LoadDugme", "SignInDugme");
			settings.checkMuzika = Obj("Check", b[1]);
			settings.checkWidget = Obj("Check", b[2]);
			settings.checkNotif = Obj("Check", b[3]);
			settings.zastaveDrzava = new GameObject[19];
			for (int i = 0; i < 19; i++) settings.zastaveDrzava[i] = Obj("Zastava" + i, b[4], 0, 0, false);
			settings.imeJezika = Text("ImeJezika", b[4]);
			settings.loadDugme = b[9];
			// The load icon sits 0.5 left of the load button at the same height; the button itself
			// starts hidden.
			settings.loadDugmeIco = Obj("LoadIco", slider, b[9].transform.localPosition.x - 0.5f, b[9].transform.localPosition.y, false);
			settings.loadDugme.SetActive(false);
			settings.SignInDugme = b[10];
			// The sign-out button takes the sign-in button's exact place and starts hidden.
			settings.SignOutDugme = Button("SignOutDugme", slider, b[10].transform.localPosition.x, b[10].transform.localPosition.y);
			settings.SignOutDugme.SetActive(false);
		}

		/// <summary>Tappable objects down the screen; the first (a close button) at the top right.</summary>
		static GameObject[] Dugmici(GameObject parent, params string[] names)
		{
			// The array keeps one entry per name, so callers can index by name position.
			GameObject[] buttons = new GameObject[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				// A skipped name leaves a null entry but still uses up its index, so later buttons
				// keep their places: index 1 sits at y 2.8 and index 10 at y -4.4.
				if (names[i] == "") continue;
				buttons[i] = i == 0 ? Button(names[i], parent, 2.3f, 4.5f) : Button(names[i], parent, 0, 3.6f - 0.8f * i);
			}
			return buttons;
		}
	}
}
