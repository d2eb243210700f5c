// The host's part: scene 14 "BubbleShooter", the bubble shooter, as its scene file would hold it,
// and the host's physics for the ball in flight (its contacts delivered as collisions).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	public static class BubbleScene
	{
		/// <summary>
		/// Serves as the grid's column spacing, the width and height of every ball's collider, and
		/// the contact distance in Dodiruje.
		/// </summary>
		public const float Precnik = 0.64f;
		/// <summary>The scene's grid, top row first: a digit is a colour (0 plava .. 4 ljubicasta), '.' no ball.</summary>
		public static readonly string[] Redovi = { "00112233", "44001122", "33440011", "22334400", "11223344" };
		/// <summary>
		/// Six sprites built in Build. Indices 0-4 are the grid colours and index 5 goes only to
		/// the shooter. Lopta indexes into this array, so it must be filled before the grid is laid
		/// out.
		/// </summary>
		public static Sprite[] Boje;
		/// <summary>
		/// The shooter ball. Shoot reads its position, and the kinematic flag on its Rigidbody
		/// tells Shoot when the flight is over.
		/// </summary>
		public static GameObject Kugla;
		/// <summary>
		/// Parent of the grid balls. Dodiruje tells a grid ball from a wall by checking that its
		/// parent is this transform, and Let gathers its child colliders each frame.
		/// </summary>
		public static Transform Mreza;
		/// <summary>
		/// The two side walls and the ceiling. Let checks them ahead of the grid balls, so a wall
		/// wins when both are touched at the same step.
		/// </summary>
		static Collider[] zidovi;

		/// <summary>
		/// Lays out the scene with the default grid in Redovi.
		/// </summary>
		public static void Build() { Build(Redovi); }

		public static void Build(string[] redovi)
		{
			Camera("Main Camera", 0, 0, "MainCamera");
			// Must run before the grid loop below, since Lopta reads Boje.
			Boje = new[] { "plava", "zelena", "crvena", "narandzasta", "ljubicasta", "vatrena" }.Select(n => new Sprite { name = n }).ToArray();
			// The side walls sit at x ±2.85, each 0.2 wide and 10 tall. The ceiling is centred at
			// y 4.7 and is 6 wide.
			zidovi = new Collider[] { Zid("CubeZidLevo", -2.85f, 0, 0.2f, 10), Zid("CubeZidDesno", 2.85f, 0, 0.2f, 10), Zid("CubeZidGore", 0, 4.7f, 6, 0.5f) };

			GameObject zvuci = Obj("Zvuci");
			KontrolaZvukaBubble zvuk = Add<KontrolaZvukaBubble>(zvuci);
			zvuk.Zvuci = Sounds(zvuci, 13);
			GameObject loader = Obj("Loader", null, 0, 0, false);
			Add<Loader>(loader).loader_bar = Obj("loader_bar", loader).transform;

			GameObject hud = Obj("HUD");
			// The HUD is placed at z -1, off the z 0 plane that holds the grid and the walls.
			hud.transform.position = new Vector3(0, 0, -1);
			Button("PauzaDugme", hud, 2.3f, 4.7f);
			GameObject zamena = Button("ZamenaLoptice", hud, 1.8f, -4.3f, 0.8f, 0.8f);
			// The swap button gets a SpriteRenderer so it can show a ball sprite. The same object
			// is handed to both the screen controller and the shooter.
			zamena.AddComponent<SpriteRenderer>();

			GameObject ekrani = Obj("Ekrani");
			ekrani.transform.position = new Vector3(0, 0, -1);
			kontrolerEkrana kontroler = Add<kontrolerEkrana>(ekrani);
			GameObject krajEkran = Obj("KrajEkran", ekrani);
			KrajEkranbubble kraj = Add<KrajEkranbubble>(krajEkran);
			kraj.lastScore = Text("LastScore", krajEkran, 0, 2);
			kraj.bestScore = Text("BestScore", krajEkran, 0, 1);
			kraj.pustiZvuk = zvuk;
			kraj.KojaIgrica = 1;
			kraj.loader = loader;
			Button("RestartDugme", krajEkran, 0, -1, 2, 0.8f);
			Button("LeaderboardDugme", krajEkran, 0, -2, 2, 0.8f);
			Button("QuitDugme", krajEkran, 0, -3, 2, 0.8f);
			GameObject pauzaEkran = Obj("PauzaEkran", ekrani);
			pauzaEkranbubble pauza = Add<pauzaEkranbubble>(pauzaEkran);
			pauza.pustiZvuk = zvuk;
			pauza.loader = loader;
			Button("ResumeDugme", pauzaEkran, 0, 1, 2, 0.8f);
			Button("RestartDugme", pauzaEkran, 0, 0, 2, 0.8f);
			Button("QuitDugme", pauzaEkran, 0, -1, 2, 0.8f);

			GameObject tutorijali = Obj("Tutorijali");
			tutorijali.transform.position = new Vector3(0, 0, -2);
			// Seven full-screen (5×9) tutorial buttons are created, each hidden. Their order
			// matters: delovi[0..6] become tutorijalPart1..7, and delovi[4] is also given to the
			// shooter as its tutorial.
			GameObject[] delovi = new[] { "PrviDeo", "DrugiDeoZamenaLoptica", "DeoMetalnaKuglaTut", "DeoRainBowKuglaTut", "DeoVatrenaKuglaTut", "DeoVodenaKuglaTut", "DeoBombaKuglaTut" }
				.Select(n => { GameObject d = Button(n, tutorijali, 0, 0, 5, 9); d.SetActive(false); Add<OnenableSkripta>(d); return d; }).ToArray();
			kontroler.pustanjeZvuka = zvuk;
			kontroler.zamenaLoptica = zamena;
			kontroler.tutorijalPart1 = delovi[0];
			kontroler.tutorijalPart2 = delovi[1];
			kontroler.tutorijalPart3 = delovi[2];
			kontroler.tutorijalPart4 = delovi[3];
			kontroler.tutorijalPart5 = delovi[4];
			kontroler.tutorijalPart6 = delovi[5];
			kontroler.tutorijalPart7 = delovi[6];
			kontroler.loader = loader;

			// The grid origin is x = -(7.5 × 0.64) / 2 = -2.4. With 8 columns, centres run from 0
			// to 4.48, plus 0.32 on odd rows, so the ball centres span -2.4 to 2.4 around x 0.
			GameObject mreza = Obj("Kugle", null, -(7.5f * Precnik) / 2, 4.1f);
			Mreza = mreza.transform;
			KontrolaKugli kontrola = Add<KontrolaKugli>(mreza);
			// The row spacing is 0.64 × sin 60° ≈ 0.554. A ball in the next row is offset by 0.32
			// in x, so its distance is √(0.32² + 0.554²) = 0.64, one diameter.
			float visina = Precnik * Mathf.Sin(60f * Mathf.Deg2Rad);
			for (int r = 0; r < redovi.Length; r++)
				for (int k = 0; k < redovi[r].Length; k++)
					if (redovi[r][k] != '.') Lopta("Kugla", mreza, k * Precnik + (r % 2) * Precnik / 2, -r * visina, redovi[r][k] - '0');
			// Registers a builder for a colour-0 ball with no parent under the name "Kugla". This
			// comes before the load on the next line that asks for that name.
			EngineHost.RegisterPrefab("Kugla", () => Lopta("Kugla", null, 0, 0, 0));
			kontrola.kugla = Resources.Load<GameObject>("Kugla");
			// Only the five grid colours are passed on; the sixth sprite stays with the shooter.
			kontrola.boje = Boje.Take(5).ToArray();
			kontrola.precnik = Precnik;
			kontrola.scoreText = Text("Score", hud, -2, 4.7f);
			kontrola.scoreText.text = "0";
			kontrola.ekrani = kontroler;
			kontrola.pustiZvuk = zvuk;
			kontrola.zvezdice = Efekat<ZvezdiceEfekti>("Zvezdice");
			kontrola.krugovi = Efekat<KrugoviEfekti>("Krugovi");

			Kugla = Obj("KuglaZaPucanje", null, 0, -3.4f);
			Kugla.AddComponent<SpriteRenderer>();
			// The shooter's collider matches a grid ball's size.
			Kugla.AddComponent<BoxCollider>().size = new Vector3(Precnik, Precnik, 0.2f);
			Rigidbody telo = Kugla.AddComponent<Rigidbody>();
			// The body stays kinematic while at rest. Let moves and collides the ball only when it
			// is not kinematic, and Shoot waits for it to become kinematic again.
			telo.isKinematic = true;
			telo.useGravity = false;
			KuglaIspaljivanje kugla = Add<KuglaIspaljivanje>(Kugla);
			Add<Let>(Kugla);
			Add<Nisanjenje>(Kugla).kugla = kugla;
			kontroler.kugla = kugla;
			kugla.Kontrola = kontrola;
			kugla.pustiZvuk = zvuk;
			kugla.tutorijalVarena = delovi[4];
			kugla.zamenaLopticaIcon = zamena;
			kugla.vatraEfekat = Obj("VatraEfekat", Kugla, 0, 0, false);
			Material laser = new Material { name = "Laser" };
			kugla.laserPrvi = Obj("LaserPrvi", Kugla);
			kugla.laserPrvi.AddComponent<MeshRenderer>().sharedMaterial = laser;
			kugla.laserDrugi = Obj("LaserDrugi", Kugla);
			kugla.laserDrugi.AddComponent<MeshRenderer>().sharedMaterial = laser;
			kugla.plava = Boje[0];
			kugla.zelena = Boje[1];
			kugla.crvena = Boje[2];
			kugla.narandzasta = Boje[3];
			kugla.ljubicasta = Boje[4];
			kugla.vatrena = Boje[5];
			// One laser colour per sprite, in the same order as Boje; the last one goes with the
			// sixth sprite.
			kugla.BojaLasera = new[] { new Color(0, 0, 1), new Color(0, 1, 0), new Color(1, 0, 0), new Color(1, 0.5f, 0), new Color(0.5f, 0, 1), new Color(1, 1, 0) };
			GameObject animacija = Obj("ZamenaAnimacija", null, 0.9f, -3.9f);
			animacija.AddComponent<Animation>();
			kugla.zaAnimLopticaSve = animacija;
			kugla.zaAnimLoptica1 = Sprite("Loptica1", animacija).gameObject;
			kugla.zaAnimLoptica2 = Sprite("Loptica2", animacija, 0.9f).gameObject;
		}

		/// <summary>The player's shot: a tap 2 units from the ball at an angle (0 right .. 180 left), then frames until the ball is back.</summary>
		public static void Shoot(float angle)
		{
			// Unit direction from the angle: 90 gives (0, 1, 0) and 180 gives (-1, 0, 0).
			Vector3 smer = new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad), 0);
			// Taps the screen point that lies 2 world units from the ball along that direction.
			EngineHost.Tap(UnityEngine.Camera.main.WorldToScreenPoint(Kugla.transform.position + smer * 2));
			// Runs at most 300 frames and stops as soon as the body is kinematic again. If the
			// body is still kinematic right after the tap, no frame runs at all.
			for (int f = 0; f < 300 && !Kugla.GetComponent<Rigidbody>().isKinematic; f++) EngineHost.Frame();
		}

		/// <summary>
		/// The host's physics for the ball in flight: each frame, along the way it moved, its first new
		/// contact (a wall, the ceiling or a grid ball) is delivered as a collision where it touches.
		/// </summary>
		class Let : MonoBehaviour
		{
			/// <summary>
			/// Colliders the ball is touching now. A contact is delivered only once, and again only
			/// after the ball has left it and come back.
			/// </summary>
			readonly List<Collider> dodiruje = new List<Collider>();
			/// <summary>
			/// The position at the end of the previous LateUpdate, which is where this frame's path
			/// starts.
			/// </summary>
			Vector3 od;

			void LateUpdate()
			{
				// At rest, the held contacts are cleared so the next shot starts with none.
				if (GetComponent<Rigidbody>().isKinematic) dodiruje.Clear();
				else
				{
					// Rebuilt every frame with the walls first, so balls removed or disabled since
					// the last frame drop out.
					Collider[] sve = zidovi.Concat(Mreza.GetComponentsInChildren<Collider>().Where(c => c.enabled)).ToArray();
					// Samples the path at 10 points, from 0.1 to 1.0 of the way from od to the
					// current position.
					for (int s = 1; s <= 10; s++)
					{
						Vector3 tacka = Vector3.Lerp(od, transform.position, s / 10f);
						// Releases contacts that this sample point no longer touches, so they can
						// fire again later.
						dodiruje.RemoveAll(c => !Dodiruje(tacka, c));
						Collider novi = sve.FirstOrDefault(c => Dodiruje(tacka, c) && !dodiruje.Contains(c));
						if (novi == null) continue;
						dodiruje.Add(novi);
						// Pulls the ball back to the sample point where it first touched. At most
						// one collision is delivered per frame because of the break below.
						transform.position = tacka;
						EngineHost.Collide(gameObject, new Collision { collider = novi });
						break;
					}
				}
				// Updated in both branches, so the first flight frame starts from the resting
				// spot.
				od = transform.position;
			}
		}

		/// <summary>
		/// Grid balls use a circle test in x and y: a hit is a centre distance under one diameter,
		/// that is, two radii of 0.32. Anything else is treated as a box widened by half a diameter
		/// on each side. For the left wall, |x + 2.85| &lt; (0.2 + 0.64) / 2 = 0.42.
		/// </summary>
		static bool Dodiruje(Vector3 p, Collider c)
		{
			Vector3 d = p - c.transform.position;
			if (c.transform.parent == Mreza) return new Vector2(d.x, d.y).magnitude < Precnik;
			// Every non-grid collider must be a BoxCollider; the ones Zid makes are.
			Vector3 size = ((BoxCollider)c).size;
			return Mathf.Abs(d.x) < (size.x + Precnik) / 2 && Mathf.Abs(d.y) < (size.y + Precnik) / 2;
		}

		/// <summary>
		/// Makes a box collider 1 deep at (x, y), with no parent.
		/// </summary>
		static Collider Zid(string name, float x, float y, float w, float h)
		{
			BoxCollider zid = Obj(name, null, x, y).AddComponent<BoxCollider>();
			zid.size = new Vector3(w, h, 1);
			return zid;
		}

		/// <summary>
		/// boja indexes Boje directly. The collider is 0.64 × 0.64 × 0.2, the same as the
		/// shooter's.
		/// </summary>
		static GameObject Lopta(string name, GameObject parent, float x, float y, int boja)
		{
			GameObject lopta = Obj(name, parent, x, y);
			lopta.AddComponent<SpriteRenderer>().sprite = Boje[boja];
			lopta.AddComponent<BoxCollider>().size = new Vector3(Precnik, Precnik, 0.2f);
			return lopta;
		}

		/// <summary>
		/// Creates an object holding a ParticleSystem and a T, passing false to Obj, and returns
		/// that object.
		/// </summary>
		static GameObject Efekat<T>(string name) where T : MonoBehaviour
		{
			GameObject efekat = Obj(name, null, 0, 0, false);
			efekat.AddComponent<ParticleSystem>();
			Add<T>(efekat);
			return efekat;
		}
	}
}
