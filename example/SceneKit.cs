// The host's part: small helpers to build, in code, the objects a scene file would hold.
using System;
using UnityEngine;

namespace Example
{
	public static class SceneKit
	{
		/// <summary>
		/// Parenting uses worldPositionStays = false before the position is set, so x and y are
		/// local to the parent. With no parent, local equals world. The active state is set last,
		/// so an object made with active = false is already inactive when the caller adds its
		/// components.
		/// </summary>
		public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent.transform, false);
			go.transform.localPosition = new Vector3(x, y, 0);
			go.SetActive(active);
			return go;
		}

		/// <summary>
		/// A thin generic wrapper over AddComponent, so that scene code can write Add&lt;T&gt;(go)
		/// with the using static import.
		/// </summary>
		public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

		/// <summary>A tappable object: a box collider and an Animator for the press animation.</summary>
		public static GameObject Button(string name, GameObject parent, float x, float y, float w = 0.5f, float h = 0.5f)
		{
			// The collider is w by h in the plane and 0.2 deep. An Animator is added next to it
			// for the press animation.
			GameObject go = Obj(name, parent, x, y);
			go.AddComponent<BoxCollider>().size = new Vector3(w, h, 0.2f);
			go.AddComponent<Animator>();
			return go;
		}

		/// <summary>
		/// Each text gets its own new Material on its MeshRenderer, so no two texts share one
		/// material.
		/// </summary>
		public static TextMesh Text(string name, GameObject parent, float x = 0, float y = 0)
		{
			GameObject go = Obj(name, parent, x, y);
			go.AddComponent<MeshRenderer>().sharedMaterial = new Material();
			return go.AddComponent<TextMesh>();
		}

		/// <summary>
		/// Names run prefix0 to prefix(count-1). A count of 0 returns an empty array.
		/// </summary>
		public static TextMesh[] Texts(string prefix, GameObject parent, int count)
		{
			TextMesh[] texts = new TextMesh[count];
			for (int i = 0; i < count; i++) texts[i] = Text(prefix + i, parent);
			return texts;
		}

		public static SpriteRenderer Sprite(string name, GameObject parent, float x = 0, float y = 0)
		{
			return Obj(name, parent, x, y).AddComponent<SpriteRenderer>();
		}

		/// <summary>
		/// Obj places the object at z 0, then the world position moves it to z -10, in front of the
		/// z = 0 plane where the other objects sit. A camera is expected to be a root object here,
		/// since Obj gets a null parent. The tag defaults to Untagged unless the caller passes
		/// MainCamera.
		/// </summary>
		public static Camera Camera(string name, float x, float y, string tag = "Untagged")
		{
			GameObject go = Obj(name, null, x, y);
			go.transform.position = new Vector3(x, y, -10);
			go.tag = tag;
			return go.AddComponent<Camera>();
		}

		/// <summary>A localiser's fonts, where it has them: the plain one and the Thai one, each with its material.</summary>
		public static void Fonts(MonoBehaviour localiser)
		{
			// GetField with the default binding flags finds only public fields. A field the
			// localiser does not declare comes back null and the ?. skips it, so the helper works
			// on localisers with any subset of the four fields. A field of an unassignable type
			// would make SetValue throw.
			Type t = localiser.GetType();
			t.GetField("ObicanFont")?.SetValue(localiser, new Font { name = "Obican" });
			t.GetField("ObicanFontMaterijal")?.SetValue(localiser, new Material { name = "Obican" });
			t.GetField("taiFont")?.SetValue(localiser, new Font { name = "Tai" });
			t.GetField("taiMaterijal")?.SetValue(localiser, new Material { name = "Tai" });
		}

		/// <summary>
		/// Each slot is a child named Zvuk0, Zvuk1 and so on, carrying its own AudioSource. Each
		/// source gets a new, empty clip named zvuk0, zvuk1 and so on.
		/// </summary>
		public static AudioSource[] Sounds(GameObject parent, int count)
		{
			AudioSource[] sounds = new AudioSource[count];
			for (int i = 0; i < count; i++)
			{
				sounds[i] = Obj("Zvuk" + i, parent).AddComponent<AudioSource>();
				sounds[i].clip = new AudioClip { name = "zvuk" + i };
			}
			return sounds;
		}

		/// <summary>The room, full-screen and dialog switchers a flow controller drives.</summary>
		public static (KontrolaEkrana3D, KontrolaEkranaHUD, KontrolaDijaloga, KontrolaFullScreenEkrana) Switchers(GameObject sve3D, GameObject[] sobe3D, GameObject pet, GameObject[] sobeHUD, GameObject[] dijalozi, GameObject[] ekrani)
		{
			// Each of the four controllers gets its own root object. The three splash objects are
			// created inactive under the 3D root, so they move and hide together with it.
			KontrolaEkrana3D kontrola3D = Add<KontrolaEkrana3D>(Obj("KontrolaEkrana3D"));
			kontrola3D.sve3D = sve3D;
			kontrola3D.sobe3D = sobe3D;
			kontrola3D.TriDModel = pet;
			kontrola3D.Prskanjeekrana1 = Obj("Prskanjeekrana1", sve3D, 0, 0, false);
			kontrola3D.Prskanjeekrana2 = Obj("Prskanjeekrana2", sve3D, 0, 0, false);
			kontrola3D.Prskanjeekrana3 = Obj("Prskanjeekrana3", sve3D, 0, 0, false);
			KontrolaEkranaHUD kontrolaHUD = Add<KontrolaEkranaHUD>(Obj("KontrolaEkranaHUD"));
			kontrolaHUD.sobe2D = sobeHUD;
			KontrolaDijaloga kontrolaDijaloga = Add<KontrolaDijaloga>(Obj("KontrolaDijaloga"));
			kontrolaDijaloga.dijaloziSvi = dijalozi;
			KontrolaFullScreenEkrana kontrolaEkrana = Add<KontrolaFullScreenEkrana>(Obj("KontrolaFullScreenEkrana"));
			kontrolaEkrana.ekraniFullScreen = ekrani;
			return (kontrola3D, kontrolaHUD, kontrolaDijaloga, kontrolaEkrana);
		}

		/// <summary>The pet's controller with the objects it switches on the pet; the caller gives its animations.</summary>
		public static KontrolaAnimacijaAvatara Pet(GameObject slonce, Animator animator, ZvuciSve zvuk, GameObject dnevnaSoba, float vodaY)
		{
			// The pet's effect objects (fork, knife, bubbles, water, splash, drops, listening) are
			// children of the whole avatar and start inactive. The shadow is the exception: it is
			// active at (0, -1.5). The water sits at the caller's height vodaY.
			KontrolaAnimacijaAvatara pet = Add<KontrolaAnimacijaAvatara>(Obj("KontrolaAnimacijaAvatara"));
			pet.avatarAnimator = animator;
			pet.pustiZvuk = zvuk;
			pet.viljuska = Obj("Viljuska", slonce, 0, 0, false);
			pet.noz = Obj("Noz", slonce, 0, 0, false);
			pet.BalonciciEfekat = Obj("BalonciciEfekat", slonce, 0, 0, false);
			pet.PustaVoduKadSeKupa = Obj("PustaVoduKadSeKupa", slonce, 0, vodaY, false);
			pet.PrskaEkranEfekat = Obj("PrskaEkranEfekat", slonce, 0, 0, false);
			pet.KadJeCistTreseSeKapljice = Obj("KadJeCistTreseSeKapljice", slonce, 0, 0, false);
			pet.audioMixer = new UnityEngine.Audio.AudioMixer { name = "Mixer" };
			pet.senka = Obj("Senka", slonce, 0, -1.5f);
			pet.dnevnaSobaProvera = dnevnaSoba;
			pet.ceoAvatar = slonce;
			pet.objekatZaSlushanje = Obj("Slusanje", slonce, 0, 0, false);
			return pet;
		}

		/// <summary>
		/// Creates one child per name, in the same order, all inactive unless active is true. An
		/// empty names array gives an empty result.
		/// </summary>
		public static GameObject[] Slots(string[] names, GameObject parent, bool active = false)
		{
			GameObject[] slots = new GameObject[names.Length];
			for (int i = 0; i < names.Length; i++) slots[i] = Obj(names[i], parent, 0, 0, active);
			return slots;
		}
	}
}
