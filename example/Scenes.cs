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
		}
	}
}
