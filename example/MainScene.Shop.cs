// The host's part of scene 1: the coin shop (screen 12), the mini-games menu (screen 5) with the
// cross-promotion icons, the newsletter form (screen 21) and the mini-game play counter.
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	public static partial class MainScene
	{
		/// <summary>The shop's offer buttons in the order of ShopZaCoinsEkran.Dugmici.</summary>
		public static readonly string[] ShopItems = { "item0Video", "item1InviteFriends", "item2LikeCompany", "item3LikeGame", "item5FollowTwitter", "item4Tweet", "item6Share", "item7FollowVK", "item8YouTube", "item9PlayGames", "item10TryOtherGames", "item11Subscribe", "item10DoubleCoins", "item12InApp1", "item13InApp2", "item14InApp3", "item15InApp4", "item16InApp5" };

		/// <summary>The mini-games menu's buttons: the games this scene loads or opens, then the other games of the cross-promotion.</summary>
		public static readonly int[] MiniGames = { 1, 2, 3, 4, 6, 7, 9, 10, 11, 12, 13, 14, 15 };

		static void BuildShop()
		{
			// the coin shop: offers laid out by the script in a column, from the top down
			ShopZaCoinsEkran shop = Add<ShopZaCoinsEkran>(Ekran[12]);
			shop.HudCamera = HudCamera;
			shop.kojiZvuk = Sounds;
			shop.sliderHolder = Obj("Slider", Ekran[12]).transform;
			shop.Dugmici = new Transform[ShopItems.Length];
			for (int i = 0; i < ShopItems.Length; i++)
			{
				bool fixedPlace = i == 1 || i == 10;
				shop.Dugmici[i] = fixedPlace ? Button(ShopItems[i], Ekran[12], 1.9f, 3 - i * 0.1f, 1.4f, 0.5f).transform : Button(ShopItems[i], shop.sliderHolder.gameObject, 0, 0, 2.4f, 0.5f).transform;
			}
			shop.PozicijeDugmica = new Vector3[16];
			for (int i = 0; i < shop.PozicijeDugmica.Length; i++) shop.PozicijeDugmica[i] = new Vector3(99.2f, 4f - 0.55f * i, 0);
			Button("xDugme", Ekran[12], 2.4f, 4.6f);
			shop.dobitakVideoTXT = Text("DobitakVideo", shop.Dugmici[0].gameObject);
			shop.coin = Obj("Coin", shop.Dugmici[0].gameObject);
			shop.brojacInvajtaTXT = Text("BrojacInvajta", shop.Dugmici[1].gameObject);
			shop.coin2 = Obj("Coin2", shop.Dugmici[1].gameObject);
			shop.ceneInapovaTXT = new TextMesh[6];
			for (int i = 0; i < 6; i++) shop.ceneInapovaTXT[i] = Text("Cena", shop.Dugmici[12 + i].gameObject);

			// the mini-games menu; the games from 12 on are other games, shown plain or as installed
			MiniGamesEkran mini = Add<MiniGamesEkran>(Ekran[5]);
			mini.HudCamera = HudCamera;
			mini.kojiZvuk = Sounds;
			mini.sliderHolder = Obj("SliderMini", Ekran[5]).transform;
			KontrolaInstaliranih instalirane = Add<KontrolaInstaliranih>(Obj("KontrolaInstaliranih", Ekran[5]));
			instalirane.DecaIkonice = new GameObject[4];
			instalirane.DecaIkoniceInstalirane = new GameObject[4];
			for (int i = 0; i < MiniGames.Length; i++)
			{
				GameObject igra = Button("Igra" + MiniGames[i], mini.sliderHolder.gameObject, -1.8f + 1.2f * (i % 4), 3 - 1.5f * (i / 4), 1, 1);
				if (MiniGames[i] < 12) continue;
				instalirane.DecaIkonice[MiniGames[i] - 12] = Obj("Ikonica", igra);
				instalirane.DecaIkoniceInstalirane[MiniGames[i] - 12] = Obj("Instalirana", igra, 0, 0, false);
			}
			GameObject badge = Ekran[5].transform.Find("CoinsHolderDugme3").gameObject;
			badge.AddComponent<BoxCollider>().size = new Vector3(1, 0.5f, 0.2f);
			badge.AddComponent<Animator>();
			Button("xMiniDugme", Ekran[5], -2.4f, 4.6f);

			// the icons of newly installed games in the games reward dialog
			instalirane.srediIkonice = Add<SrediIkoniceReward>(Obj("IkoniceReward", Dijalog[11], 0, -1));
			instalirane.srediIkonice.ikonice = new GameObject[4];
			for (int i = 0; i < 4; i++) instalirane.srediIkonice.ikonice[i] = Obj("IkonicaReward" + i, instalirane.srediIkonice.gameObject, 0, 0, false);

			// the newsletter form: the name and e-mail fields (made with the texts) move with the form
			EmailSubscription email = Add<EmailSubscription>(Ekran[21]);
			xmlParserSubscribe tekstovi = Xml.GetComponent<xmlParserSubscribe>();
			email.HudCamera = HudCamera;
			email.kojiZvuk = Sounds;
			email.kontrolaProtoka = Flow;
			email.nameField = tekstovi.nameTXT;
			email.emailField = tekstovi.emailTXT;
			email.panel = Obj("Panel", Ekran[21]).transform;
			email.introTekst = Text("IntroTekst", Ekran[21], 0, 3).gameObject;
			email.forma = Obj("Forma", Ekran[21], 0, -1.58f).transform;
			email.nameField.transform.SetParent(email.forma, false);
			email.emailField.transform.SetParent(email.forma, false);
			email.errorName = Obj("ErrorName", email.nameField.gameObject, 0, 0.4f, false);
			email.errorEmail = Obj("ErrorEmail", email.emailField.gameObject, 0, 0.4f, false);
			email.loader = Obj("LoaderSubscribe", Ekran[21], 0, 0, false);
			Button("SendDugme", email.forma.gameObject, 0, -1.2f, 2, 0.6f);
			Button("xDugmeSubscribe", Ekran[21], 2.4f, 4.6f);

			Add<AchCounter>(Obj("brojacAchivement"));
		}
	}
}
