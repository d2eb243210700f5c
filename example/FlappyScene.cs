// The host's part: scene 4 "4flappy", the flappy game, as its scene file would hold it.
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	public static class FlappyScene
	{
		public static Camera Kamera;
		public static GameObject Ptica, Pauza;
		/// <summary>
		/// Each array holds ten entries, filled in Build; index i belongs to the pole "Bandera" +
		/// i.
		/// </summary>
		public static GameObject[] Prolaz = new GameObject[10], Gore = new GameObject[10];

		public static void Build()
		{
			// 25 colours from (0, 0.5, 1) at i = 0 to (1, 0.5, 0) at i = 24, for example (0.5,
			// 0.5, 0.5) at i = 12. The same array instance goes to both the camera background and
			// the obstacles.
			Color[] boja = new Color[25];
			for (int i = 0; i < 25; i++) boja[i] = new Color(i / 24f, 0.5f, 1 - i / 24f);

			// The camera is offset 1.5 in x from the bird and gets the follow component below,
			// which points at Ptica.
			Kamera = Camera("Main Camera", 1.5f, 0, "MainCamera");
			GameObject kamera = Kamera.gameObject;
			Ptica = Obj("Ptica", null, 0, 1);
			// The bird's body starts kinematic.
			Ptica.AddComponent<Rigidbody>().isKinematic = true;
			BoxCollider majmunCol = Ptica.AddComponent<BoxCollider>();
			GameObject majmunSlika = Sprite("MajmunSlika", Ptica).gameObject;
			Add<KriviSe>(majmunSlika);
			Add<kameraPomeraj>(kamera).igrac = Ptica.transform;

			menjanjePozadineKamere pozadinaBoja = Add<menjanjePozadineKamere>(kamera);
			pozadinaBoja.boja = boja;
			pozadinaBoja.kamera = Kamera;
			pozadinaBoja.pozadina = Sprite("PozadinaBoja", kamera);
			GameObject oblaci = Obj("Oblaci", kamera);
			oblaci.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = "Oblaci" };
			Add<animacijaMaterijala>(oblaci).uvAnimationRate = new Vector2(0.1f, 0);

			GameObject hud = Obj("HUD", kamera);
			// The HUD is a child of the camera, placed 10 units along its local z.
			hud.transform.localPosition = new Vector3(0, 0, 10);
			Pauza = Button("PauzaDugme", hud, 2.2f, 4.3f);

			Kontrola kontrola = Add<Kontrola>(Obj("Kontrola"));
			// The four sounds are handed out by position: click, game over, bonus, button.
			AudioSource[] zvuci = Sounds(kontrola.gameObject, 4);
			kontrola.KlikZvuk = zvuci[0];
			kontrola.GameOverZvuk = zvuci[1];
			kontrola.BonusZvuk = zvuci[2];
			kontrola.dugme = zvuci[3];
			kontrola.KameraSve = kamera.transform;
			kontrola.Pozadina = Obj("Pozadina").AddComponent<Animator>();
			kontrola.Pozadina2 = Obj("Pozadina2").AddComponent<Animator>();
			kontrola.MajmunSlika = majmunSlika;
			kontrola.MajmunCol = majmunCol;
			kontrola.Ptica = Ptica;
			kontrola.HUD = hud;
			kontrola.Broj = Text("Broj", hud, 0, 3.5f);
			kontrola.Broj2 = Text("Broj2", hud, 0, 3.5f);
			kontrola.Objashnjenje = Obj("Objashnjenje", hud);
			kontrola.PauzaMeni = Obj("PauzaMeni", kamera, 0, 0, false);
			GameObject kraj = Obj("KrajEkran", kamera, 0, 0, false);
			kontrola.KrajEkran = kraj;
			kontrola.ScoreText = Text("ScoreText", kraj);
			kontrola.HighScoreText = Text("HighScoreText", kraj);
			kontrola.coinsWon = Text("coinsWon", kraj);

			kontrola.Bandere = new GameObject[10];
			kontrola.Bombone = new GameObject[10];
			for (int i = 0; i < 10; i++)
			{
				// Ten poles at x = 5 + 3.5i, that is 5, 8.5, … 36.5.
				GameObject bandera = Obj("Bandera" + i, null, 5 + 3.5f * i, 0);
				// Upper and lower obstacles sit at local y 4 and -4, with colliders 5 tall.
				// Together they leave a 3-unit gap around the pole's y 0, where the 2.5-tall
				// Prolaz collider sits.
				Gore[i] = Prepreka("Gore", bandera, 4, "gore");
				Prepreka("Dole", bandera, -4, "dole");
				Prolaz[i] = Obj("Prolaz", bandera);
				Prolaz[i].AddComponent<BoxCollider>().size = new Vector3(0.5f, 2.5f, 1);
				kontrola.Bombone[i] = Sprite("Bombona", Prolaz[i]).gameObject;
				// Each pass trigger is linked to the candy at the same index.
				Add<CollTrigger>(Prolaz[i]).Dete = kontrola.Bombone[i];
				kontrola.Bandere[i] = bandera;
			}
			// A single ground obstacle at y -5, stretched to 400 in x and tagged differently from
			// the poles' pieces.
			Prepreka("Zemlja", null, -5, "ostaleprepreke").transform.localScale = new Vector3(400, 1, 1);
			Add<menjanjePozadinePrepreka>(Obj("Prepreke")).boja = boja;
		}

		/// <summary>
		/// Each obstacle gets a box collider 1 × 5 × 1, its own new material, an Impact component
		/// and the given tag.
		/// </summary>
		static GameObject Prepreka(string name, GameObject parent, float y, string tag)
		{
			GameObject go = Obj(name, parent, 0, y);
			go.tag = tag;
			go.AddComponent<BoxCollider>().size = new Vector3(1, 5, 1);
			go.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = "Prepreka" };
			Add<Impact>(go);
			return go;
		}
	}
}
