// The host's part: the language screen (slot 15) with one flag button per language, four to a row.
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	public static partial class MainScene
	{
		static void BuildLanguage()
		{
			GameObject ekran = Ekran[15];
			JezikEkran jezik = Add<JezikEkran>(ekran);
			jezik.HudCamera = HudCamera;
			jezik.JezikSkripta = Xml;
			jezik.kojiZvuk = Sounds;
			jezik.Providna = new Color(1, 1, 1, 0.5f);
			jezik.Neprovidna = Color.white;
			jezik.sliderHolder = Obj("SliderHolder", ekran).transform;
			// The array size and the loop bound are both 19 and must change together.
			jezik.zastaveDrzava = new GameObject[19];
			for (int i = 0; i < 19; i++)
			{
				// Four flags per row: x starts at -1.8 and steps 1.2 per column, y starts at 3 and
				// drops 1.2 per row, so flag 5 sits at (-0.6, 1.8) and the 19 flags fill four rows
				// plus three.
				GameObject zastava = Button("JezikDugme" + i, jezik.sliderHolder.gameObject, -1.8f + 1.2f * (i % 4), 3 - 1.2f * (i / 4), 1, 1);
				Add<SpriteRenderer>(zastava);
				jezik.zastaveDrzava[i] = zastava;
			}
			jezik.Obelezivac = Obj("Obelezivac", ekran).transform;
			Button("xDugme", ekran, 2.3f, 4.5f);
		}
	}
}
