// The host's part: the main scene's four rooms in their slots (3D under the main camera, HUD under
// the HUD camera), the pet's tappable parts, and the seven fridge screens that fill the kitchen.
using System;
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	public static partial class MainScene
	{
		/// <summary>The bedroom's lamps and the kitchen's fridges (the saved one shown), for the decor screens.</summary>
		public static GameObject[] Lampe, Frizideri;
		public static GameObject Korito;
		public static Transform Sapun, Pena;

		static void BuildRooms()
		{
			// the room buttons are the need gauges, named as the rooms look them up; "Aktivno" marks the room shown
			DugmeSoba[] dugmad = { Energy.dnevnaDugme, Energy.kuhinjaDugme, Energy.kupatiloDugme, Energy.spavacaDugme };
			string[] imena = { "DnevnaSobaDugme", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme" };
			GameObject[] aktivno = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				dugmad[i].gameObject.name = imena[i];
				aktivno[i] = Obj("Aktivno", dugmad[i].gameObject, 0, 0, false);
			}
			Sounds.Zvuci[30].gameObject.name = "30TrljasSapunom";

			// the pet's parts reach deeper than its body, so a ray meets them first; nose and ear before the head
			Part("StomakColl", 0, 0, 1.5f, 1.5f, 2);
			Part("GlavaColl", 0, 1.3f, 1, 0.8f, 2);
			Part("NosColl", 0, 1.1f, 0.3f, 0.3f, 2.4f);
			Part("UvoColl", 0.75f, 1.6f, 0.5f, 0.5f, 2.4f);
			Part("LevaNogaColl", -0.5f, -1.2f, 0.5f, 0.5f, 2);
			Part("DesnaNogaColl", 0.5f, -1.2f, 0.5f, 0.5f, 2);
			Transform slonce = Pet.ceoAvatar.transform;
			GameObject zvezdice = Obj("ZvezdicePotion", Pet.ceoAvatar, 0, 1.5f, false);
			UgasiGameObjekatNaVreme ugasi = Add<UgasiGameObjekatNaVreme>(zvezdice);
			ugasi.kojiZvuk = Sounds;
			ugasi.vreme = 2;

			DnevnaSoba dnevna = Add<DnevnaSoba>(SobaHUD[0]);
			// the level-up screens stop the living room's petting
			Ekran[3].GetComponent<LevelUpEkran>().dnevnaSoba = Ekran[20].GetComponent<LevelUpEkran>().dnevnaSoba = dnevna;
			dnevna.kontrolaAnimacija = Pet;
			dnevna.kontrolaEnergija = Energy;
			dnevna.SlonceModel = slonce;
			dnevna.HudCamera = HudCamera;
			dnevna.AktivnoDugmeZaSobu = aktivno[0];
			dnevna.zvuk = Sounds;
			dnevna.zvezdice = zvezdice;
			dnevna.potionDugmeText = RoomHud(SobaHUD[0], "PotionDugmeDnevna");

			// kitchen: one plate per fridge on the HUD, the fridge to tap in 3D
			GameObject frizideri = Obj("Frizideri", Soba3D[1], 2, 1);
			Frizideri = new GameObject[12];
			for (int i = 0; i < 12; i++) Frizideri[i] = Obj("Frizider" + i, frizideri);
			Add<BiranjeFrizideraTutorijal>(frizideri);
			Button("FriziderCol", Soba3D[1], 2, 1, 1.2f, 2);
			KuhinjaSoba kuhinja = Add<KuhinjaSoba>(SobaHUD[1]);
			kuhinja.kontrolaAnimacija = Pet;
			kuhinja.SlonceModel = slonce;
			kuhinja.SlonceModelRotacija = PetRotation;
			kuhinja.HudCamera = HudCamera;
			kuhinja.AktivnoDugmeZaSobu = aktivno[1];
			kuhinja.pozicijaUsta = Obj("Usta", SobaHUD[1], 0, 1).transform;
			kuhinja.avatarAnim = PetAnimator;
			kuhinja.kontrolaEnergije = Energy;
			kuhinja.zvuk = Sounds;
			kuhinja.zvukMahanjeHranom = Add<AudioSource>(Obj("ZvukMahanjeHranom", SobaHUD[1]));
			kuhinja.zvukMahanjeHranom.clip = new AudioClip { name = "mahanje" };
			kuhinja.zvezdice = zvezdice;
			kuhinja.potionDugmeText = RoomHud(SobaHUD[1], "PotionDugmeKuhinja");
			kuhinja.tanjiri = new Transform[6];
			for (int k = 0; k < 6; k++)
			{
				GameObject tanjir = Obj("Tanjir" + k, SobaHUD[1], -1.75f + 0.7f * k, -2.9f);
				for (int i = 0; i < 8; i++) Button("Hrana" + (10 * k + i), tanjir, 0, 0, 0.6f, 0.6f).SetActive(false);
				ProveraHranaNaTanjiru provera = Add<ProveraHranaNaTanjiru>(tanjir);
				provera.tanjir = tanjir.transform;
				provera.prazno = Obj("Prazno", SobaHUD[1], -1.75f + 0.7f * k, -2.9f);
				kuhinja.tanjiri[k] = tanjir.transform;
			}

			// bathroom: the soap's holder is scaled so its local rubbing area covers the pet
			Korito = Button("Korito", Sve3D, 2, 2.5f, 1.2f, 1.2f);
			Korito.SetActive(false);
			GameObject vrata = Obj("VrataCela", Soba3D[2], 0, 3.5f);
			Button("Vrata", vrata, -2.3f, 0, 0.5f, 1);
			GameObject sapunDrzac = Obj("SapunDrzac", Soba3D[2], -1.5f, 0);
			sapunDrzac.transform.localScale = new Vector3(100, 100, 100);
			Sapun = Button("SapunCeo", sapunDrzac, -0.005f, -0.03f, 0.01f, 0.01f).transform;
			Pena = Obj("DrzacPene", Soba3D[2]).transform;
			KupatiloSoba kupatilo = Add<KupatiloSoba>(SobaHUD[2]);
			kupatilo.kontrolaAnimacija = Pet;
			kupatilo.kontrolaEnergija = Energy;
			kupatilo.SlonceModel = PetRotation;
			kupatilo.SlonceModelPoz = slonce;
			kupatilo.korito = Korito;
			kupatilo.VrataCela = vrata.transform;
			kupatilo.HudCamera = HudCamera;
			kupatilo.AktivnoDugmeZaSobu = aktivno[2];
			kupatilo.sapunTransform = Sapun;
			kupatilo.penaPrefab = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				kupatilo.penaPrefab[i] = Prefab("Kupatilo/Pena" + i, () =>
				{
					GameObject pena = Obj("Pena");
					Obj("PenaModel", pena);
					Add<Animation>(pena);
					Add<proveraKolizijePenaNovo>(pena);
					return pena;
				});
			}
			kupatilo.mehuriciParticlePrefab = Prefab("Kupatilo/Mehurici", () => { GameObject p = Obj("Mehurici"); Add<ParticleSystem>(p); return p; });
			kupatilo.drzacPene = Pena;
			kupatilo.zvuk = Sounds;
			kupatilo.zvezdice = zvezdice;
			kupatilo.potionDugmeText = RoomHud(SobaHUD[2], "PotionDugmeKupatilo");

			// bedroom: the saved lamp of twelve, its switch and light last
			GameObject lampe = Obj("Lampe", Soba3D[3], -2, 2.5f);
			Lampe = new GameObject[12];
			for (int i = 0; i < 12; i++) Lampe[i] = Obj("Lampa" + i, lampe);
			Button("LampaCol", lampe, 0, 0, 1, 1);
			Obj("SvetloLampe", lampe);
			Add<BiranjeLampeTutorijal>(lampe);
			SpavacaSoba spavaca = Add<SpavacaSoba>(SobaHUD[3]);
			spavaca.kontrolaAnimacija = Pet;
			spavaca.kontrolaEnergija = Energy;
			spavaca.SlonceModel = slonce;
			spavaca.HudCamera = HudCamera;
			spavaca.AktivnoDugmeZaSobu = aktivno[3];
			spavaca.bubbleKuhinja = Obj("BubbleKuhinja", SobaHUD[3], 0, 3.5f, false);
			spavaca.bubbleKupatilo = Obj("BubbleKupatilo", SobaHUD[3], 0, 3.5f, false);
			spavaca.efekatZvezdica = Obj("Zvezdice", Pet.ceoAvatar, 0, 1.5f, false);
			spavaca.zvezdice = zvezdice;
			spavaca.kojiZvuk = Sounds;
			spavaca.potionDugmeText = RoomHud(SobaHUD[3], "PotionDugmeSpavaca");
			Button("RecordVideosDugme", SobaHUD[3], 2.3f, -0.9f);
			Button("WatchVideosDugme", SobaHUD[3], 2.3f, -1.6f);
			Button("CoinsHolderDugmeDole", SobaHUD[3], 2.3f, -2.3f);

			Fridge<Frizider1Drinks>(Ekran[6], 8);
			Fridge<Frizider2FastFood>(Ekran[7], 8);
			Fridge<Frizider3Fruits>(Ekran[8], 8);
			Fridge<Frizider4Meals>(Ekran[9], 8);
			Fridge<Frizider5Sweets>(Ekran[10], 8);
			Fridge<Frizider6Veggies>(Ekran[11], 8);
			Fridge<Frizider7Potions>(Ekran[17], 4);
		}

		static void Part(string name, float x, float y, float w, float h, float depth)
		{
			Button(name, PetModel.gameObject, x, y).GetComponent<BoxCollider>().size = new Vector3(w, h, depth);
		}

		/// <summary>A room HUD: its buttons down the left side, and the potion button of the room's need with its count.</summary>
		static TextMesh RoomHud(GameObject room, string potion)
		{
			string[] dugmad = { "DecorDugme", "DressUpDugme", "SlikajSeDugme", "ScreenshotDugme", "LevelDugme", "SettingsDugme" };
			for (int i = 0; i < dugmad.Length; i++) Button(dugmad[i], room, -2.3f, 1.2f - 0.7f * i);
			return Text("BrojPotiona", Button(potion, room, 2.3f, 0.5f));
		}

		/// <summary>A fridge screen: shelf items "Hrana0".. with prices (the second row locked in two pairs), the basket a bought item falls into, and the falling items (prefabs).</summary>
		static void Fridge<T>(GameObject ekran, int count) where T : MonoBehaviour
		{
			dynamic f = Add<T>(ekran);
			f.HudCamera = HudCamera;
			f.KontrolerNovcica = Coins;
			f.notCoinsDijalog = Dijalog[3];
			f.kojiZvuk = Sounds;
			Button("xDugme", ekran, 2.3f, 4.5f);
			Button("CoinsHolderDugme", ekran, 1.2f, 4.5f, 1, 0.5f);
			Button("StrelicaLevoDugme", ekran, -2.3f, -1.5f);
			Button("StrelicaDesnoDugme", ekran, 2.3f, -1.5f);
			Transform[] pozicije = new Transform[count];
			GameObject[] padaju = new GameObject[count];
			TextMesh[] cene = new TextMesh[count], ceneIza = new TextMesh[count];
			for (int i = 0; i < count; i++)
			{
				string ime = "Hrana" + i;
				GameObject hrana = Button(ime, ekran, -1.8f + 1.2f * (i % 4), 2.5f - 1.8f * (i / 4), 0.8f, 0.8f);
				pozicije[i] = hrana.transform;
				cene[i] = Text("Cena", hrana, 0, -0.6f);
				ceneIza[i] = Text("CenaIza", hrana, 0, -0.6f);
				padaju[i] = Prefab("Frizideri/" + ekran.name + "/" + ime, () =>
				{
					GameObject p = Obj(ime);
					if (count == 4) Add<PadajPotion>(p);
					else Add<PadajHrano>(p);
					return p;
				});
			}
			f.hraneZaPozicije = pozicije;
			f.hraneKojePadaju = padaju;
			f.ceneProizvoda = cene;
			f.ceneProizvodaIza = ceneIza;
			f.holderZaKupljenuHranu = Add<HolderKorpa>(Obj("HolderKorpa", ekran, 0, -4)).transform;
			if (count == 8)
			{
				f.lock1 = Obj("Lock1", ekran, -1.2f, 0.7f);
				f.lock2 = Obj("Lock2", ekran, 1.2f, 0.7f);
				SpriteRenderer[] sp = new SpriteRenderer[4];
				for (int i = 0; i < 4; i++)
				{
					sp[i] = Sprite("Slika", pozicije[4 + i].gameObject);
					sp[i].color = Color.gray;
				}
				f.sp1 = sp[0];
				f.sp2 = sp[1];
				f.sp3 = sp[2];
				f.sp4 = sp[3];
			}
		}

		static GameObject Prefab(string path, Func<GameObject> make)
		{
			EngineHost.RegisterPrefab(path, make);
			return Resources.Load<GameObject>(path);
		}
	}
}
