// The host's part: scene 1, the main scene, as its scene file would hold it. This file builds
// the core every job of the main scene rests on (the flow controller with its room, screen and
// dialog switchers, needs, coins, levels, sounds and the pet); the parts in MainScene.*.cs put
// the rooms', screens' and dialogs' own scripts into the slots made here.
using UnityEngine;
using UnityEngine.UI;
using static Example.SceneKit;

namespace Example
{
	public static partial class MainScene
	{
		public static readonly string[] Rooms3D = { "0SobaDnevna", "1SobaKuhinja", "2SobaKupatilo", "3SobaSpavaca", "4DecorDnevna", "5DecorKuhinja", "6DecorKupatilo", "7DecorSpavaca", "8DressUp", "9SlusanjeMuzike", "10SviranjeKlavira", "11PKM", "12SlikanjeKamerom" };
		public static readonly string[] RoomsHUD = { "0SobaDnevna2d", "1SobaKuhinjaa", "2SobaKupatilo2d", "3SobaSpavaca2d", "4DecorDnevna2d", "5DecorKuhinja2d", "6DecorKupatilo2d", "7DecorSpavaca2d", "8DressUp2d", "9SlusanjeMuzike2d", "10SviranjeKlavira2d", "11PKM2d", "12SlikanjeKamerom2d" };
		public static readonly string[] Screens = { "0SettingsEkran", "1HowToEkran", "2ShareEkran", "3LevelUpEkran", "4LevelInfoEkran", "5MiniGamesEkran", "6Frizider1Drinks", "7Frizider2FastFood", "8Frizider3Fruits", "9Frizider4Meals", "10Frizider5Sweets", "11Frizider6Veggies", "12ShopZaCoinsEkran", "13BuyFullGameEkran", "14ShareSlikeEkran", "15JezikEkran", "16LegalAndSupportEkran", "17Frizider7Potions", "18PrivacyEkran", "19CreditsEkran", "20LevelUpNoviEkran", "21SubscribeEkran" };
		public static readonly string[] Dialogs = { "0Rate1Dialog", "1Rate2Dialog", "2ToTiredDialog", "3NotEnoughCoinsDialog", "4LockedUntilDialog", "5WatchVideoDialog", "6RewardDialog", "7ErrorDialog", "8VolumeDialog", "9DoYouWishToLoadDialog", "10TryTheseDialog", "11GamesRewardDialog", "12SubscribeDialog" };

		// What the scene holds, for the parts below and for a run to reach.
		public static Camera MainCamera, HudCamera;
		public static GameObject Sve3D, Hud, Zajednicko;
		public static GameObject[] Soba3D, SobaHUD, Ekran, Dijalog;
		public static KontrolaProtokaKrozEkrane Flow;
		public static EnergyKontroler Energy;
		public static CoinsKontroler Coins;
		public static LevelKontroler Levels;
		public static xmlParser Xml;
		public static ZvuciSve Sounds;
		public static KontrolaAnimacijaAvatara Pet;
		public static Animator PetAnimator;
		public static Transform PetModel, PetRotation;

		public static void Build()
		{
			MainCamera = Camera("Main Camera", 0, 0, "MainCamera");
			HudCamera = Camera("HUD Camera", 100, 0);

			BuildCore();
			BuildLanguage();
			BuildScreens();
			BuildDialogs();
			BuildRooms();
			BuildDecor();
			BuildShop();
		}

