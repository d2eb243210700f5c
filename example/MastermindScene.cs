// The host's part: the objects the Mastermind scene holds, built in code. The board spans y -9..9,
// so the camera shows 10 units up and down.
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	/// <summary>
	/// Build stores the camera, the three roots, the board script and the localiser in these static
	/// fields so that other code can reach them after the scene exists. A second Build call
	/// replaces the references with the new objects.
	/// </summary>
	public static class MastermindScene
	{
		public static Camera Kamera;
		public static GameObject Meni, Tutorijal, Master;
		public static Galavana Tabla;
		public static XMLMastermind Xml;

		/// <summary>
		/// Of the roots, only the menu starts active: the loader, the game root and the tutorial
		/// root are created inactive. The menu script gets references to all three, so it can
		/// switch between them.
		/// </summary>
		public static void Build()
		{
			Kamera = Camera("Main Camera", 0, 0, "MainCamera");
			Kamera.orthographicSize = 10;
			GameObject zvuci = Obj("ZvuciMaster");
			// Sounds puts six AudioSource children, Zvuk0 to Zvuk5, under the same object that
			// carries ZvuciMaster, and the array goes straight into its Zvuci field.
			Add<ZvuciMaster>(zvuci).Zvuci = Sounds(zvuci, 6);

			GameObject loader = Obj("Loader", null, 0, 0, false);
			Add<Loader>(loader).loader_bar = Obj("loader_bar", loader).transform;

			Meni = Obj("PocetniMeni");
			Master = Obj("Master", null, 0, 0, false);
			Tutorijal = Obj("Tutorijal", null, 0, 0, false);
			PocetniMastermind meni = Add<PocetniMastermind>(Meni);
			meni.Tutorijal = Tutorijal;
			meni.Master = Master;
			meni.loader = loader;
			string[] dugmad = { "PlayDugme", "HowToDugme", "LeaderboardDugme", "ExitDugme" };
			// The buttons sit at y = 3, 1, -1 and -3 for i = 0 to 3. They are 2 units apart, so
			// each 1.5-high collider leaves a 0.5 gap to the next.
			for (int i = 0; i < 4; i++) Button(dugmad[i], Meni, 0, 3 - 2 * i, 4, 1.5f);

			Tutorial tutorial = Add<Tutorial>(Tutorijal);
			tutorial.Tutorial1 = Obj("Tutorial1", Tutorijal);
			// Tutorial2 and Tutorial3 start inactive, so Tutorial1 is the only page showing at
			// first.
			tutorial.Tutorial2 = Obj("Tutorial2", Tutorijal, 0, 0, false);
			tutorial.Tutorial3 = Obj("Tutorial3", Tutorijal, 0, 0, false);
			tutorial.DugmeBack = Button("DugmeBack", Tutorijal, -3.5f, -8.5f, 1.5f, 1.5f);
			tutorial.DugmeForw = Button("DugmeForw", Tutorijal, 3.5f, -8.5f, 1.5f, 1.5f);
			tutorial.HolderZaTekstove = Obj("HolderZaTekstove", Tutorijal);
			// This is the menu root itself, the same object the menu script holds, not a copy.
			tutorial.HolderPrviMeni = Meni;

			Tabla = Add<Galavana>(Master);
			Tabla.prefabovi = new GameObject[6];
			Tabla.dugmiciboje = new GameObject[6];
			for (int i = 0; i < 6; i++)
			{
				string ime = "Lopta" + i;
				// The builder lambda captures ime, which is declared inside the loop, so each of
				// the six builders keeps its own name, Lopta0 to Lopta5. A C# for-loop variable is
				// one shared variable, so capturing i instead would give every builder i = 6 if it
				// runs after the loop.
				Tabla.prefabovi[i] = Prefab("Mastermind/" + ime, () => { GameObject l = Obj(ime); l.AddComponent<BoxCollider>().size = new Vector3(1.4f, 1.4f, 0.2f); return l; });
				// x = -4.2 + 1.68i gives -4.2, -2.52, -0.84, 0.84, 2.52 and 4.2, a row centred on
				// 0. With 1.4-wide colliders this leaves 0.28 between neighbours.
				Tabla.dugmiciboje[i] = Button("Boja" + i, Master, -4.2f + i * 1.68f, -8.7f, 1.4f, 1.4f);
			}
			Tabla.CrnaTackaPrefab = Prefab("Mastermind/CrnaTacka", () => Obj("CrnaTacka"));
			Tabla.BelaTackaPrefab = Prefab("Mastermind/BelaTacka", () => Obj("BelaTacka"));
			GameObject tabla = Obj("Tabla", Master);
			Add<Animation>(tabla);
			Tabla.Tabla = tabla;
			Tabla.Tatko = Obj("Linije", tabla).transform;
			Tabla.TatkoLinija = new Transform[7];
			// Seven guess rows at y = -6.2 + 1.98i: -6.2 for row 0, up to -6.2 + 11.88 = 5.68 for
			// row 6.
			for (int i = 0; i < 7; i++) Tabla.TatkoLinija[i] = Obj("Linija" + i, Tabla.Tatko.gameObject, 0, -6.2f + i * 1.98f).transform;
			Tabla.ParentZaTackice = Obj("Tackice", tabla).transform;
			Tabla.TatkoZaKombinaciju = Obj("Kombinacija", tabla);
			// The holder sits at (0, -4.9) inside the board and the button at (-3.46, -1.3) inside
			// the holder, so the button ends up at (-3.46, -6.2) on the board, the height of
			// Linija0. It is hidden on the next line until it is needed.
			Tabla.DugmeOK = Button("DugmeOK", Obj("OKHolder", tabla, 0, -4.9f), -3.46f, -1.3f, 1.2f, 1.2f);
			Tabla.DugmeOK.SetActive(false);
			// At y 9.2 the score is just inside the top edge of the 10-unit view.
			Tabla.skor = Text("Skor", Master, 3, 9.2f);
			Tabla.namestu = Text("NaMestu", Master);
			Tabla.vanmesta = Text("VanMesta", Master);
			Tabla.HUD = Obj("HUD", Master);
			Tabla.DugmePauza = Button("DugmePauza", Tabla.HUD, 4.6f, 9.2f, 1.2f, 1.2f);
			Tabla.HolderPauza = Obj("HolderPauza", Master, 0, 0, false);
			Tabla.KrajHolder = Obj("KrajHolder", Master, 0, 0, false);
			Tabla.brojDobijenihCoina = Text("BrojCoina", Tabla.KrajHolder);
			Tabla.ScoreText = Text("Score", Tabla.KrajHolder);
			Tabla.HighScoreText = Text("HighScore", Tabla.KrajHolder);
			Tabla.KrajHolder2 = Obj("KrajHolder2", Master, 0, 0, false);
			Tabla.ScoreText2 = Text("Score2", Tabla.KrajHolder2);
			Tabla.HighScoreText2 = Text("HighScore2", Tabla.KrajHolder2);
			Tabla.poeniLost = Text("PoeniLost", Tabla.KrajHolder2);
			Tabla.YouWon = Obj("YouWon", Master, 0, 0, false);
			Tabla.YouLost = Obj("YouLost", Master, 0, 0, false);
			Add<ObjashnjenjeMaster>(Obj("Objashnjenje", Master));

			GameObject xml = Obj("XMLMastermind");
			Xml = Add<XMLMastermind>(xml);
			// Creates 27 text meshes, Tekst0 to Tekst26, under the localiser's own object.
			Xml.Tekstovi = Texts("Tekst", xml, 27);
			// Fonts sets only the font fields that XMLMastermind declares publicly. Any it lacks
			// are skipped.
			Fonts(Xml);
		}

		/// <summary>
		/// Registers the builder under the path, then asks Resources.Load for that same path. The
		/// object it returns is what the board's prefab fields hold, so both calls must use the
		/// same string.
		/// </summary>
		static GameObject Prefab(string path, System.Func<GameObject> make)
		{
			EngineHost.RegisterPrefab(path, make);
			return Resources.Load<GameObject>(path);
		}
	}
}
