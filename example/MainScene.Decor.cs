// The host's part: the decor screens (rooms 4-7), the piano room (10), the photo booth (12) with
// the share screen and the screenshot controller, the pet's listening and styling, and the room
// helpers (clock, layout, video recording).
using System.Reflection;
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	public static partial class MainScene
	{
		/// <summary>Each decor screen's parts in the order of its category index; the buttons are named part + "Duggme".</summary>
		static readonly string[][] DecorDelovi =
		{
			new[] { "Zid", "Pod", "Tepih" },
			new[] { "Zid", "Sto", "Frizider" },
			new[] { "Zid", "Pod", "Tepih", "Vrata" },
			new[] { "Zid", "Posteljina", "Lampa" },
		};

		/// <summary>
		/// Filled by BuildDecor, one component per decor screen, in category order.
		/// </summary>
		public static MonoBehaviour[] Decor = new MonoBehaviour[4];
		public static SviranjeSoba Piano;
		public static SlikanjeSaKameru Booth;
		public static ShareSlikeEkran Share;
		public static KamcordKontrola Kamcord;

		static void BuildDecor()
		{
			// Kept in the same order as DecorDelovi and Flow.DecorEkrani; screen i belongs to room
			// 4 + i.
			System.Type[] decor = { typeof(DecorDnevnaSoba), typeof(DecorKuhinjaSoba), typeof(DecorKupatiloSoba), typeof(DecorSpavacaSoba) };
			for (int i = 0; i < 4; i++) Decor[i] = DecorScreen(i, decor[i]);
			BuildPiano();
			BuildShare();
			BuildBooth();
			BuildPetExtras();
		}

		/// <summary>
		/// A decor screen. Its object is both the room's HUD slot and the flow's DecorEkrani entry:
		/// Flow.Start shows it once, its Start applies the saved look and hides it, and the HUD
		/// switcher shows it when the room opens.
		/// </summary>
		static MonoBehaviour DecorScreen(int i, System.Type type)
		{
			// For i = 0 the 3D room is Soba3D[4] and the HUD slot is SobaHUD[4].
			GameObject screen = Flow.DecorEkrani[i], room = Soba3D[4 + i];
			// The screen takes over the old HUD slot's name and place under Hud. The old slot is
			// destroyed and replaced in SobaHUD, so later lookups of SobaHUD[4 + i] return the
			// screen.
			screen.name = SobaHUD[4 + i].name;
			screen.transform.SetParent(Hud.transform, false);
			Object.Destroy(SobaHUD[4 + i]);
			SobaHUD[4 + i] = screen;

			// Through dynamic, each field below is bound by name at run time. If the added type
			// has no such field, the assignment throws at run time.
			dynamic d = screen.AddComponent(type);
			d.ctrlZvuka = Sounds;
			d.HudCamera = HudCamera;
			d.kontrolaNovcica = Coins;
			d.notEnoughtEkran = Dijalog[3];
			d.lockeduntilLevel = Dijalog[4];

			string[] delovi = DecorDelovi[i];
			GameObject[] plavi = new GameObject[delovi.Length];
			Transform[] kolone = new Transform[delovi.Length];
			for (int k = 0; k < delovi.Length; k++)
			{
				// Buttons are centred on x 0 with 1.4 between them: -1.4, 0, 1.4 for three parts,
				// and -2.1, -0.7, 0.7, 2.1 for four.
				GameObject dugme = Button(delovi[k] + "Duggme", screen, (k - (delovi.Length - 1) / 2f) * 1.4f, 3.5f, 1, 0.8f);
				plavi[k] = Obj("PlaviDugme", Obj("Plavo", dugme), 0, 0, false);
				GameObject notif = Obj("Notif", dugme, 0.4f, 0.4f, false);
				Obj("Krug", notif);
				TextMesh broj = Text("Broj", notif);
				// The field is named "notif" plus the part, except that "Sto" maps to
				// "notifStoljnak". GetField must find it, since the result is used without a null
				// check.
				type.GetField("notif" + (delovi[k] == "Sto" ? "Stoljnak" : delovi[k])).SetValue(d, notif);
				// The count field is optional: the null-conditional skips parts whose type has no
				// "brojTXT" field.
				type.GetField("brojTXT" + delovi[k])?.SetValue(d, broj);
				kolone[k] = dugme.transform;
			}
			d.PlaviDugmici = plavi;
			// Only the screen with four parts gets the column arranger, which is given the four
			// buttons.
			if (kolone.Length == 4)
			{
				SrediKolone sredi = Add<SrediKolone>(Obj("Kolone", screen));
				sredi.kolone = kolone;
				sredi.HUDCamera = HudCamera;
			}

			GameObject levo = Obj("StrelicaLevo", screen), desno = Obj("StrelicaDesno", screen), coins = Obj("CoinsHolder", screen, 0, 4.5f);
			Add<DugmiciLevo>(levo).HUDCamera = HudCamera;
			Add<DugmiciDesno>(desno).HUDCamera = HudCamera;
			Add<ZalepiDesno>(coins).Kamera = HudCamera;
			Button("StrelicaLevoDuggme", levo, 0.5f, 0, 0.8f, 0.8f);
			Button("StrelicaDesnoDuggme", desno, -0.5f, 0, 0.8f, 0.8f);
			Button("CoinsHolderDuggme", coins, -0.8f, 0, 1.2f, 0.5f);
			Button("CloseDuggme", screen, -2.3f, 4.5f);

			// Four selection states at the same spot. Index 0 is a plain object and the rest are
			// buttons. The price text goes on index 2, and the unlock text and second price on
			// index 3.
			GameObject[] select = { Obj("IzabranoDugme", screen, 0, -3.5f), Button("UpaljenoDuggme", screen, 0, -3.5f, 1.5f, 0.6f), Button("OtkljucanoDuggme", screen, 0, -3.5f, 1.5f, 0.6f), Button("ZakljucanoDuggme", screen, 0, -3.5f, 1.5f, 0.6f) };
			d.DugmiciSelect = select;
			d.cenaItemaText = Text("Cena", select[2]);
			d.unlocksAtText = Text("OtkljucavaSeNa", select[3]);
			d.cenaItema2Text = Text("Cena", select[3]);
			d.NewStuff = Obj("NewStuff", screen, 0, -2.8f, false);

			// the room as the screen and the room itself show it: one surface per shared material, the
			// walls' add-ons, the fridges and lamps paired with the rooms' own
			foreach (FieldInfo f in type.GetFields())
			{
				// Each public Material field of the screen type gets a new material named after
				// the field.
				if (f.FieldType != typeof(Material)) continue;
				Material m = new Material { name = f.Name };
				f.SetValue(d, m);
				Add<MeshRenderer>(Obj(f.Name, room)).sharedMaterial = m;
				// The one material is shared by a surface in the decor room and a surface in
				// Soba3D[i], so a change to it shows in both.
				Add<MeshRenderer>(Obj(f.Name, Soba3D[i])).sharedMaterial = m;
			}
			// Only screen 0 gets wall add-ons (10), screen 1 fridges and screen 3 lamps (12 each),
			// each paired with the scene's own objects. Screen 2 gets none.
			if (i == 0) d.dodaciZaZidove = Items("DodatakZidu", room, 10);
			if (i == 1)
			{
				d.FrizideriDress = Items("FriziderDress", room, 12);
				d.FrizideriPravi = Frizideri;
			}
			if (i == 3)
			{
				d.LampeDress = Items("LampaDress", room, 12);
				d.LampePravi = Lampe;
			}
			return d;
		}

		/// <summary>
		/// Makes count children named prefix + index, each created with false.
		/// </summary>
		static GameObject[] Items(string prefix, GameObject parent, int count)
		{
			GameObject[] items = new GameObject[count];
			for (int i = 0; i < count; i++) items[i] = Obj(prefix + i, parent, 0, 0, false);
			return items;
		}

		/// <summary>
		/// An object with a MeshRenderer using the given shared material, passing active through to
		/// Obj.
		/// </summary>
		static GameObject Quad(string name, GameObject parent, float x, float y, Material m, bool active = true)
		{
			GameObject go = Obj(name, parent, x, y, active);
			Add<MeshRenderer>(go).sharedMaterial = m;
			return go;
		}

		/// <summary>The piano room: eight keys on the HUD, coins every 15 s in the room.</summary>
		static void BuildPiano()
		{
			// The piano is built on the room's HUD slot, while the coin part below goes on the 3D
			// room.
			GameObject hud = SobaHUD[10];
			Piano = Add<SviranjeSoba>(hud);
			Piano.gradientPar = new Gradient();
			Piano.parLevo = Add<ParticleSystem>(Obj("ParLevo", hud, -2, 1));
			Piano.parDesno = Add<ParticleSystem>(Obj("ParDesno", hud, 2, 1));
			Piano.HudCamera = HudCamera;
			Piano.AvatarAnim = PetAnimator;
			Piano.kontrolaAnimacija = Pet;
			Piano.kojiZvuk = Sounds;
			Piano.DugmiciGlavni = Obj("DugmiciGlavni", hud);
			Button("CloseSviranjeDuggme", Piano.DugmiciGlavni, -2.3f, 4.5f);
			Button("CoinsHolderDugme", Piano.DugmiciGlavni, 1.8f, 4.5f, 1, 0.5f);
			Piano.HolderPiano = Obj("HolderPiano", hud, 0, -3).transform;
			Piano.NoteNeaktivne = new GameObject[8];
			Piano.NoteAktivne = new GameObject[8];
			Piano.Note = new AudioSource[8];
			for (int n = 0; n < 8; n++)
			{
				// Eight keys, 0.65 wide at x = -2.45 + 0.7n, from -2.45 to 2.45, leaving 0.05
				// between them.
				GameObject key = Button("Nota" + (n + 1), Piano.HolderPiano.gameObject, -2.45f + n * 0.7f, 0, 0.65f, 2);
				Piano.NoteNeaktivne[n] = Obj("NotaNeaktivna", key);
				// Each key holds an idle look and a pressed look; the pressed one is created with
				// false.
				Piano.NoteAktivne[n] = Obj("NotaAktivna", key, 0, 0, false);
				Piano.Note[n] = Add<AudioSource>(Obj("Zvuk", key));
				// Key n plays a clip named "nota" + (n + 1).
				Piano.Note[n].clip = new AudioClip { name = "nota" + (n + 1) };
			}

			SviranjeKlaviraSoba novcici = Add<SviranjeKlaviraSoba>(Soba3D[10]);
			novcici.SlonceModel = Pet.ceoAvatar.transform;
			novcici.energija = Energy;
			novcici.novcic = Obj("Novcic", Soba3D[10], 0, 2, false);
			novcici.zvezdiceEfekat = Obj("ZvezdiceEfekat", Soba3D[10], 0, 2, false);
			novcici.kojiZvuk = Sounds;
		}

		/// <summary>The photos screen, with its frame for sharing, and the screenshot controller that fills it.</summary>
		static void BuildShare()
		{
			// The share screen lives in slot 14 of Ekran.
			GameObject screen = Ekran[14];
			Share = Add<ShareSlikeEkran>(screen);
			Share.HudCamera = HudCamera;
			Share.kojiZvuk = Sounds;
			Share.EkranSaSlikama = Obj("EkranSaSlikama", screen);
			Share.matGlavni = new Material { name = "Slika" };
			Share.matGlavni2 = new Material { name = "Slika2" };
			Share.slika = Quad("Slika", Share.EkranSaSlikama, 0, 0, Share.matGlavni);
			// The second picture sits 7.5 units to the right of the first.
			Share.slika2 = Quad("Slika2", Share.EkranSaSlikama, 7.5f, 0, Share.matGlavni2);
			Share.anim1Slika = Add<Animator>(Share.slika);
			Share.anim2Slika = Add<Animator>(Share.slika2);
			Add<MenjanjeSlika>(Share.slika);
			Add<MenjanjeSlika>(Share.slika2);
			Share.StrelicaLevo = Button("StrelicaLevoDugme", screen, -2.3f, 0);
			Share.StrelicaDesno = Button("StrelicaDesnoDugme", screen, 2.3f, 0);
			Button("xDugme", screen, 2.3f, 4.5f);
			// Two separate frame textures, each built by its own Ram() call.
			Share.predefinisanaTekstura = Ram();
			Share.predefinisanaTeksturaUnity = Ram();

			SrediDugmice dugmici = Add<SrediDugmice>(screen);
			dugmici.deleteDugme = Button("DeleteDugme", screen, -1, -3.43f).transform;
			dugmici.shareDugme = Button("DefaultDugme", screen, 1, -3.43f).transform;
			// Three share buttons are created at the same spot.
			dugmici.Dugmici = new[] { Button("InstagramDugme", screen, 0, -3.43f), Button("TwitterDugme", screen, 0, -3.43f), Button("FaceDugme", screen, 0, -3.43f) };

			GameObject kontroler = Obj("ScreenshotKontroler");
			ScreenShotKontroler snimak = Add<ScreenShotKontroler>(kontroler);
			snimak.slika = Share.slika;
			// The screenshot controller gets the same picture object and material as the share
			// screen, so what it writes there appears on the share screen.
			snimak.SlikanaSlika1 = Share.matGlavni;
			snimak.Kamera = HudCamera.gameObject;
			Add<ScreenShot>(kontroler);
		}

		/// <summary>The frame laid over a shared photo (scene data): an opaque border, a see-through middle.</summary>
		static Texture2D Ram()
		{
			// A 9 × 16 texture. Pixels on x 0 or 8 and y 0 or 15 are opaque (46 in all), and the
			// other 98 are fully transparent.
			Texture2D ram = new Texture2D(9, 16) { name = "Ram" };
			for (int y = 0; y < 16; y++)
			{
				for (int x = 0; x < 9; x++) ram.SetPixel(x, y, x == 0 || y == 0 || x == 8 || y == 15 ? new Color(1, 0.5f, 0, 1) : new Color(0, 0, 0, 0));
			}
			return ram;
		}

		/// <summary>The photo booth: the camera's picture behind the pet, its buttons, tutorial and frame, and the pet's pause and reset.</summary>
		static void BuildBooth()
		{
			// Built on the HUD slot of room 12; its camera picture goes into the 3D room.
			GameObject hud = SobaHUD[12];
			Booth = Add<SlikanjeSaKameru>(hud);
			Booth.HudCamera = HudCamera;
			Booth.kojiZvuk = Sounds;
			GameObject ui = Booth.interfaceGame = Obj("Interfejs", hud);
			Button("BackDugme", ui, -2.3f, 4.5f);
			Button("HelpDugme", ui, 2.3f, 4.5f);
			Booth.switchCameraDugme = Button("SwitchCameraDugme", ui, 2.3f, 3.5f);
			Booth.PauseDugme = Button("PauseDugme", ui, -1.5f, -4);
			Booth.UnpauseDugme = Button("UnpauseDugme", ui, -1.5f, -4);
			Button("DonePhotoDugme", ui, 0, -4, 1, 1);
			Button("ResetDugme", ui, 1.5f, -4);
			Booth.Tutorijal = Button("Tutorijal", hud, 0, 0, 5.6f, 10);
			// The tutorial covers the screen (5.6 × 10) at local z -1.
			Booth.Tutorijal.transform.localPosition = new Vector3(0, 0, -1);
			Booth.TutorijalDeo1 = Obj("TutorijalDeo1", Booth.Tutorijal);
			Booth.Slika = new Material { name = "Kamera" };
			// The camera picture's quad is placed in the 3D room and the final photo's quad on the
			// HUD, both created with false.
			Booth.SlikaPrava = Quad("SlikaPrava", Soba3D[12], 0, 0, Booth.Slika, false);
			Booth.finalalnaSlikaMat = new Material { name = "FinalnaSlika" };
			Booth.finalnaSlikaGame = Quad("FinalnaSlika", hud, 0, 0, Booth.finalalnaSlikaMat, false);

			PodesiRam ram = Add<PodesiRam>(Obj("Ram", hud));
			ram.levaStranaRam = Obj("RamLevo", ram.gameObject).transform;
			ram.desnaStranaRam = Obj("RamDesno", ram.gameObject).transform;
			ram.sredinaRam = Obj("RamSredina", ram.gameObject).transform;

			Add<KontrolaModela>(Obj("KontrolaModela", Soba3D[12])).model = PetAnimator;
		}

		/// <summary>The pet's listening object with the microphone, its styling, the clock and the video recording.</summary>
		static void BuildPetExtras()
		{
			// The listening component and the microphone component share the pet's listening
			// object.
			slusanjeIsmaranje slusanje = Add<slusanjeIsmaranje>(Pet.objekatZaSlushanje);
			slusanje.MikrofonSkripta = Add<MicControlC>(Pet.objekatZaSlushanje);
			slusanje.AvatarAnimator = PetAnimator;
			slusanje.kontrolaAnimacija = Pet;
			slusanje.pustiZvuk = Sounds;

			PozicijeSlonceta stajling = Add<PozicijeSlonceta>(Obj("PozicijeSlonceta"));
			// Four each of glasses, hats and suits under the pet model, each created with false.
			stajling.naocareObjekti = Items("Naocare", PetModel.gameObject, 4);
			stajling.kapeObjekti = Items("Kapa", PetModel.gameObject, 4);
			stajling.odelaObjekti = Items("Odelo", PetModel.gameObject, 4);
			stajling.skinMaterijal = new Material { name = "Koza" };
			stajling.okoMaterijal = new Material { name = "Oci" };
			Quad("Koza", PetModel.gameObject, 0, 0, stajling.skinMaterijal);
			Quad("Oci", PetModel.gameObject, 0, 1, stajling.okoMaterijal);

			// The clock hangs in room 4 at (2, 3).
			GameObject sat = Obj("Sat", Soba3D[4], 2, 3);
			SatSkripta satSkripta = Add<SatSkripta>(sat);
			satSkripta.KazaljkaSati = Obj("KazaljkaSati", sat).transform;
			satSkripta.KazaljkaMinuti = Obj("KazaljkaMinuti", sat).transform;
			satSkripta.KazaljkaSekunde = Obj("KazaljkaSekunde", sat).transform;

			Kamcord = Add<KamcordKontrola>(Obj("KamcordKontrola"));
			Kamcord.xml = Xml;
			Kamcord.slusanjeObjekat = Pet.objekatZaSlushanje;
			Kamcord.pacovDugme = Flow.pacovDugme;
			Kamcord.saksofonDugme = Flow.saksofonDugme;
			// Find must locate these buttons among the direct children of HUD slot 3. If they are
			// absent, reading gameObject on the null result throws.
			Kamcord.recordDugme = SobaHUD[3].transform.Find("RecordVideosDugme").gameObject;
			Kamcord.watchDugme = SobaHUD[3].transform.Find("WatchVideosDugme").gameObject;
			Kamcord.recordIco = Add<Animator>(Obj("RecordIco", Kamcord.recordDugme));
			Add<RecordCamkordDugme>(Kamcord.recordDugme).kamcord = Kamcord;
		}
	}
}
