// The start: builds scene 0 with the game's own scripts and runs the frames the game's own start
// takes; the folder given on the command line (default: ./savedata) keeps PlayerPrefs and the
// saved files, so removing it starts afresh.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string folder = Path.GetFullPath(args.Length > 0 ? args[0] : "savedata");
			Debug.echo = false;
			EngineHost.Reset(folder);
			Scenes.RegisterAll();
			EngineHost.LoadScene(0);
			EngineHost.RunSeconds(8);
			EngineHost.Quit();

			foreach (var entry in EngineHost.Log) Console.WriteLine((entry.Key == LogType.Log ? "" : entry.Key + ": ") + entry.Value);
			int coins = GameObject.Find("CoinsKontroler") != null ? CoinsKontroler.brojKoina : PlayerPrefs.GetInt("brojKoina");
			Console.WriteLine();
			Console.WriteLine("Saved in: " + folder);
			Console.WriteLine("Scene: " + Application.loadedLevel + " (" + Application.loadedLevelName + ")");
			Console.WriteLine("Coins: " + coins);
			return EngineHost.Errors.Any() ? 1 : 0;
		}
	}
}