		static void BuildCore()
		{
			Sve3D = Obj("Sve3D");
			Soba3D = Slots(Rooms3D, Sve3D);
			Hud = Obj("HUD", null, 100, 0);
			SobaHUD = Slots(RoomsHUD, Hud);
			Ekran = Slots(Screens, Obj("FullScreenEkrani", Hud));
			Dijalog = Slots(Dialogs, Obj("Dijalozi", Hud));
			Zajednicko = Obj("ZajednickoZaSobe", Hud, 0, 0, false);

			// the pet
			GameObject slonce = Obj("Slonce", Sve3D);
			PetRotation = Obj("SlonceModelRotacija", slonce).transform;
			GameObject model = Obj("SlonceModel", PetRotation.gameObject);
			model.AddComponent<BoxCollider>().size = new Vector3(2, 3, 1);
			PetModel = model.transform;
			PetAnimator = Add<Animator>(model);

			Sounds = Add<ZvuciSve>(Obj("ZvuciSve"));
			Sounds.Zvuci = SceneKit.Sounds(Sounds.gameObject, 80);

			Add<DodatniObjekti>(Obj("DodatniObjektiZaAnimacije")).poljubac = Obj("Poljubac", slonce, 0, 1, false);

			Pet = SceneKit.Pet(slonce, PetAnimator, Sounds, SobaHUD[0], 0);
			Pet.niz_animacija = new KontrolaAnimacijaAvatara.Animacija[80];
			for (int i = 0; i < Pet.niz_animacija.Length; i++)
			{
				// scene data: each reaction has its own sound; clips last as long as the effects timed on them; the tickle
				// steps, sleep and pee loops are ended by their callers; a faint cannot be cut short
				Pet.niz_animacija[i] = new KontrolaAnimacijaAvatara.Animacija
				{
					ime_animacije = "Animacija" + i, brojka_animacije = i,
					duzina_animacije = i switch { 2 or 3 => 3f, 12 => 5f, 44 => 9.5f, 48 or 49 => 6f, _ => 1f },
					ima_zvuk = i > 0 && i < 58, broj_zvuka = i, kashnjenje_zvuka = 0.1f,
					moze_da_se_prekine = i != 2 && i != 3,
					vraca_se_u_idle = i != 10 && i != 11 && i != 13 && i != 35 && i != 40,
				};
			}
			UgasiGameObjekatNaVreme prskanje = Add<UgasiGameObjekatNaVreme>(Pet.PrskaEkranEfekat);
			prskanje.kojiZvuk = Sounds;
			prskanje.vreme = 2f;

			// Start order as the game needs it: LevelKontroler's start (which pays its item's coins
			// again) before CoinsKontroler reads the saved balance, and that before the flow's
			// start-up rewards add to it.
			Xml = BuildXml();
			Levels = BuildLevels();

			Coins = Add<CoinsKontroler>(Obj("CoinsKontroler"));
			Coins.brojCoinaSobeText = Badge<CoinsHolderDugme>("BrojCoinaSobe", Zajednicko, 1.8f, 4.5f);
			Coins.brojCoinaShopEkranText = Badge<CoinsHolderDugme2>("BrojCoinaShop", Ekran[12], 1.8f, 4.5f);
			Coins.brojCoinaTextovi = new[] { Coins.brojCoinaSobeText, Coins.brojCoinaShopEkranText, Badge<CoinsHolderDugme3>("BrojCoinaMiniGames", Ekran[5], 1.8f, 4.5f) };

			// needs: one gauge button per room on the shared room HUD
			Energy = Add<EnergyKontroler>(Obj("EnergyKontroler"));
			Energy.strokaMat = new Material { name = "Stroka" };
			Energy.kontrolaAnimacije = Pet;
			Energy.dnevnaDugme = Gauge("DnevnaDugme", -2, -4);
			Energy.kuhinjaDugme = Gauge("KuhinjaDugme", -1, -4);
			Energy.kupatiloDugme = Gauge("KupatiloDugme", 1, -4);
			Energy.spavacaDugme = Gauge("SpavacaDugme", 2, -4);

			// the room switchers
			var (sobe3D, sobeHUD, dijalozi, ekrani) = Switchers(Sve3D, Soba3D, slonce, SobaHUD, Dijalog, Ekran);

			Flow = Add<KontrolaProtokaKrozEkrane>(Obj("KontrolaProtokaKrozEkrane"));
			Flow.kontrola3D = sobe3D;
			Flow.kontrolaHUD = sobeHUD;
			Flow.kontrolaDijaloga = dijalozi;
			Flow.kontrolaFullScreen = ekrani;
			Flow.kontrolaAnimacija = Pet;
			Flow.kojiZuvk = Sounds;
			Flow.zajednickoZaSobe = Zajednicko;
			Flow.AnimacijeDnevnaSoba = Obj("AnimacijeDnevnaSoba", Sve3D, 0, 0, false);
			Flow.DecorEkrani = new GameObject[4];
			for (int i = 0; i < 4; i++) Flow.DecorEkrani[i] = Obj("DecorEkran" + i, SobaHUD[4 + i], 0, 0, false);
			Flow.pacovDugme = Button("PacovDugme", Zajednicko, 2, 3);
			Flow.saksofonDugme = Button("SaksofonDugme", Zajednicko, 2, 2);
			Flow.MiniGamesDugme = Button("MiniGamesDugme", Zajednicko, -2, 3);
			Flow.splash = Obj("Splash", Hud, 0, 0, false);
			Flow.rewardText = Text("RewardText", Dijalog[6]);
			Flow.rewardTextGames = Text("RewardTextGames", Dijalog[11]);

			SoftwareCheck softwareCheck = Add<SoftwareCheck>(Obj("SofrwareCheck", Hud));
			softwareCheck.HudCamera = HudCamera;
			softwareCheck.dijalogSlideAnim = Add<Animator>(Obj("UpdateDijalog", Hud, 0, 8));
			Button("DugmeUpdateGame", softwareCheck.dijalogSlideAnim.gameObject, -1, 0);
			Button("xDugmeUpdate", softwareCheck.dijalogSlideAnim.gameObject, 1, 0);
		}

