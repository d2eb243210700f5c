// The host's part: the objects the old-design Wolf & Eggs scene and the design chooser hold, built
// in code, and the egg prefab with its stepped clip.
using System.Linq;
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	/// <summary>
	/// Build lays out the old-design game around the orthographic camera, and Izbor builds the
	/// design chooser. Both create their objects as new roots in the current scene.
	/// </summary>
	public static class WolfOldScene
	{
		public static Camera Kamera;

		public static void Build()
		{
			// The egg builder is registered before any object exists, under the path the game
			// script uses to spawn eggs.
			EngineHost.RegisterPrefab("PrefabsWolf/JajePrefabStariFinalno", Jaje);
			Kamera = Camera("OrtografskaKamera", 0, 0, "MainCamera");
			GameObject kam = Kamera.gameObject;
			// The main game script lives on the camera's own object and gets the camera through
			// cam.
			GlavnaSkriptaStariDizajn g = Add<GlavnaSkriptaStariDizajn>(kam);
			g.cam = Kamera;
			// The bottom detector sits at y -90, below the chutes and the buttons at y 0 to 25.
			g.detektorDna = Obj("DetektorDna", null, 0, -90);
			g.Zec = Obj("Zec", null, 0, 55, false);
			g.vuk_levo = Obj("VukLevo", null, -20, 10, false);
			g.vuk_desno = Obj("VukDesno", null, 20, 10, false);
			g.ruka_lg = Obj("RukaLG", null, 0, 0, false);
			g.ruka_ld = Obj("RukaLD", null, 0, 0, false);
			g.ruka_dg = Obj("RukaDG", null, 0, 0, false);
			g.ruka_dd = Obj("RukaDD", null, 0, 0, false);
			g.PilistorciLevo = Obj("PilistorciLevo");
			g.PilistorciDesno = Obj("PilistorciDesno");
			// Four chick slots on each side, all inactive by the Slots default.
			Slots(new[] { "Pile0", "Pile1", "Pile2", "Pile3" }, g.PilistorciLevo);
			Slots(new[] { "Pile0", "Pile1", "Pile2", "Pile3" }, g.PilistorciDesno);
			g.nastavi = Button("NastaviIgru", null, 0, 95, 8, 8);
			g.penalPilici = Slots(new[] { "Penal0", "Penal1", "Penal2" }, null);
			// Each of the three penalty chicks is a root with an Animation and an active child
			// Pun.
			foreach (GameObject p in g.penalPilici)
			{
				p.AddComponent<Animation>();
				Obj("Pun", p);
			}
			g.dugmeLG = Button("DugmeLG", null, -40, 25, 20, 20);
			g.dugmeLD = Button("DugmeLD", null, -40, 0, 20, 20);
			g.dugmeDG = Button("DugmeDG", null, 40, 25, 20, 20);
			g.dugmeDD = Button("DugmeDD", null, 40, 0, 20, 20);
			g.kontrolnoDugmeIgraA = Button("IgraA", null, -45, 75, 20, 20);
			g.kontrolnoDugmeIgraB = Button("IgraB", null, -15, 75, 20, 20);
			g.kontrolnoDugmePauza = Button("Pauza", null, 15, 75, 20, 20);
			g.kontrolnoDugmeScores = Button("Scores", null, 45, 75, 20, 20);
			g.RoditeljJaja = Obj("RoditeljJaja");
			GameObject ekran = Obj("CrnoBelaJaja");
			g.crnoBelaJajaLG = Slots(new[] { "LG0", "LG1", "LG2", "LG3", "LG4" }, ekran);
			g.crnoBelaJajaLD = Slots(new[] { "LD0", "LD1", "LD2", "LD3", "LD4" }, ekran);
			g.crnoBelaJajaDG = Slots(new[] { "DG0", "DG1", "DG2", "DG3", "DG4" }, ekran);
			g.crnoBelaJajaDD = Slots(new[] { "DD0", "DD1", "DD2", "DD3", "DD4" }, ekran);
			g.brojUhvacenihJajaTXT = Text("BrojUhvacenih", null, -30, 90);
			g.brojIspustenihJajaTXT = Text("BrojIspustenih", null, 30, 90);
			g.levoJajePolomljeno = Obj("LevoJajePolomljeno", null, -40, -40, false);
			g.desnoJajePolomljeno = Obj("DesnoJajePolomljeno", null, 40, -40, false);
			g.InicijalniStartRoditeljGO = Obj("InicijalniStart", null, 0, 0, false);

			// The press handler sits on the camera too, and its collider fields point at the same
			// button objects the game script holds.
			SkriptaZapritiskanjeDugmica d = Add<SkriptaZapritiskanjeDugmica>(kam);
			d.cam = Kamera;
			(d.coliderPosition_lg, d.coliderPosition_ld, d.coliderPosition_dg, d.coliderPosition_dd) = (g.dugmeLG, g.dugmeLD, g.dugmeDG, g.dugmeDD);
			(d.coliderGameA, d.coliderGameB, d.coliderPause, d.coliderScores) = (g.kontrolnoDugmeIgraA, g.kontrolnoDugmeIgraB, g.kontrolnoDugmePauza, g.kontrolnoDugmeScores);
			// Both rows follow this order: indices 0 to 3 are the four chute directions and 4 to 7
			// are the control buttons. The standard images start active and the pressed ones start
			// inactive.
			string[] izgled = { "LG", "LD", "DG", "DD", "IgraA", "IgraB", "Pauza", "Scores" };
			GameObject[] s = Slots(izgled.Select(n => "Standard" + n).ToArray(), null, true);
			GameObject[] p2 = Slots(izgled.Select(n => "Pritisnuto" + n).ToArray(), null);
			(d.standard_dugme_position_lg, d.standard_dugme_position_ld, d.standard_dugme_position_dg, d.standard_dugme_position_dd) = (s[0], s[1], s[2], s[3]);
			(d.pressed_dugme_position_lg, d.pressed_dugme_position_ld, d.pressed_dugme_position_dg, d.pressed_dugme_position_dd) = (p2[0], p2[1], p2[2], p2[3]);
			(d.controll_button_gameA_standard, d.controll_button_gameB_standard, d.controll_button_pause_standard, d.controll_button_scores_standard) = (s[4], s[5], s[6], s[7]);
			(d.controll_button_gameA_pressed, d.controll_button_gameB_pressed, d.controll_button_pause_pressed, d.controll_button_scores_pressed) = (p2[4], p2[5], p2[6], p2[7]);

			// Each Panel call below fills b anew, so each menu's tuple must read b before the next
			// Panel call.
			GameObject[] b;
			// Eight pause buttons along y -30 at x = -50 to 48, 14 apart.
			g.holderPauza = Panel("PauzaMeni", -30, out b, "Zvuk", "Restart", "Nastavi", "Kruna", "Otkazi", "Restore", "RemoveAds", "MoreApps");
			SkriptaZaPauzu pauza = Add<SkriptaZaPauzu>(g.holderPauza);
			(pauza.soundButton, pauza.restartButton, pauza.resumeButton, pauza.CrownButton, pauza.CancelButton, pauza.RestorePurchaseButton, pauza.RemoveAdsButton, pauza.MoreAppsButton) = (b[0], b[1], b[2], b[3], b[4], b[5], b[6], b[7]);
			pauza.cam = Kamera;
			pauza.noSoundButton = Obj("BezZvuka", g.holderPauza, 0, 0, false);
			// The remove-ads holder is the RemoveAds button itself. Its En child is active and its
			// Ru child starts inactive; the restore button b[5] is set up the same way.
			pauza.RemoveAdsRoditelj = b[6];
			(pauza.RemoveAdsEn, pauza.RemoveAdsRu, pauza.RestoreEn, pauza.RestoreRu) = (Obj("En", b[6]), Obj("Ru", b[6], 0, 0, false), Obj("En", b[5]), Obj("Ru", b[5], 0, 0, false));

			g.exit_menu = Panel("ExitMeni", -70, out b, "Potvrdi", "X");
			Exit_menu_script exit = Add<Exit_menu_script>(g.exit_menu);
			(exit.checkButton, exit.xButton, exit.cam, exit.tekst_labela) = (b[0], b[1], Kamera, Text("Labela", g.exit_menu));

			g.tablaGameOver = Panel("GameOver", -50, out b, "Zvuk", "Restart", "Nastavi", "Kruna", "Otkazi", "MoreApps");
			SkriptaZaGameOver kraj = Add<SkriptaZaGameOver>(g.tablaGameOver);
			(kraj.soundButton, kraj.restartButton, kraj.resumeButton, kraj.CrownButton, kraj.CancelButton, kraj.MoreAppsButton) = (b[0], b[1], b[2], b[3], b[4], b[5]);
			(kraj.cam, kraj.exit_menu, kraj.noSoundButton) = (Kamera, g.exit_menu, Obj("BezZvuka", g.tablaGameOver, 0, 0, false));
			// This is set only after the game-over panel exists, so the exit menu points back at
			// it.
			exit.gameOverMeni = g.tablaGameOver;

			g.dugme_A_B_meni = Panel("ABMeni", -90, out b, "Potvrdi", "X");
			dugme_a_b_meni_skripta ab = Add<dugme_a_b_meni_skripta>(g.dugme_A_B_meni);
			(ab.checkButton, ab.xButton, ab.cam, ab.tekst_labela) = (b[0], b[1], Kamera, Text("Labela", g.dugme_A_B_meni));

			// The leaderboard panel sits at y 50, the only menu above the centre line.
			g.leader_board_meni = Panel("LeaderBoard", 50, out b, "X", "Google");
			leader_board_skripta lb = Add<leader_board_skripta>(g.leader_board_meni);
			(lb.xButton, lb.GoogleButton, lb.cam, lb.GameOverMeni) = (b[0], b[1], Kamera, g.tablaGameOver);
			(lb.labela, lb.SigninText) = (Text("Labela", g.leader_board_meni), Text("SigninText", g.leader_board_meni));

			GameObject zvuci = Obj("Zvuci");
			SkriptaZvuci z = Add<SkriptaZvuci>(zvuci);
			// Nine inactive sound slots, assigned to the fields in this same order on the tuple
			// line below.
			GameObject[] zv = Slots(new[] { "UhvacenoJaje", "RazbijenoJaje", "MoveLG", "MoveLD", "MoveDG", "MoveDD", "Reset", "GameOver", "ButtonClick" }, zvuci);
			(z.uhvacenoJaje, z.razbijenoJaje, z.move_lg, z.move_ld, z.move_dg, z.move_dd, z.reset, z.gameOver, z.button_click) = (zv[0], zv[1], zv[2], zv[3], zv[4], zv[5], zv[6], zv[7], zv[8]);

			Add<SkriptaZaKomunikaciju>(Obj("Komunikacija"));
			// The xDugme script goes on an 8×8 button at (-50, 95), in the top-left corner.
			Add<xDugme>(Button("xDugme", null, -50, 95, 8, 8));
		}

		/// <summary>The design chooser.</summary>
		public static void Izbor()
		{
			// The chooser puts its script on its camera. Each design button carries its own label
			// text as a child.
			Camera cam = Camera("Kamera", 0, 0, "MainCamera");
			PrvaScenaSkripta p = Add<PrvaScenaSkripta>(cam.gameObject);
			p.cam = cam;
			p.playDugme = Button("Play", null, 0, 1);
			p.quitDugme = Button("Quit", null, 0, -1);
			p.newDesignDugme = Button("NoviDizajn", null, -1, -3);
			p.oldDesignDugme = Button("StariDizajn", null, 1, -3);
			p.noviDizajnTxt = Text("NoviDizajnTxt", p.newDesignDugme);
			p.stariDizajnTxt = Text("StariDizajnTxt", p.oldDesignDugme);
		}

		/// <summary>
		/// The panel root starts inactive. Buttons are 10×10 at x = -50 + 14i on row y, so two
		/// buttons give -50 and -36 and eight reach 48. An empty name list gives a panel with no
		/// buttons.
		/// </summary>
		static GameObject Panel(string name, float y, out GameObject[] dugmici, params string[] imena)
		{
			GameObject panel = Obj(name, null, 0, 0, false);
			dugmici = new GameObject[imena.Length];
			for (int i = 0; i < imena.Length; i++) dugmici[i] = Button(imena[i], panel, -50 + 14 * i, y, 10, 10);
			return panel;
		}

		/// <summary>
		/// The prefab root starts inactive and holds the egg script. Its child Jaje carries the
		/// Animation, the event receiver and KlipStarogJajeta together, so
		/// GetComponent&lt;Animation&gt;() and SendMessage in the clip reach them. The shadow
		/// sprite sits under Senka inside the clip object.
		/// </summary>
		static GameObject Jaje()
		{
			GameObject jaje = Obj("JajePrefabStariFinalno", null, 0, 0, false);
			Add<JajeSkriptaStariDizajn>(jaje);
			GameObject klip = Obj("Jaje", jaje);
			klip.AddComponent<Animation>();
			Add<testSkriptaZaEvent>(klip);
			Add<KlipStarogJajeta>(klip);
			Sprite("Slika", Obj("Senka", klip));
			return jaje;
		}
	}

	/// <summary>The egg's two clips (scene data): five steps down the chute, each with its event, then the catch spot, then the fall; the left chutes move right, the right ones left.</summary>
	public class KlipStarogJajeta : MonoBehaviour
	{
		/// <summary>
		/// One message per chute step, sent in order as steps 0 to 4 are reached.
		/// </summary>
		static readonly string[] dogadjaji = { "PCB", "DCB", "TCB", "CCB", "petaCB" };
		/// <summary>
		/// Seconds for one full pass of the clip at speed 1.
		/// </summary>
		const float trajanje = 3.5f;
		/// <summary>
		/// The last step reached: -1 before the first step, up to 6 for the fall.
		/// </summary>
		int korak = -1;
		float prethodno;

		/// <summary>
		/// Steps the egg by the clip's normalized time t, with k = min((int)(t·7), 6). For example,
		/// at t = 0.3, k = 2, so steps 1 and 2 fire DCB and TCB if step 0 already ran. The
		/// right-moving clip then places the egg at (8, -5). Step 5, the catch spot, is at x ±20, y
		/// -13.5, and step 6, the fall, is at y -20. The time advances by the engine's frame time.
		/// </summary>
		void Update()
		{
			Animation a = GetComponent<Animation>();
			// With no clip playing, nothing advances and the egg stays where it is.
			if (a.playing == null) return;
			AnimationState s = a[a.playing];
			// A time below the value stored last frame means the clip restarted, so the step
			// resets and the five events fire again.
			if (s.normalizedTime < prethodno) korak = -1;
			// The while-style loop catches up every step skipped in a long frame, sending each
			// event in order. Steps 5 and 6 send nothing.
			for (int k = Mathf.Min((int)(s.normalizedTime * 7), 6); korak < k;)
			{
				korak++;
				if (korak < 5) SendMessage(dogadjaji[korak], "");
			}
			// Only the clip named KlasicnaTranslacijaFinalno moves right (+1); any other playing
			// clip moves left.
			float smer = a.playing == "KlasicnaTranslacijaFinalno" ? 1 : -1;
			transform.localPosition = new Vector3(smer * 4 * Mathf.Min(korak, 5), korak < 5 ? -2.5f * korak : korak == 5 ? -13.5f : -20f, 0);
			// Divides by 3.5, so at speed 1 one pass takes 3.5 s and each of the seven steps 0.5
			// s. Past t = 1, k stays capped at 6.
			s.normalizedTime += Time.deltaTime * s.speed / trajanje;
			// Stored after the increment, so the next frame's restart check compares against this
			// frame's advanced time.
			prethodno = s.normalizedTime;
		}
	}
}
