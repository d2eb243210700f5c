// Test helpers: a fresh app (empty data folder, engine and the game's static fields as at
// launch), the start a player makes, and taps.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	public static class Play
	{
		static Dictionary<FieldInfo, object> statics;

		public static string Folder { get; private set; }

		/// <summary>A new install: an empty data folder.</summary>
		public static void Fresh()
		{
			Folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
			Relaunch();
		}

		/// <summary>The app started again on the same device: objects and static fields as at launch, data folder kept.</summary>
		public static void Relaunch()
		{
			Debug.echo = false;
			RestoreStatics();
			EngineHost.Reset(Folder);
			Scenes.RegisterAll();
		}

		static void RestoreStatics()
		{
			IEnumerable<FieldInfo> fields = typeof(Komunikacija).Assembly.GetTypes()
				.Where(t => !t.IsGenericTypeDefinition)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly);
			if (statics == null)
			{
				statics = fields.ToDictionary(f => f, f => Copy(f.GetValue(null)));
			}
			foreach (KeyValuePair<FieldInfo, object> s in statics) s.Key.SetValue(null, Copy(s.Value));
		}

		static object Copy(object value) { return value is Array a ? a.Clone() : value; }

		/// <summary>Scene 0 and the game's own start, until the scene it loads is running.</summary>
		public static void Start()
		{
			EngineHost.LoadScene(0);
			EngineHost.RunSeconds(6);
		}

		/// <summary>The main scene as a returning player reaches it (the tutorial already seen).</summary>
		public static void MainScene()
		{
			Fresh();
			PlayerPrefs.SetString("tutorijalSlonce", "vec");
			Start();
			Assert.Equal(1, Application.loadedLevel);
		}

		public static GameObject Find(string name)
		{
			GameObject go = GameObject.Find(name);
			Assert.True(go != null, name + " is not in the scene");
			return go;
		}

		/// <summary>Taps the object through the HUD camera.</summary>
		public static void TapHud(string name) { EngineHost.Tap(Find(name), Example.MainScene.HudCamera); }

		/// <summary>Opens the main scene's mini-games screen and taps game n there.</summary>
		public static void OpenMiniGame(int n)
		{
			Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliMiniGames");
			EngineHost.Frame();
			TapHud("Igra" + n);
		}

		public static void Tap(GameObject target, Camera camera) { EngineHost.Tap(target, camera); }

		public static string[] Errors() { return EngineHost.Errors.ToArray(); }

		public static List<string> AndroidCalls()
		{
			return EngineHost.AndroidCalls.Select(c => c.Key + "(" + string.Join(",", c.Value) + ")").ToList();
		}
	}
}