		/// <summary>A coin badge named as its script: the coin count and four backgrounds, one per digit count; the rooms' badge is a button.</summary>
		static TextMesh Badge<T>(string text, GameObject parent, float x, float y) where T : Component
		{
			GameObject go = parent == Zajednicko ? Button(typeof(T).Name, parent, x, y, 1, 0.5f) : Obj(typeof(T).Name, parent, x, y);
			dynamic badge = Add<T>(go);
			badge.brojCoinaTxt = Text(text, go);
			badge.grafika1 = Obj("Grafika1", go, 0, 0, false);
			badge.grafika2 = Obj("Grafika2", go, 0, 0, false);
			badge.grafika3 = Obj("Grafika3", go, 0, 0, false);
			badge.grafika4 = Obj("Grafika4", go, 0, 0, false);
			return badge.brojCoinaTxt;
		}

		static DugmeSoba Gauge(string name, float x, float y)
		{
			GameObject go = Button(name, Zajednicko, x, y);
			DugmeSoba dugme = Add<DugmeSoba>(go);
			dugme.energijaText = Text("Energija", go);
			dugme.particle = Obj("Particle", go);
			GameObject crveno = Obj("Crveno", go, 0, 0, false);
			Add<Animator>(crveno);
			Add<CrvenoZaDugme>(crveno);
			dugme.crvenoSve = crveno;
			dugme.gradColor = new Gradient();
			dugme.progressGame = Obj("Progress", go).transform;
			dugme.bojaProgress1 = Sprite("Boja1", go);
			dugme.bojaProgress2 = Sprite("Boja2", go);
			return dugme;
		}

