// Jobs 4-6: the language screen, the localisers and their files, Arabic shaping.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Each fact builds its scene through Play, SceneKit or EngineHost and ends by asserting that
	/// Play.Errors() is empty, so an error logged during the steps fails the test even when every
	/// visible check passes.
	/// </summary>
	public class LanguageTests
	{
		/// <summary>
		/// The position in this array is the flag index: tapping "JezikDugme6" must save "Arapski"
		/// (index 6) and "JezikDugme14" must save "Tajlandski" (index 14). "Grcki" is not in the
		/// list and is appended where it is needed.
		/// </summary>
		static readonly string[] Jezici = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski" };

		// "نصيحة 11" and "فيديو اللعب" of the Arabic interface file, joined and laid out left to right.
		const string SavetOblikovan = "11 \uFE94\uFEA4\uFEF4\uFEBC\uFEE7";
		/// <summary>
		/// This is the text VratiMiTekst2(117) must return under Arabic. It is compared as a whole
		/// string, so any change in letter joining or order fails the match.
		/// </summary>
		const string VideoOblikovan = "\uFE90\uFECC\uFEE0\uFEDF\uFE8D \uFEEE\uFEF3\uFEAA\uFEF4\uFED3";

		/// <summary>
		/// Builds one localiser outside any scene. It creates an object named after the type, adds
		/// the component and fills the component's public "Tekstovi" field with count new
		/// TextMeshes by reflection, so any localiser type can be used without a shared base. A
		/// type without that public field makes GetField return null, and SetValue then throws.
		/// </summary>
		static T Localiser<T>(int count) where T : MonoBehaviour
		{
			GameObject go = SceneKit.Obj(typeof(T).Name);
			T c = go.AddComponent<T>();
			typeof(T).GetField("Tekstovi").SetValue(c, SceneKit.Texts("Tekst", go, count));
			SceneKit.Fonts(c);
			return c;
		}

		/// <summary>
		/// This is the read side of the same reflection. It lets the every-language loop clear and
		/// check slot 0 of every localiser in one uniform way.
		/// </summary>
		static TextMesh[] Tekstovi(MonoBehaviour c) { return (TextMesh[])c.GetType().GetField("Tekstovi").GetValue(c); }

		/// <summary>
		/// Walks the language screen flag by flag. It checks the saved "jezik" pref, the marker
		/// position, the flag tints, the text, font, material and scale of sample texts, and that
		/// the choice survives a relaunch.
		/// </summary>
		[Fact]
		public void TappingAFlagSavesTheLanguageMovesTheMarkerAndReloadsTheTexts()
		{
			Play.MainScene();
			// The screen is opened by message rather than by tap, and one frame is stepped before
			// the marker and colours are first read.
			Play.Find("KontrolaProtokaKrozEkrane").SendMessage("upaliOdabirJezika");
			EngineHost.Frame();
			JezikEkran ekran = Play.Find("15JezikEkran").GetComponent<JezikEkran>();
			Func<int, Color> boja = i => ekran.zastaveDrzava[i].GetComponent<SpriteRenderer>().color;
			// Slot 122 of the main parser holds the tip text. Its English value "Tip 11" is the
			// baseline that the Arabic and Thai switches are measured against.
			TextMesh savet = MainScene.Xml.Tekstovi[122];
			xmlParserSubscribe subscribe = MainScene.Xml.GetComponent<xmlParserSubscribe>();
			Assert.Equal(ekran.zastaveDrzava[0].transform.position, ekran.Obelezivac.position);
			Assert.Equal("Tip 11", savet.text);

			Play.TapHud("JezikDugme6");
			Assert.Equal("Arapski", PlayerPrefs.GetString("jezik"));
			Assert.Equal(ekran.zastaveDrzava[6].transform.position, ekran.Obelezivac.position);
			Assert.Equal(ekran.Neprovidna, boja(6));
			Assert.Equal(ekran.Providna, boja(0));
			Assert.Equal(SavetOblikovan, savet.text);
			// The scale 0.8 is read from the language file for this slot.
			// ACommaDecimalDeviceSizesTheTextsAsTheFileSays checks that the same value survives a
			// comma-decimal culture.
			Assert.Equal(0.8f, savet.transform.localScale.x);
			Assert.Equal("اسمك", subscribe.nameTXT.placeholder.GetComponent<UnityEngine.UI.Text>().text);
			Assert.Equal(VideoOblikovan, MainScene.Xml.VratiMiTekst2(117));

			// Under Thai the English text "Tip 11" stays, but the font and material change to the
			// Thai ones, on the main texts and on the subscribe texts alike. The name placeholder
			// returns to English.
			Play.TapHud("JezikDugme14");
			Assert.Equal("Tajlandski", PlayerPrefs.GetString("jezik"));
			Assert.Equal("Tip 11", savet.text);
			Assert.Same(MainScene.Xml.taiFont, savet.font);
			Assert.Same(MainScene.Xml.taiMaterijal, savet.GetComponent<Renderer>().material);
			Assert.Same(MainScene.Xml.taiFont, subscribe.Tekstovi[0].font);
			Assert.Equal("Your name", subscribe.nameTXT.placeholder.GetComponent<UnityEngine.UI.Text>().text);

			// There are 19 buttons against 18 names in Jezici. The last tap, button 18, selects
			// "Grcki", which uses the ordinary font and turns slot 0 into "T12".
			for (int i = 0; i < 19; i++)
			{
				Play.TapHud("JezikDugme" + i);
				Assert.Equal(ekran.zastaveDrzava[i].transform.position, ekran.Obelezivac.position);
			}
			Assert.Equal("Grcki", PlayerPrefs.GetString("jezik"));
			Assert.Same(MainScene.Xml.ObicanFont, savet.font);
			Assert.Equal("T12", MainScene.Xml.Tekstovi[0].text);

			Play.TapHud("xDugme");
			Assert.True(MainScene.Ekran[0].activeSelf);
			Assert.False(ekran.gameObject.activeSelf);
			Assert.Empty(Play.Errors());

			// After a relaunch the choice is still read back from PlayerPrefs, and the texts
			// reload in that language.
			Play.Relaunch();
			Play.Start();
			Assert.Equal("Grcki", PlayerPrefs.GetString("jezik"));
			Assert.Equal("T12", MainScene.Xml.Tekstovi[0].text);
		}

		[Fact]
		public void ACommaDecimalDeviceSizesTheTextsAsTheFileSays()
		{
			CultureInfo kultura = CultureInfo.CurrentCulture;
			// de-DE writes decimals with a comma. The scale 0.8 read from the file must still come
			// out as 0.8 rather than a culture-dependent value. The finally block restores the
			// culture so that later tests run unaffected.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Play.MainScene();
				Assert.Equal(0.8f, MainScene.Xml.Tekstovi[122].transform.localScale.x);
				Assert.Empty(Play.Errors());
			}
			finally { CultureInfo.CurrentCulture = kultura; }
		}

		[Fact]
		public void ALanguageWithoutAFileMarksNoFlagAndItsTextsCannotLoad()
		{
			Play.MainScene();
			// "Kineski" matches no flag, so every flag stays at the Providna tint and the marker
			// stays a child of the screen itself. The test pins that reloading the texts in this
			// language throws NullReferenceException without logging an error.
			PlayerPrefs.SetString("jezik", "Kineski");
			Play.Find("KontrolaProtokaKrozEkrane").SendMessage("upaliOdabirJezika");
			EngineHost.Frame();
			JezikEkran ekran = Play.Find("15JezikEkran").GetComponent<JezikEkran>();
			Assert.All(ekran.zastaveDrzava, z => Assert.Equal(ekran.Providna, z.GetComponent<SpriteRenderer>().color));
			Assert.Equal(ekran.transform, ekran.Obelezivac.parent);
			Assert.Throws<NullReferenceException>(() => MainScene.Xml.PromeniJezik());
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void LocalisersTakeTextAndScaleFromTheirFileByPosition()
		{
			Play.Fresh();
			xmlParserTutorial tutorial = null;
			XMLParser parser = null;
			ParserStari stari = null;
			EngineHost.Build(() =>
			{
				// The slot counts are 16, 6 and 12. Every text is scaled to 2 inside the build, so
				// the later checks show which localisers overwrite the scale from their file and
				// which ones leave it.
				tutorial = Localiser<xmlParserTutorial>(16);
				parser = Localiser<XMLParser>(6);
				stari = Localiser<ParserStari>(12);
				foreach (TextMesh t in tutorial.Tekstovi.Concat(parser.Tekstovi).Concat(stari.Tekstovi)) t.transform.localScale = new Vector3(2, 2, 2);
			});

			// Texts are taken by slot position, and several slots may carry the same entry. Slots
			// 12 and 13 both read "Tip 131", and slots 14 and 15 both read "T84".
			Assert.Equal(new[] { "Tip 0", "Tip 11", "Tip 131", "Tip 131", "T84", "T84" }, new[] { 0, 11, 12, 13, 14, 15 }.Select(i => tutorial.Tekstovi[i].text));
			Assert.Equal(new Vector3(0.8f, 0.8f, 0.8f), tutorial.Tekstovi[12].transform.localScale);
			Assert.Equal(new Vector3(1, 1, 1), tutorial.Tekstovi[14].transform.localScale);
			Assert.Same(tutorial.ObicanFont, tutorial.Tekstovi[0].font);

			// No language was saved, so the language taken from the system is stored as
			// "Engleski".
			Assert.Equal("Engleski", PlayerPrefs.GetString("JezikIzSistemaJe"));
			Assert.Equal(new[] { "Sign in", "T3", "T2", "T4", "T6", "T5" }, parser.Tekstovi.Select(t => t.text));
			// ParserStari holds the same "T2" to "T6" entries as XMLParser, but at other slot
			// positions, plus entries of its own.
			Assert.Equal(new[] { "T7", "T8", "T9", "T10", "T12", "T11", "T4", "T6", "T2", "T3", "T5", "Sign in" }, stari.Tekstovi.Select(t => t.text));
			Assert.Equal("Sign in", PlayerPrefs.GetString("signin"));
			Assert.All(parser.Tekstovi.Concat(stari.Tekstovi), t => Assert.Equal(new Vector3(2, 2, 2), t.transform.localScale));
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void EveryLocaliserLoadsItsFileUnderEveryLanguage()
		{
			Play.Fresh();
			MonoBehaviour[] sve = null;
			EngineHost.Build(() =>
			{
				// The main parser gets 177 slots. The subscribe component shares its object and
				// has 12 texts of its own, the fonts copied from the parser and the two input
				// fields.
				xmlParser xml = Localiser<xmlParser>(177);
				xmlParserSubscribe subscribe = xml.gameObject.AddComponent<xmlParserSubscribe>();
				subscribe.Tekstovi = SceneKit.Texts("SubscribeTekst", xml.gameObject, 12);
				subscribe.ObicanFont = xml.ObicanFont;
				subscribe.taiFont = xml.taiFont;
				subscribe.nameTXT = MainScene.Field("NameField", xml.gameObject, 0, 1);
				subscribe.emailTXT = MainScene.Field("EmailField", xml.gameObject, 0, 0);
				sve = new MonoBehaviour[] { xml, subscribe, Localiser<xmlParserTutorial>(16), Localiser<xmlParserPrvaScena>(5), Localiser<XMLParser>(6), Localiser<ParserStari>(12),
					Localiser<XMLEggs>(8), Localiser<XMLJump>(9), Localiser<XMLMastermind>(27), Localiser<XMLMini>(6), Localiser<XMLSpikes>(7), Localiser<XMLWatchOut>(9) };
			});
			EngineHost.Frame();

			// The loop runs over 19 languages: the 18 in Jezici and then "Grcki".
			foreach (string jezik in Jezici.Append("Grcki"))
			{
				PlayerPrefs.SetString("jezik", jezik);
				// JezikIzSistemaJe is not set for "Grcki", so during that pass it keeps the value
				// from the previous pass, "Hrvatski".
				if (jezik != "Grcki") PlayerPrefs.SetString("JezikIzSistemaJe", jezik);
				foreach (MonoBehaviour c in sve)
				{
					// Slot 0 is cleared first, so a non-empty text afterwards proves that this
					// call wrote it.
					Tekstovi(c)[0].text = "";
					// The reload method name differs by type. SendMessage to a name no component
					// on the object receives logs an error by default, and Play.Errors() would
					// then catch it.
					string metod = c is XMLJump || c is XMLMini ? "PodesiJezik" : c is xmlParserSubscribe ? "PromeniJezikSubscribe" : "PromeniJezik";
					c.SendMessage(metod);
					Assert.True(Tekstovi(c)[0].text.Length > 0, c.GetType().Name + " " + jezik);
					// The font is checked only on types that have a public taiFont field. Thai
					// must give the font named "Tai", and every other language the font named
					// "Obican".
					FieldInfo font = c.GetType().GetField("taiFont");
					if (font != null) Assert.Equal(jezik == "Tajlandski" ? "Tai" : "Obican", Tekstovi(c)[0].font.name);
				}
				// Only Arabic changes the name placeholder; every other language shows "Your
				// name".
				Assert.Equal(jezik == "Arapski" ? "اسمك" : "Your name", ((xmlParserSubscribe)sve[1]).nameTXT.placeholder.GetComponent<UnityEngine.UI.Text>().text);
			}
			Assert.Empty(Play.Errors());
		}

		[Fact]
		public void ArabicFixerJoinsLettersAndHonoursItsFlags()
		{
			Play.Fresh();
			Fix3dTextCS treD = null;
			FixGUITextCS gui = null;
			SetArabicTextExample primer = null;
			EngineHost.Build(() =>
			{
				// All three components get the same input. Fix3d keeps Hindu numbers on, so "1"
				// becomes U+0661 ARABIC-INDIC DIGIT ONE. The GUI fixer turns them off and keeps
				// "1". In both outputs the digit comes first, ahead of the joined letters.
				treD = SceneKit.Text("Fix3d", null).gameObject.AddComponent<Fix3dTextCS>();
				gui = SceneKit.Obj("FixGUI").AddComponent<FixGUITextCS>();
				gui.gameObject.AddComponent<GUIText>();
				primer = SceneKit.Obj("Primer").AddComponent<SetArabicTextExample>();
				primer.gameObject.AddComponent<GUIText>();
				treD.text = gui.text = primer.text = "سلام 1";
				gui.hinduNumbers = false;
			});
			EngineHost.Frame();
			Assert.Equal("\u0661 \uFEE1\uFEFC\uFEB3", treD.GetComponent<TextMesh>().text);
			Assert.Equal("1 \uFEE1\uFEFC\uFEB3", gui.GetComponent<GUIText>().text);
			// The example component writes the raw text and the fixed text into one explanatory
			// block, separated by fixed line breaks.
			Assert.Equal("This sentence (wrong display):\nسلام 1\n\nWill appear correctly as:\n1 \uFEE1\uFEFC\uFEB3", primer.GetComponent<GUIText>().text);
			Assert.Empty(Play.Errors());
		}
	}
}
