// The host's part: scene 13 "Prodavnica", the grocery shop (Prodavnica_Hrane_I_Pica) with its nine
// category shelves, the basket and the city screen it opens on. Nothing in the first commit loads it.
using UnityEngine;
using static Example.SceneKit;
using Kategorija = Prodavnica_Hrane_I_Pica.Prodavnica_Kategorija;
using Item = Prodavnica_Hrane_I_Pica.Prodavnica_Item;

namespace Example
{
	public static class GroceryScene
	{
		/// <summary>Items per category: 94 foods in categories 0-7, 7 drinks in category 8.</summary>
		public static readonly int[] Sizes = { 12, 12, 12, 12, 12, 12, 11, 11, 7 };

		/// <summary>
		/// Set by Build; the shop component the rest of the scene is wired into.
		/// </summary>
		public static Prodavnica_Hrane_I_Pica Shop;

		public static void Build()
		{
			Camera("Main Camera", 0, 0, "MainCamera");

			GameObject go = Obj("Prodavnica");
			Shop = Add<Prodavnica_Hrane_I_Pica>(go);
			Shop.Ekran_Grad = Obj("Grad", go, 0, 0, false);
			Shop.Korpa_dugmici_tabla = Obj("KorpaDugmici", go, 0, -4.5f, false);
			Shop.TopInterfejs = Obj("TopInterfejs", go, 0, 4.4f).transform;
			Shop.Pozadina_title_groceries = Obj("PozadinaNaslov", Shop.TopInterfejs.gameObject).transform;
			Shop.text_naslov_kategorije = Text("NaslovKategorije", Shop.TopInterfejs.gameObject);
			Shop.dugme_backward = Button("Nazad", go, -2.2f, -2.2f).transform;
			Shop.dugme_forward = Button("Napred", go, 2.2f, -2.2f).transform;
			Shop.dugme_exit = Button("Izlaz", go, 2.3f, 4.4f).transform;
			Shop._MenadzerPodataka = Obj("MenadzerPodataka");

			// Both arrays are sized from Sizes, so screen c and category c share an index.
			Shop.niz_ekrana = new GameObject[Sizes.Length];
			Shop.kategorije_ = new Kategorija[Sizes.Length];
			for (int c = 0; c < Sizes.Length; c++)
			{
				Shop.niz_ekrana[c] = Obj("Kategorija" + c, go, 0, 0, false);
				Shop.kategorije_[c] = new Kategorija { ime_kategorije = "Kategorija" + c, itemi = new Item[Sizes[c]] };
				for (int j = 0; j < Sizes[c]; j++)
				{
					// Four items per row: x = -2.1 + 1.4 × (j % 4) gives -2.1, -0.7, 0.7, 2.1, and
					// rows fall at y 2.6, 1.1 and -0.4 for j / 4 = 0, 1, 2.
					GameObject item = Button("Namirnica" + j, Shop.niz_ekrana[c], -2.1f + 1.4f * (j % 4), 2.6f - 1.5f * (j / 4), 1, 1);
					// The unlock level is the item's row (items 0-3 at level 0, 4-7 at level 1,
					// 8-11 at level 2). Price and percent grow with j: item 11 costs 120 and shows
					// 60.
					Shop.kategorije_[c].itemi[j] = new Item
					{
						ime_itema = "Namirnica" + c + "_" + j, nivo_na_kome_se_otkljucava = j / 4, item = item.transform,
						cena = 10 * (j + 1), procenat = 5 * (j + 1),
						text_cena = Text("Cena", item, 0, -0.4f), text_procenat = Text("Procenat", item, 0, 0.4f),
						original_slicice = Obj("Slicica", item).transform,
					};
				}
			}

			GameObject korpa = Obj("Korpa", go, 0, -3.5f);
			// Three rows of basket slots at y -0.4, 0 and 0.4.
			Shop.donji_niz_krajnjih_pozicija = Row("Dole", korpa, -0.4f);
			Shop.srednji_niz_krajnjih_pozicija = Row("Sredina", korpa, 0);
			Shop.gornji_niz_krajnjih_pozicija = Row("Gore", korpa, 0.4f);
			Shop.temp_transform_koji_skace = Obj("SkaceUKorpu", go).transform;

			// A 6 × 10 collider covering the screen, created with false and placed at z -1.
			Shop.kolajder_koji_brani_klikove = Obj("BraniKlikove", go, 0, 0, false);
			Shop.kolajder_koji_brani_klikove.AddComponent<BoxCollider>().size = new Vector3(6, 10, 0.2f);
			Shop.kolajder_koji_brani_klikove.transform.position = new Vector3(0, 0, -1);
		}

		static Transform[] Row(string name, GameObject korpa, float y)
		{
			// Five slots per row, from x -1.2 to 1.2 in steps of 0.6.
			Transform[] row = new Transform[5];
			for (int i = 0; i < 5; i++) row[i] = Obj(name + i, korpa, -1.2f + 0.6f * i, y).transform;
			return row;
		}
	}
}
