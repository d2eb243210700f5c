// The host's part: the main scene's dialogs with their scripts, in the slots MainScene.cs makes
// (nearer the HUD camera than the rooms), and the Google sign-in prompt with its cloud-load
// dialogs, whose buttons the main camera sees.
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	public static partial class MainScene
	{
		/// <summary>What the sign-in prompt, the load question and the error dialog show when they close.</summary>
		public static GameObject Intro;

		static void BuildDialogs()
		{
			// Every dialog slot is moved to local z -2.
			foreach (GameObject d in Dijalog) d.transform.localPosition = new Vector3(0, 0, -2);
			// A hidden object under Hud, shared by the error dialog, the load question and the
			// sign-in prompt.
			Intro = Obj("Intro", Hud, 0, 0, false);

			Rate1Dijalog rate1 = Add<Rate1Dijalog>(Dijalog[0]);
			rate1.HudCamera = HudCamera;
			rate1.kojiZvuk = Sounds;
			Dugmici(Dijalog[0], "xDugme", "SadDugme", "NormalDugme", "HappyDugme");

			Rate2Dijalog rate2 = Add<Rate2Dijalog>(Dijalog[1]);
			rate2.HudCamera = HudCamera;
			rate2.kojiZvuk = Sounds;
			Dugmici(Dijalog[1], "xDugme", "YesDugme", "NoDugme");

			ToTiredDijalog tired = Add<ToTiredDijalog>(Dijalog[2]);
			tired.HudCamera = HudCamera;
			tired.kojiZvuk = Sounds;
			tired.brojPotionaText = Text("BrojPotiona", Dijalog[2]);
			// The stars object is made under Hud, not inside the dialog, and gets its own timer
			// component with vreme set to 2.
			tired.zvezdice = Obj("Zvezdice", Hud, 0, 0, false);
			UgasiGameObjekatNaVreme zvezdice = Add<UgasiGameObjekatNaVreme>(tired.zvezdice);
			zvezdice.kojiZvuk = Sounds;
			zvezdice.vreme = 2;
			Dugmici(Dijalog[2], "xDugmeToTired", "PotionDugme");

			NotEnoughCoinsDijalog coins = Add<NotEnoughCoinsDijalog>(Dijalog[3]);
			coins.HudCamera = HudCamera;
			coins.kojiZvuk = Sounds;
			Dugmici(Dijalog[3], "xDugmeNotEnough", "GoDugme");

			LockedUntilDijalog locked = Add<LockedUntilDijalog>(Dijalog[4]);
			locked.HudCamera = HudCamera;
			locked.kojiZvuk = Sounds;
			locked.kontrolaNovcica = Coins;
			locked.brojLevela = Text("BrojLevela", Dijalog[4]);
			locked.cena = Text("Cena", Dijalog[4]);
			// The locked dialog gets all four decor screens in category order, plus HUD slot 8.
			locked.DnevnaSoba = Flow.DecorEkrani[0];
			locked.KuhinjaSoba = Flow.DecorEkrani[1];
			locked.KupatiloSoba = Flow.DecorEkrani[2];
			locked.SpavacaSoba = Flow.DecorEkrani[3];
			locked.DressUpSobaO = SobaHUD[8];
			Dugmici(Dijalog[4], "xDugme", "BuyNowDugme");

			WatchVideoForCoins video = Add<WatchVideoForCoins>(Dijalog[5]);
			video.HudCamera = HudCamera;
			video.kojiZvuk = Sounds;
			video.dobitakVideoTXT = Text("DobitakVideo", Dijalog[5]);
			Dugmici(Dijalog[5], "xDugmeWatchVideoForCoins", "WatchDugme");

			RewardDijalog reward = Add<RewardDijalog>(Dijalog[6]);
			reward.HudCamera = HudCamera;
			reward.kojiZvuk = Sounds;
			Dugmici(Dijalog[6], "xDugmeRewardDijalog", "OKDugme");

			ErrorDijalog error = Add<ErrorDijalog>(Dijalog[7]);
			error.HudCamera = HudCamera;
			error.loader = Intro;
			Dugmici(Dijalog[7], "xDugmeError", "OkDugme");

			VolumeAndoridDijalog volume = Add<VolumeAndoridDijalog>(Dijalog[8]);
			volume.HudCamera = HudCamera;
			volume.kojiZvuk = Sounds;
			Dugmici(Dijalog[8], "", "OkDugme");

			// Looked up by name; if no such object exists, both the load question and the sign-in
			// prompt get null.
			Transform gplay = GameObject.Find("GooglePlay")?.transform;
			DoYouWishToLoadDijalog load = Add<DoYouWishToLoadDijalog>(Dijalog[9]);
			load.GplaySkripta = gplay;
			load.Intro = Intro;
			// OK and Quit sit at x -1 and 1 on the main camera's view.
			load.Dugme_OK = DugmeGlavneKamere("DugmeLoadOK", Dijalog[9], -1);
			load.Dugme_Quit = DugmeGlavneKamere("DugmeLoadQuit", Dijalog[9], 1);

			TryTheseDijalog tryThese = Add<TryTheseDijalog>(Dijalog[10]);
			tryThese.HudCamera = HudCamera;
			Dugmici(Dijalog[10], "xDugme");
			// A full-size (5.6 × 10) button at local z 0.5, set apart from the dialog's other
			// buttons.
			Button("dialogGradientTryThese", Dijalog[10], 0, 0, 5.6f, 10).transform.localPosition = new Vector3(0, 0, 0.5f);

			// This dialog's component gets no fields wired.
			Add<RewardGlavnaDijalog>(Dijalog[11]);

			SubscribeDijalog subscribe = Add<SubscribeDijalog>(Dijalog[12]);
			subscribe.HudCamera = HudCamera;
			subscribe.kojiZvuk = Sounds;
			subscribe.kontrolaDijaloga = Flow.kontrolaDijaloga;
			subscribe.kontrolaProtoka = Flow;
			Dugmici(Dijalog[12], "xDugmeSubscribeDijalog", "OKDugme");

			// The sign-in prompt is a top-level object rather than a dialog slot, so the z change
			// above does not move it.
			GameObject login = Obj("LoginDijalogGoogleGameServices");
			LoginDijalogGoogleGameServices prompt = Add<LoginDijalogGoogleGameServices>(login);
			prompt.GplaySkripta = gplay;
			prompt.Intro = Intro;
			prompt.Dugme_OK = DugmeGlavneKamere("DugmeLoginOK", login, -1);
			prompt.Dugme_Quit = DugmeGlavneKamere("DugmeLoginQuit", login, 1);
			prompt.DoYouWishToLoadDijalog = Dijalog[9];
			// The prompt is given the load question and the error dialog.
			prompt.GreskaKodLogovanjaIliLoadovanja = Dijalog[7];
		}

		/// <summary>A button low on the main camera's view, in front of the room.</summary>
		static Transform DugmeGlavneKamere(string name, GameObject parent, float x)
		{
			// The world position is set after creation, so the button ends at (x, -3, -5) whatever
			// its parent's position.
			GameObject b = Button(name, parent, 0, 0);
			b.transform.position = new Vector3(x, -3, -5);
			return b.transform;
		}
	}
}
