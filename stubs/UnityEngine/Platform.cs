// Stand-in for the Unity engine (not Unity itself): Time, Input, Screen, Application, PlayerPrefs,
// Resources and Debug. What a device would supply (taps, keys, the folders) is set by the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, realtimeSinceStartup, timeSinceLevelLoad;
		public static float timeScale = 1f;
		internal static float fixedDeltaTime = 0.02f;
		internal static int frameCount;

		internal static void Reset()
		{
			time = deltaTime = realtimeSinceStartup = timeSinceLevelLoad = 0;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		internal static List<Touch> touchList = new List<Touch>();

		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		internal static void EndFrame()
		{
			Array.Clear(down, 0, 3);
			Array.Clear(up, 0, 3);
			keysDown.Clear();
			keysUp.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			Array.Clear(held, 0, 3);
			keysHeld.Clear();
			touchList.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow, Mouse0, Mouse1, Mouse2
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Screen
	{
		/// <summary>
		/// This is a fixed portrait screen of 720 by 1280 unless the host sets it, where Unity
		/// reports the device's size.
		/// </summary>
		public static int width = 720;
		public static int height = 1280;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}

	public enum RuntimePlatform { IPhonePlayer, Android }

	public static class Application
	{
		static string dataFolder = Path.Combine(Directory.GetCurrentDirectory(), "UnityData");
		internal static int requestedLevel;
		internal static readonly List<string> openedUrls = new List<string>();
		internal static bool quitRequested;

		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel;
		public static string loadedLevelName = "";

		public static string persistentDataPath
		{
			get { return dataFolder; }
			internal set
			{
				dataFolder = value;
				Directory.CreateDirectory(value);
				PlayerPrefs.Reload();
			}
		}

		public static void LoadLevel(int index) { Engine.RequestLoad(index, null); }

		public static void LoadLevel(string name) { Engine.RequestLoad(-1, name); }

		public static AsyncOperation LoadLevelAsync(int index) { return Engine.RequestLoadAsync(index, null); }

		public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoadAsync(-1, name); }

		/// <summary>
		/// Only records the address; Unity hands it to the device's browser.
		/// </summary>
		public static void OpenURL(string url) { openedUrls.Add(url); }

		/// <summary>
		/// Only sets a flag; in Unity the player quits.
		/// </summary>
		public static void Quit() { quitRequested = true; }

		/// <summary>Writes a blank PNG of the screen's size (times superSize); on a device the name is taken under persistentDataPath.</summary>
		public static void CaptureScreenshot(string filename, int superSize)
		{
			string path = filename.StartsWith(persistentDataPath) ? filename : Path.Combine(persistentDataPath, filename.TrimStart('/'));
			int size = Math.Max(superSize, 1);
			File.WriteAllBytes(path, new Texture2D(Screen.width * size, Screen.height * size).EncodeToPNG());
		}
	}

	/// <summary>A real key-value store, kept in a file under persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		class Entry
		{
			public string t { get; set; }
			public string v { get; set; }
		}

		static Dictionary<string, Entry> store;
		static bool dirty;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		internal static void Reload()
		{
			store = File.Exists(FilePath)
				? JsonSerializer.Deserialize<Dictionary<string, Entry>>(File.ReadAllText(FilePath))
				: new Dictionary<string, Entry>();
			dirty = false;
		}

		static Dictionary<string, Entry> Store { get { if (store == null) Reload(); return store; } }

		static void Set(string key, string type, string value)
		{
			Store[key] = new Entry { t = type, v = value };
			dirty = true;
		}

		static string Get(string key, string type)
		{
			Entry e;
			return Store.TryGetValue(key, out e) && e.t == type ? e.v : null;
		}

		public static void SetInt(string key, int value) { Set(key, "i", value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "f", value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "s", value ?? ""); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v = Get(key, "i"); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { string v = Get(key, "f"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, "s") ?? defaultValue; }

		public static bool HasKey(string key) { return Store.ContainsKey(key); }

		public static void DeleteKey(string key) { dirty |= Store.Remove(key); }

		public static void DeleteAll()
		{
			Store.Clear();
			dirty = true;
		}

		public static void Save()
		{
			dirty = true;
			Flush();
		}

		internal static void Flush()
		{
			if (!dirty || store == null) return;
			File.WriteAllText(FilePath, JsonSerializer.Serialize(store));
			dirty = false;
		}
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		internal static readonly List<KeyValuePair<LogType, string>> entries = new List<KeyValuePair<LogType, string>>();
		public static bool echo = true;

		static void Write(LogType type, string message)
		{
			entries.Add(new KeyValuePair<LogType, string>(type, message));
			if (echo) Console.WriteLine((type == LogType.Log ? "" : type + ": ") + message);
		}

		public static void Log(object message) { Write(LogType.Log, message?.ToString() ?? "Null"); }
		/// <summary>
		/// The context object is ignored; Unity uses it to point at that object in the editor.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Write(LogType.Warning, message?.ToString() ?? "Null"); }
		public static void LogError(object message) { Write(LogType.Error, message?.ToString() ?? "Null"); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception.ToString()); }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// A fixed value for every run, where Unity reports an identifier of the device.
		/// </summary>
		public static string deviceUniqueIdentifier = "stand-in-device";
	}

	/// <summary>Assets: files under the output's Resources folder, and prefabs the host registers.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		internal static void Reset() { cache.Clear(); }

		public static Object Load(string path)
		{
			Object found;
			if (Engine.prefabs.TryGetValue(path, out found)) return found;
			if (cache.TryGetValue(path, out found)) return found;
			string basePath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			// Only .xml, .txt and .png files are found, and a PNG replaces a text file of the same
			// name; Unity loads any imported asset type.
			foreach (string ext in new[] { ".xml", ".txt" })
			{
				if (File.Exists(basePath + ext)) found = new TextAsset(File.ReadAllBytes(basePath + ext));
			}
			if (File.Exists(basePath + ".png"))
			{
				Texture2D tex = new Texture2D(2, 2);
				tex.LoadImage(File.ReadAllBytes(basePath + ".png"));
				found = tex;
			}
			if (found != null)
			{
				found.name = Path.GetFileName(path);
				cache[path] = found;
			}
			return found;
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }

		/// <summary>
		/// Frees nothing and is done at once; Unity unloads unreferenced assets over later frames.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }
	}

	public class TextAsset : Object
	{
		readonly byte[] data;

		public TextAsset(byte[] data) { this.data = data; }

		public string text { get { return new StreamReader(new MemoryStream(data), true).ReadToEnd(); } }

		public override string ToString() { return text; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		/// <summary>
		/// Min and max are dropped; Unity's attribute keeps them in readonly fields for the
		/// inspector.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}
}
