// The host's part: scene 0, the start scene, as its scene file would hold it.
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	public static class StartScene
	{
		/// <summary>
		/// The loader and the XML root start inactive. Komunikacija is wired last because it needs
		/// the loader, the XML root and the GPlaySkripta created above.
		/// </summary>
		public static void Build()
		{
			Camera("Main Camera", 0, 0, "MainCamera");

			GPlaySkripta gplay = Add<GPlaySkripta>(Obj("GooglePlay"));
			Add<SaveGame>(Obj("SaveGame"));

			GameObject loader = Obj("Loader", null, 0, 0, false);
			Add<Loader>(loader).loader_bar = Obj("loader_bar", loader).transform;

			GameObject xml = Obj("XMLPrvaScena", null, 0, 0, false);
			xmlParserPrvaScena parser = Add<xmlParserPrvaScena>(xml);
			// Five text meshes, Tekst0 to Tekst4, under the inactive XML root.
			parser.Tekstovi = Texts("Tekst", xml, 5);
			Fonts(parser);

			Komunikacija komunikacija = Add<Komunikacija>(Obj("Komunikacija"));
			komunikacija.loader = loader;
			komunikacija.xmlObjekat = xml;
			komunikacija.onemoguciKlikChartboost = Obj("OnemoguciKlikChartboost", null, 0, 0, false);
			komunikacija.saljiSkor = gplay;
		}
	}
}
