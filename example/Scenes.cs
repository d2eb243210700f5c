// The host's part: the scenes of the build, by index and name, as the build settings list them.
using UnityEngine;

namespace Example
{
	public static class Scenes
	{
		public static void RegisterAll()
		{
			EngineHost.RegisterScene(0, "PrvaScena", StartScene.Build);
			EngineHost.RegisterScene(1, "GlavnaScena", MainScene.Build);
			EngineHost.RegisterScene(10, "Tutorijal", TutorialScene.Build);
			EngineHost.RegisterScene(4, "4flappy", FlappyScene.Build);
			EngineHost.RegisterScene(5, "5foodDrop", FoodDropScene.Build);
			EngineHost.RegisterScene(9, "9Wolf", WolfScene.Build);
			EngineHost.RegisterScene(11, "11IksOks", TicTacToeScene.Build);
			EngineHost.RegisterScene(12, "Mastermind", MastermindScene.Build);
			EngineHost.RegisterScene(13, "Prodavnica", GroceryScene.Build);
			EngineHost.RegisterScene(14, "BubbleShooter", BubbleScene.Build);
		}

		/// <summary>The Wolf &amp; Eggs game's own build, with its own scene numbers.</summary>
		public static void RegisterWolfOld()
		{
			EngineHost.RegisterScene(0, "WolfStari", WolfOldScene.Build);
			EngineHost.RegisterScene(1, "WolfNovi", WolfScene.Build);
			EngineHost.RegisterScene(2, "BiranjeDizajna", WolfOldScene.Izbor);
		}
	}
}
