// The host's part: scene 9 "9Wolf", Wolf & Eggs in its new design, as its scene file would hold it.
using System.Reflection;
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	/// <summary>
	/// Builds the Wolf &amp; Eggs scene from code, then fills each game script's public fields with
	/// the objects it creates, so the scripts find everything already wired when they start.
	/// </summary>
	public static class WolfScene
	{
		/// <summary>
		/// Panel copies this into every Camera field of a panel script, so it must be assigned
		/// before the first Panel call in Build.
		/// </summary>
		public static Camera Kamera;
		public static GlavnaSkripta Igra;
		public static GameObject Tutorijal;
		public static SkriptaZaPauzu Pauza;
		public static SkriptaZaGameOver Kraj;

		public static void Build()
		{
			RegisterPrefabs();
			Kamera = Camera("OrtografskaKamera", 0, 0, "MainCamera");
			// The scripts drop eggs from y ±18.9 and break them near the screen's bottom edge (y -50 here).
			Kamera.orthographicSize = 50;
			// The camera's object carries both the main game script and the AudioSource given to
			// dugme.
			Igra = Add<GlavnaSkripta>(Kamera.gameObject);
			Igra.cam = Kamera;
			Igra.dugme = Kamera.gameObject.AddComponent<AudioSource>();

			Igra.dugmeLG = Button("DugmeLG", null, -20, 20, 10, 10);
			Igra.dugmeLD = Button("DugmeLD", null, -20, -20, 10, 10);
			Igra.dugmeDG = Button("DugmeDG", null, 20, 20, 10, 10);
			Igra.dugmeDD = Button("DugmeDD", null, 20, -20, 10, 10);
			Igra.dugmePauza = Button("DugmePauza", null, 22, 44, 6, 6);
			GameObject hud = Igra.HUD = Obj("HUD");
			Igra.brojUhvacenihJajaTXT = Text("BrojJaja", hud, 0, 44);
			Igra.brojCoinaText = Text("BrojCoina", hud, -20, 44);
			GameObject[] zivoti = Slots(new[] { "pp0", "cp0", "pp1", "cp1", "pp2", "cp2" }, hud);
			// Each field takes the slot at the same index as its name in the array: index 0 is
			// pp0, 1 is cp0, and so on to 5 for cp2.
			Igra.pp0 = zivoti[0]; Igra.cp0 = zivoti[1]; Igra.pp1 = zivoti[2]; Igra.cp1 = zivoti[3]; Igra.pp2 = zivoti[4]; Igra.cp2 = zivoti[5];

			Igra.vukLG = Obj("VukLG", null, -8, 10);
			Igra.vukLD = Obj("VukLD", null, -8, -28);
			Igra.vukDG = Obj("VukDG", null, 8, 10);
			Igra.vukDD = Obj("VukDD", null, 8, -28);
			Igra.roditeljKokoskaLG = Kokoska("KokoskaLG", -25, 25);
			Igra.roditeljKokoskaLD = Kokoska("KokoskaLD", -25, -12);
			Igra.roditeljKokoskaDG = Kokoska("KokoskaDG", 25, 25);
			Igra.roditeljKokoskaDD = Kokoska("KokoskaDD", 25, -12);
			Igra.Zec = Obj("Zec", null, 0, 30, false);
			// The two catch zones are stretched four times on y and placed just below the wolves'
			// heights (8.9 against 10, -28.82 against -28).
			Igra.gornjiOpsegHvatanja = Obj("GornjiOpsegHvatanja", null, 0, 8.9f);
			Igra.gornjiOpsegHvatanja.transform.localScale = new Vector3(1, 4, 1);
			Igra.donjiOpsegHvatanja = Obj("DonjiOpsegHvatanja", null, 0, -28.82f);
			Igra.donjiOpsegHvatanja.transform.localScale = new Vector3(1, 4, 1);
			Igra.RoditeljJaja = Obj("RoditeljJaja");
			Igra.pileAnimacija = Obj("Pilistorac", null, 0, 0, false);
			Obj("PilistoracSlika", Igra.pileAnimacija).AddComponent<Animation>();

			GameObject zvuci = Obj("Zvuci");
			SkriptaZvuciNoviDizajn zvuk = Add<SkriptaZvuciNoviDizajn>(zvuci);
			// Each public field of SkriptaZvuciNoviDizajn gets an inactive child of Zvuci, named
			// after the field and carrying an AudioSource; SetValue throws if any such field
			// cannot hold a GameObject.
			foreach (FieldInfo f in typeof(SkriptaZvuciNoviDizajn).GetFields()) f.SetValue(zvuk, Zvuk(f.Name, zvuci));
			Igra.zvuciObjekat = Zvuk("Muzika", null);
			// Zvuk creates its object inactive, so the music is switched on here while the other
			// sounds stay off.
			Igra.zvuciObjekat.SetActive(true);

			Pauza = Panel<SkriptaZaPauzu>("Pauza");
			Igra.holderPauza = Pauza.gameObject;
			Kraj = Panel<SkriptaZaGameOver>("GameOver");
			Igra.tablaGameOver = Kraj.gameObject;
			Igra.finalBrojCoinaText = Text("FinalBrojCoina", Kraj.gameObject, 0, 40);
			Igra.scoreBrojText = Text("Score", Kraj.gameObject, 0, 35);
			Igra.highscoreBrojText = Text("HighScore", Kraj.gameObject, 0, 30);
			Exit_menu_script izlaz = Panel<Exit_menu_script>("ExitMenu");
			// The exit menu and the game-over panel each hold a reference to the other.
			Kraj.exit_menu = izlaz.gameObject;
			izlaz.gameOverMeni = Kraj.gameObject;
			leader_board_skripta prijava = Panel<leader_board_skripta>("LeaderBoardMeni");
			Igra.leader_board_meni = prijava.gameObject;
			prijava.GameOverMeni = Kraj.gameObject;
			Igra.dugme_A_B_meni = Obj("DugmeABMeni", null, 0, 0, false);

			Tutorijal = Button("TutorialEggs", null, 0, 0, 56, 100);
			Tutorijal.transform.localPosition = new Vector3(0, 0, -3);
			TutorialEggs tutorial = Add<TutorialEggs>(Tutorijal);
			tutorial.HudCamera = Kamera;
			tutorial.dugme = Tutorijal.AddComponent<AudioSource>();

			Add<XMLEggs>(Obj("XMLEggs")).Tekstovi = Texts("Tekst", Igra.HUD, 8);
		}

		/// <summary>The eggs the game loads: an egg whose child rolls and falls (its clips) and the two broken eggs.</summary>
		public static void RegisterPrefabs()
		{
			// The egg is built inactive: JajeSkripta sits on the root, Put holds the roll clip and
			// KlipJajeta, which moves Put, and Slika under Put has its own Animation.
			EngineHost.RegisterPrefab("PrefabsWolf/JajePrefab", () =>
			{
				GameObject jaje = Obj("JajePrefab", null, 0, 0, false);
				Add<JajeSkripta>(jaje);
				GameObject put = Obj("Put", jaje);
				put.AddComponent<Animation>();
				Add<testSkriptaZaEventNewDesign>(put);
				Add<KlipJajeta>(put);
				Obj("Slika", put).AddComponent<Animation>();
				return jaje;
			});
			EngineHost.RegisterPrefab("PrefabsWolf/SlomljenoJajePrefab", () => Obj("SlomljenoJajePrefab", null, 0, 0, false));
			EngineHost.RegisterPrefab("PrefabsWolf/SlomljenoJaje_pola_pileta", () => Obj("SlomljenoJaje_pola_pileta", null, 0, 0, false));
		}

		static GameObject Kokoska(string name, float x, float y)
		{
			GameObject go = Obj(name, null, x, y);
			go.AddComponent<Animation>();
			return go;
		}

		/// <summary>
		/// The object starts inactive with an AudioSource; a null parent leaves it at the root.
		/// </summary>
		static GameObject Zvuk(string name, GameObject parent)
		{
			GameObject go = Obj(name, parent, 0, 0, false);
			go.AddComponent<AudioSource>();
			return go;
		}

		/// <summary>A hidden panel in front of the game: a button for each *Button field, a label for each TextMesh field.</summary>
		static T Panel<T>(string name) where T : MonoBehaviour
		{
			GameObject panel = Obj(name, null, 0, 0, false);
			panel.transform.localPosition = new Vector3(0, 0, -2);
			T script = Add<T>(panel);
			int i = 0;
			// A Camera field takes Kamera before any name test, so a Camera field ending in Button
			// never becomes a button. Only buttons advance i, and they fill a three-column grid: i
			// 0, 1, 2 sit at x -18, 0, 18 on y 20, and i 3 starts a new row at (-18, 5).
			foreach (FieldInfo f in typeof(T).GetFields())
			{
				if (f.FieldType == typeof(Camera)) f.SetValue(script, Kamera);
				else if (f.FieldType == typeof(TextMesh)) f.SetValue(script, Text(f.Name, panel));
				else if (f.Name.EndsWith("Button") || f.Name.EndsWith("button")) f.SetValue(script, Button(f.Name, panel, -18 + 18 * (i % 3), 20 - 15 * (i++ / 3), 10, 10));
			}
			return script;
		}
	}

	/// <summary>The egg's roll and fall clips: the child rolls 10 units down the ramp in 1.75 s, then falls, at the clip's speed.</summary>
	public class KlipJajeta : MonoBehaviour
	{
		/// <summary>
		/// Put moves back to the egg's origin each time it is enabled, so a reused egg starts its
		/// roll again from the top.
		/// </summary>
		void OnEnable() { transform.localPosition = Vector3.zero; }

		void Update()
		{
			Animation klip = GetComponent<Animation>();
			// Put moves only while a clip is playing, and that clip's speed scales the motion.
			if (klip.playing == null) return;
			float y = transform.localPosition.y;
			// Above y -10, Put rolls at 10 / 1.75 ≈ 5.71 units per second, reaching -10 in 1.75 s
			// at speed 1. Below that it falls at 60 units per second, so at speed 2 the roll runs
			// at about 11.43.
			float brzina = (y > -10 ? 10 / 1.75f : 60) * klip[klip.playing].speed;
			// x and z are set to 0 every frame, so only y changes.
			transform.localPosition = new Vector3(0, y - brzina * Time.deltaTime, 0);
		}
	}
}
