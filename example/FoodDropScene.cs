// The host's part: the objects the FoodDrop scene holds, built in code.
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	public static class FoodDropScene
	{
		/// <summary>
		/// Twelve names; "coinHolder" appears twice, at indices 2 and 5.
		/// </summary>
		public static readonly string[] Hrana = { "Jabuka", "Banana", "coinHolder", "Kruska", "Tresnja", "coinHolder", "Jagoda", "Sljiva", "Breskva", "Ananas", "Limun", "Grozdje" };

		public static void Build()
		{
			Camera("Main Camera", 0, 0, "MainCamera");
			GameObject hud = Obj("HUD");
			GameObject kraj = Obj("ZadnjiEkran", null, 0, 0, false);
			GameObject vocke = Obj("Vocke", null, 0, 6);
			GameObject ok = Obj("OkVocke2", vocke);
			// Items step 0.45 in x (from -2.4 to 2.55 for i = 11) and 2 in y above the Vocke
			// parent at y 6, so they sit at staggered heights.
			for (int i = 0; i < Hrana.Length; i++) Item(Hrana[i], ok, -2.4f + 0.45f * i, 2 * i);
			GameObject pokvarene = Obj("PokvareneVocke2", vocke);
			// Three spoiled items at x -1, 0 and 1 and y 3, 8 and 13.
			for (int i = 0; i < 3; i++) Item("Pokvarena" + i, pokvarene, -1 + i, 3 + 5 * i);
			Transform okHolder = Obj("OkVockeHolder").transform, pokvareneHolder = Obj("PokvareneVockeHolder").transform;
			GameObject kontrola = Obj("Kontrola");
			AudioSource[] zvuci = Sounds(Obj("Zvuci"), 3);
			TextMesh promashaji = Text("PromashajiText", hud, -2, 4.5f), brojCoina = Text("BrojCoina", hud, 2, 4.5f);
			promashaji.text = "0/8";
			brojCoina.text = "0";
			TextMesh score = Text("ScoreText", kraj, 0, 1), high = Text("HighScoreText", kraj, 0, 0), brojCoinaKraj = Text("BrojCoinaKraj", kraj, 0, -1);
			GameObject majmun = Obj("Majmun", kontrola, 0, -3.5f);
			GameObject pod = Obj("Pod", null, 0, -5.5f);
			// The monkey and the floor get the same wiring. They differ only in collider width (1
			// against 6) and the Majmun flag.
			foreach (GameObject go in new[] { majmun, pod })
			{
				go.AddComponent<BoxCollider>().size = new Vector3(go == pod ? 6 : 1, 0.5f, 1);
				ImpactVocke impact = Add<ImpactVocke>(go);
				impact.Majmun = go == majmun;
				impact.PojeoZvukNovcic = zvuci[0];
				impact.PojeoZvuk = zvuci[1];
				impact.UmroZvuk = zvuci[2];
				impact.HUD = hud;
				impact.Vocke = vocke;
				impact.Kontrola = kontrola;
				impact.ZadnjiEkran = kraj;
				impact.OkVockeHolder = okHolder;
				impact.PokvareneVockeHolder = pokvareneHolder;
				impact.PromashajiText = promashaji;
				impact.ScoreText = score;
				impact.HighScoreText = high;
				impact.brojCoina = brojCoina;
				impact.brojCoinaKraj = brojCoinaKraj;
			}
			// Only the monkey's component gets the open and closed mouth objects; the floor's
			// stays unset.
			ImpactVocke usta = majmun.GetComponent<ImpactVocke>();
			usta.Otvorena = Obj("Otvorena", majmun, 0, 0, false);
			usta.Zatvorena = Obj("Zatvorena", majmun);
		}

		static void Item(string name, GameObject parent, float x, float y)
		{
			Obj(name, parent, x, y).AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 0.4f);
		}
	}
}
