// The host's part: scene 10, the tutorial, as its scene file would hold it: the flow controller
// with the room switchers, the four tutorial rooms (3D under the main camera, HUD under the HUD
// camera), the room buttons the tour reveals, the bubbles, the naming screen, the reward dialog,
// the level-up screen and the loader to scene 1.
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	public static partial class TutorialScene
	{
		/// <summary>
		/// Static references that Build sets, so other code can reach the cameras, rooms and pet
		/// after the scene is built. Each Build overwrites them.
		/// </summary>
		public static Camera MainCamera, HudCamera;
		public static GameObject Hud, Loader, SkipTut, NameYourPat, RewardDialog, LevelUp;
		public static GameObject[] Soba3D, SobaHUD, RoomButtons, Bubbles, Hands;
		public static EnergyKontrolerTutorijal Energy;
		public static Material Stroka;
		public static Transform Pet, Soap, Foam;
		public static GameObject Water;

		public static void Build()
		{
			MainCamera = Camera("Main Camera", 0, 0, "MainCamera");
			HudCamera = Camera("HUD Camera", 100, 0);

			GameObject sve3D = Obj("Sve3D");
			// Slots leaves all four 3D rooms inactive. The order, living room, kitchen, bathroom,
			// bedroom, is the room index used by every array below.
			Soba3D = Slots(new[] { "0SobaDnevna", "1SobaKuhinja", "2SobaKupatilo", "3SobaSpavaca" }, sve3D);
			Hud = Obj("HUD", null, 100, 0);
			SobaHUD = Slots(new[] { "0SobaDnevna2d", "1SobaKuhinjaa", "2SobaKupatilo2d", "3SobaSpavaca2d" }, Hud);
			// Two full-screen slots, naming at index 0 and level-up at index 1, both inactive
			// under a FullScreenEkrani holder inside the HUD.
			GameObject[] ekrani = Slots(new[] { "0NameYouPat", "1LevelUpEkran" }, Obj("FullScreenEkrani", Hud));
			GameObject[] dijalozi = new GameObject[11];
			GameObject dijaloziRoot = Obj("Dijalozi", Hud);
			// Eleven inactive dialog slots. Index 6 is named 6RewardDialog and index 10 is named
			// 10TryTheseDialog; every other index is named like 3Dialog.
			for (int i = 0; i < dijalozi.Length; i++) dijalozi[i] = Obj(i == 6 ? "6RewardDialog" : i == 10 ? "10TryTheseDialog" : i + "Dialog", dijaloziRoot, 0, 0, false);
			NameYourPat = ekrani[0];
			LevelUp = ekrani[1];
			RewardDialog = dijalozi[6];

			ZvuciSve zvuk = Add<ZvuciSve>(Obj("ZvuciSve"));
			// Eighty sound slots. Index 30's child is then renamed, so that it can be found by the
			// name 30TrljasSapunom.
			zvuk.Zvuci = Sounds(zvuk.gameObject, 80);
			zvuk.Zvuci[30].gameObject.name = "30TrljasSapunom";

			Loader = Obj("Loader", null, 0, 0, false);
			LoaderGlavna loader = Add<LoaderGlavna>(Loader);
			loader.loader_bar = Obj("loader_bar", Loader).transform;
			// The loader keeps a reference to the whole HUD root in Ugasi.
			loader.Ugasi = Hud;

			// the pet: the rooms move the whole pet and turn its model
			GameObject slonce = Obj("Slonce", sve3D);
			// Pet is the outer object. Its child SlonceModelRotacija carries the turn, and that
			// child holds the animated model.
			Pet = slonce.transform;
			GameObject rotacija = Obj("SlonceModelRotacija", slonce);
			GameObject model = Obj("SlonceModel", rotacija);
			Animator animator = Add<Animator>(model);
			Stroka = new Material { name = "Stroka" };
			Add<MeshRenderer>(model).sharedMaterial = Stroka;
			// Two tap colliders on the model: a 1.5 by 1.5 belly at its origin and a 1 by 0.8 head
			// 1.3 units above it.
			Button("StomakColl", model, 0, 0, 1.5f, 1.5f);
			Button("GlavaColl", model, 0, 1.3f, 1f, 0.8f);
			Add<BiranjeKapeTutorijal>(model);
			Add<BiranjeNaocareTutorijal>(model);
			Add<BiranjeOdelaTutorijal>(model);
			// Stars over the pet, inactive until the bedroom script shows them.
			GameObject zvezdice = Obj("Zvezdice", slonce, 0, 1.5f, false);
			Add<DodatniObjekti>(Obj("DodatniObjektiZaAnimacije")).poljubac = Obj("Poljubac", slonce, 0, 1, false);

			// scene data: the shower clip runs 6.5 s; the tickle, sleep and pee loops stay on their clip
			KontrolaAnimacijaAvatara pet = SceneKit.Pet(slonce, animator, zvuk, SobaHUD[0], 2);
			// Sixty animation entries, indexed 0 to 59. For example, entry 44 gets length 6.5 and
			// returns to idle, entry 10 gets length 1 and does not, and entry 3 gets length 1 and
			// does.
			pet.niz_animacija = new KontrolaAnimacijaAvatara.Animacija[60];
			for (int i = 0; i < pet.niz_animacija.Length; i++)
			{
				pet.niz_animacija[i] = new KontrolaAnimacijaAvatara.Animacija { ime_animacije = "Animacija" + i, brojka_animacije = i, duzina_animacije = i == 44 ? 6.5f : 1f, vraca_se_u_idle = i != 10 && i != 35 && i != 40 };
			}
			Water = pet.PustaVoduKadSeKupa;
			// The particle system goes on the water object, which Pet created inactive at height
			// 2.
			Add<ParticleSystem>(Water);

			Energy = Add<EnergyKontrolerTutorijal>(Obj("EnergyKontrolerTutorijal"));
			Energy.strokaMat = Stroka;

			// the switchers and the flow: the room buttons, bubbles and hands the tour reveals
			var (sobe3D, sobeHUD, kontrolaDijaloga, kontrolaEkrana) = Switchers(sve3D, Soba3D, slonce, SobaHUD, dijalozi, ekrani);

			GameObject zajednicko = Obj("ZajednickoZaSobe", Hud);
			string[] dugmad = { "DnevnaSobaDugme", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme" };
			RoomButtons = new GameObject[4];
			GameObject[] aktivno = new GameObject[4];
			Hands = new GameObject[3];
			for (int i = 0; i < 4; i++)
			{
				// x = -2 + 4i/3f. Here 4*i is integer maths and the division is float, giving -2,
				// -0.67, 0.67 and 2 for the four buttons along y = -4.
				RoomButtons[i] = Button(dugmad[i], zajednicko, -2 + 4 * i / 3f, -4);
				aktivno[i] = Obj("Aktivno", RoomButtons[i], 0, 0, false);
				// There are only three hands, for rooms 1 to 3. Hands[0] belongs to the kitchen
				// button and no hand is made for the living-room button.
				if (i > 0) Hands[i - 1] = Obj("Ruka", RoomButtons[i], 0, 0.6f);
			}
			GameObject baloncici = Obj("Baloncici", Hud, 0, 3.5f);
			Bubbles = Slots(new[] { "BubbleMazi", "BubbleKuhinja", "BubbleHrana", "BubbleKupatilo", "BubblePrljav", "BubbleSpavaca" }, baloncici);
			SkipTut = Button("SkipTut", Hud, 2.3f, 4.6f);

			KontrolaProtokaKrozEkraneTutorijal flow = Add<KontrolaProtokaKrozEkraneTutorijal>(Obj("KontrolaProtokaKrozEkrane"));
			flow.kontrola3D = sobe3D;
			flow.kontrolaHUD = sobeHUD;
			flow.kontrolaDijaloga = kontrolaDijaloga;
			flow.kontrolaFullScreen = kontrolaEkrana;
			flow.zajednickoZaSobe = RoomButtons;
			flow.baloncici = Bubbles;
			flow.ruke = Hands;

			xmlParserTutorial xml = Add<xmlParserTutorial>(Obj("XMLTutorijal", Hud));
			xml.Tekstovi = new TextMesh[16];
			// Texts 0 to 5 are placed inside the six bubbles, one each. Texts 6 to 15 sit on the
			// parser's own object.
			for (int i = 0; i < 16; i++) xml.Tekstovi[i] = Text("Tekst" + i, i < Bubbles.Length ? Bubbles[i] : xml.gameObject);
			Fonts(xml);

			// living room
			GameObject dodaciZaDnevnu = Obj("DodaciZaDnevnu", Soba3D[0]);
			GameObject zid = Obj("Zid", Soba3D[0], 0, 0);
			// The wall gets a material with a 1×1 texture named 0.
			Add<MeshRenderer>(zid).sharedMaterial = new Material { name = "Zid", mainTexture = new Texture2D(1, 1) { name = "0" } };
			// Two wallpaper children of the wall, both active.
			Add<ProveraZidaTutorijal>(zid).dodaciZaPozadine = new[] { Obj("Tapeta0", zid), Obj("Tapeta1", zid) };
			DnevnaSobaTutorijal dnevna = Add<DnevnaSobaTutorijal>(SobaHUD[0]);
			dnevna.kontrolaAnimacija = pet;
			dnevna.kontrolaEnergija = Energy;
			dnevna.SlonceModel = Pet;
			dnevna.HudCamera = HudCamera;
			dnevna.AktivnoDugmeZaSobu = aktivno[0];
			dnevna.senka = pet.senka.transform;
			dnevna.zvuk = zvuk;
			dnevna.dodaciZaDnevnu = dodaciZaDnevnu;
			dnevna.ruka = Obj("RukaMazenje", SobaHUD[0], 0.5f, 0);
			dnevna.lodaer = Loader;

			// kitchen: two plates of food on the HUD, fed by tap or dragged to the mouth
			GameObject frizideri = Obj("Frizideri", Soba3D[1], 2, 1);
			// Three fridges, Frizider0 to Frizider2, inside the Frizideri holder at (2, 1) in the
			// kitchen.
			for (int i = 0; i < 3; i++) Obj("Frizider" + i, frizideri);
			Add<BiranjeFrizideraTutorijal>(frizideri);
			KuhinjaSobaTutorijal kuhinja = Add<KuhinjaSobaTutorijal>(SobaHUD[1]);
			kuhinja.kontrolaAnimacija = pet;
			kuhinja.SlonceModel = Pet;
			kuhinja.SlonceModelRotacija = rotacija.transform;
			kuhinja.HudCamera = HudCamera;
			// An empty plate-animator array, so the kitchen script has no plate animators to
			// drive.
			kuhinja.tanjiriAnim = new Animator[0];
			kuhinja.AktivnoDugmeZaSobu = aktivno[1];
			kuhinja.pozicijaUsta = Obj("Usta", SobaHUD[1], 0, 1).transform;
			kuhinja.avatarAnim = animator;
			kuhinja.kontrolaEnergije = Energy;
			kuhinja.zvuk = zvuk;
			kuhinja.zvukMahanjeHranom = Add<AudioSource>(Obj("ZvukMahanjeHranom", SobaHUD[1]));
			kuhinja.zvukMahanjeHranom.clip = new AudioClip { name = "mahanje" };
			kuhinja.dodaciZaDnevnu = dodaciZaDnevnu;
			kuhinja.ruka = Obj("RukaHrana", SobaHUD[1], -1.5f, -1.4f);
			kuhinja.lodaer = Loader;
			Button("Hrana1", SobaHUD[1], -1.5f, -2, 0.8f, 0.8f);
			Button("Hrana2", SobaHUD[1], 1.5f, -2, 0.8f, 0.8f);

			// bathroom: the soap's holder is scaled so its local rubbing area covers the pet's side
			GameObject korito = Button("Korito", sve3D, 2, 2.5f, 1.2f, 1.2f);
			korito.SetActive(false);
			GameObject vrata = Obj("VrataCela", Soba3D[2], 0, 3.5f);
			Button("Vrata", vrata, -2.3f, 0, 0.5f, 1f);
			GameObject sapunDrzac = Obj("SapunDrzac", Soba3D[2]);
			// At scale 100, the soap's local (-0.02, -0.03) lands at (-2, -3) in the room, and its
			// 0.01 collider spans 1 unit.
			sapunDrzac.transform.localScale = new Vector3(100, 100, 100);
			Soap = Button("SapunCeo", sapunDrzac, -0.02f, -0.03f, 0.01f, 0.01f).transform;
			Foam = Obj("DrzacPene", Soba3D[2]).transform;
			KupatiloSobaTutorijal kupatilo = Add<KupatiloSobaTutorijal>(SobaHUD[2]);
			kupatilo.kontrolaAnimacija = pet;
			kupatilo.kontrolaEnergija = Energy;
			kupatilo.SlonceModel = rotacija.transform;
			kupatilo.SlonceModelPoz = Pet;
			kupatilo.korito = korito;
			kupatilo.VrataCela = vrata.transform;
			kupatilo.HudCamera = HudCamera;
			kupatilo.AktivnoDugmeZaSobu = aktivno[2];
			kupatilo.sapunTransform = Soap;
			kupatilo.penaPrefab = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				// The builder does not use i, so all four paths, Pena0 to Pena3, build identical
				// foam objects. Each has a model child and the collision script on its root.
				EngineHost.RegisterPrefab("Tutorijal/Pena" + i, () =>
				{
					GameObject pena = Obj("Pena");
					Obj("PenaModel", pena);
					Add<proveraKolizijePena>(pena);
					return pena;
				});
				// Loads by exactly the path just registered, one entry per array slot.
				kupatilo.penaPrefab[i] = Resources.Load<GameObject>("Tutorijal/Pena" + i);
			}
			EngineHost.RegisterPrefab("Tutorijal/Mehurici", () => { GameObject p = Obj("Mehurici"); Add<ParticleSystem>(p); return p; });
			kupatilo.mehuriciParticlePrefab = Resources.Load<GameObject>("Tutorijal/Mehurici");
			kupatilo.drzacPene = Foam;
			kupatilo.senka = pet.senka.transform;
			kupatilo.zvuk = zvuk;
			kupatilo.bubbleDaJeprljav = Bubbles[4];
			kupatilo.rukaZaSapun = Obj("RukaSapun", SobaHUD[2], -2, -2.4f, false);
			kupatilo.rukaZaKorito = Obj("RukaKorito", SobaHUD[2], 2, 1.8f, false);
			kupatilo.lodaer = Loader;

			// bedroom: the lamp, the naming screen and the reward dialog over it
			GameObject lampe = Obj("Lampe", Soba3D[3], -2, 2.5f);
			for (int i = 0; i < 3; i++) Obj("Lampa" + i, lampe);
			Button("LampaCol", lampe, 0, 0, 1f, 1f);
			Obj("SvetloLampe", lampe);
			Add<BiranjeLampeTutorijal>(lampe);
			SpavacaSobaTutorijal spavaca = Add<SpavacaSobaTutorijal>(SobaHUD[3]);
			spavaca.kontrolaAnimacija = pet;
			spavaca.kontrolaEnergija = Energy;
			spavaca.SlonceModel = Pet;
			spavaca.HudCamera = HudCamera;
			spavaca.AktivnoDugmeZaSobu = aktivno[3];
			spavaca.zvuk = zvuk;
			spavaca.buuble = Bubbles[5];
			spavaca.buuble2 = Obj("BubbleProbudio", SobaHUD[3], 0, 3.5f, false);
			// The hand is a child of BubbleProbudio, so it shows only while that bubble, created
			// inactive, is switched on.
			spavaca.rukabuuble2 = Obj("RukaLampa", spavaca.buuble2, -2, -1);
			spavaca.upaliNameYourPat = NameYourPat;
			spavaca.zvezdice = zvezdice;
			spavaca.lodaer = Loader;

			// The naming script goes on full-screen slot 0 itself. It gets the pet controller's
			// object, the loader and the reward dialog it opens next.
			NameYourPat ime = Add<NameYourPat>(NameYourPat);
			ime.HudCamera = HudCamera;
			ime.kontrolaAnimacije = pet.gameObject;
			ime.imeSlonaTXT = Text("ImeSlona", NameYourPat, 0, 1);
			ime.zvuk = zvuk;
			ime.loader = Loader;
			ime.RewardDijalog = RewardDialog;
			Button("OkDugme", NameYourPat, 0, -1);
			Button("EditDugme", NameYourPat, 1.5f, 1);
			Button("xDugme", NameYourPat, 2, 3);

			RewardDijalogTut reward = Add<RewardDijalogTut>(RewardDialog);
			reward.HudCamera = HudCamera;
			reward.zvuk = zvuk;
			// The reward dialog's lodaer field gets the level-up screen, not the Loader object.
			reward.lodaer = LevelUp;
			// Several objects carry a child named xDugme. Each sits under its own parent, so a
			// lookup by name alone can match more than one.
			Button("xDugme", RewardDialog, 2, 2);

			LevelUpEkranTut levelUp = Add<LevelUpEkranTut>(LevelUp);
			// The level-up screen holds the bedroom HUD, the shared room-button holder, the skip
			// button, the loader and the sounds.
			levelUp.spavacaSoba = SobaHUD[3];
			levelUp.zajednickoZaSobe = zajednicko;
			levelUp.skipDugme = SkipTut;
			levelUp.lodaer = Loader;
			levelUp.kojiZvuk = zvuk;
		}
	}
}