		/// <summary>The interface texts: xmlParser's 177 text meshes and the newsletter form's texts on the same object.</summary>
		static xmlParser BuildXml()
		{
			GameObject go = Obj("XML", Hud, 0, 0, false);
			xmlParser xml = Add<xmlParser>(go);
			xml.Tekstovi = Texts("Tekst", go, 177);
			Fonts(xml);
			xmlParserSubscribe subscribe = Add<xmlParserSubscribe>(go);
			subscribe.Tekstovi = Texts("SubscribeTekst", go, 12);
			subscribe.ObicanFont = xml.ObicanFont;
			subscribe.ObicanFontMaterijal = xml.ObicanFontMaterijal;
			subscribe.taiFont = xml.taiFont;
			subscribe.taiMaterijal = xml.taiMaterijal;
			subscribe.nameTXT = Field("NameField", Ekran[21], 0, 1);
			subscribe.emailTXT = Field("EmailField", Ekran[21], 0, 0);
			go.SetActive(true);
			return xml;
		}

		public static InputField Field(string name, GameObject parent, float x, float y)
		{
			GameObject go = Button(name, parent, x, y, 3, 0.6f);
			InputField field = Add<InputField>(go);
			field.placeholder = Add<Text>(Obj("Placeholder", go));
			return field;
		}

		/// <summary>The level controller with one reward item per level (scene data: the item, its texts, its coins, its icons).</summary>
		static LevelKontroler BuildLevels()
		{
			LevelKontroler levels = Add<LevelKontroler>(Obj("LevelKontroler"));
			levels.xml = Xml;
			levels.nizItema = new LevelKontroler.LevelItem[68];
			for (int i = 0; i < levels.nizItema.Length; i++)
			{
				levels.nizItema[i] = new LevelKontroler.LevelItem
				{
					imeItema = "Item" + (i + 1),
					level = i + 1,
					rbTekst1 = 2 * i,
					rbTekst2 = 2 * i + 1,
					brNovcica = 100 + 50 * (i / 5),
					icon1 = (LevelKontroler.Ikonica)(i % 14),
					icon2 = (LevelKontroler.Ikonica)((i + 7) % 14),
				};
			}
			GameObject levelUp = Ekran[3], info = Ekran[4];
			// The icon rows in the order LevelKontroler shows them: Lampa in slot 12, Hrana in 13.
			string[] ikonice = System.Enum.GetNames(typeof(LevelKontroler.Ikonica));
			ikonice[12] = "Lampa";
			ikonice[13] = "Hrana";
			levels.IkoniceLevelUp1 = Slots(ikonice, Obj("Ikonice1", levelUp));
			levels.IkoniceLevelUp2 = Slots(ikonice, Obj("Ikonice2", levelUp));
			levels.IkoniceInfo1 = Slots(ikonice, Obj("Ikonice1", info));
			levels.IkoniceInfo2 = Slots(ikonice, Obj("Ikonice2", info));
			levels.LevelUpEkranTekst1 = Text("LevelUpEkranTekst1", levelUp);
			levels.LevelUpEkranTekst2 = Text("LevelUpEkranTekst2", levelUp);
			levels.NovacTekst = Text("NovacTekst", levelUp);
			levels.NovacTekstSenka = Text("NovacTekstSenka", levelUp);
			levels.LevelCuttOfMat = new Material { name = "LevelCutOff" };
			levels.LevelTXT = Text("LevelTXT", Zajednicko, 0, 4);
			levels.LevelCongradTxt = Text("LevelCongradTxt", levelUp);
			levels.LevelCongradTxt1 = Text("LevelCongradTxt1", levelUp);
			levels.trenutniNivoInfoEkran = Text("TrenutniNivo", info);
			levels.trenutniNivoInfoEkranIza = Text("TrenutniNivoIza", info);
			levels.sledeciNivoInfoEkran = Text("SledeciNivo", info);
			levels.sledeciNivoInfoEkranIza = Text("SledeciNivoIza", info);
			levels.InfoEkranTekst1 = Text("InfoEkranTekst1", info);
			levels.InfoEkranTekst2 = Text("InfoEkranTekst2", info);
			levels.NaNivouLevelUpNovi1 = Text("NaNivouLevelUpNovi1", Ekran[20]);
			return levels;
		}
	}
}
