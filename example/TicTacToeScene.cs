// The host's part: scene 11 "11IksOks", the tic-tac-toe menu (the game itself, the "Start" manager's
// scripts, is not in the first commit: its object stands empty).
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	public static class TicTacToeScene
	{
		public static readonly string[] Screens = { "Statistika", "Meni", "Teme" };

		public static void Build()
		{
			Camera("Main Camera", 0, 0, "MainCamera");

			GlavnaSve glavni = Add<GlavnaSve>(Obj("GLAVNI"));
			glavni.Ekrani = Slots(Screens, glavni.gameObject);
			Add<StatsSkripta>(glavni.Ekrani[0]);
			Button("CloseStats", glavni.Ekrani[0], 2.3f, 4.3f);
			Button("DugmeReset1Play", glavni.Ekrani[0], -1, -2);
			Button("DugmeReset2Play", glavni.Ekrani[0], 1, -2);
			string[] dugmici = { "Stats", "More", "Themes", "Share" };
			for (int i = 0; i < dugmici.Length; i++) Button(dugmici[i], glavni.Ekrani[1], -1.8f + 1.2f * i, -3.5f, 1, 1);

			GamePlay gamePlay = Add<GamePlay>(Obj("GamePlay"));
			gamePlay.Manager = Obj("Start", null, 0, 0, false);
			gamePlay.loader = Obj("Loader", null, 0, 0, false);
			Add<Loader>(gamePlay.loader).loader_bar = Obj("loader_bar", gamePlay.loader).transform;
		}
	}
}
