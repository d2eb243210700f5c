// Stand-in for the Unity engine: the host's part, the one class Unity does not have. It does what
// a scene file and the engine's loop would: registers scene builders and prefabs, runs frames,
// taps and presses keys, pauses and resumes the application, delivers triggers and collisions,
// and resets everything between runs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>Seconds of one frame.</summary>
		const float frameTime = 1f / 30f;

		/// <summary>Clears objects, time, input, logs and Android calls, and points persistentDataPath (and PlayerPrefs) at a folder.</summary>
		public static void Reset(string persistentDataPath)
		{
			Engine.Reset();
			Time.Reset();
			Input.Reset();
			Random.Reset();
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Resources.Reset();
			Debug.entries.Clear();
			AndroidJavaObject.calls.Clear();
			Application.openedUrls.Clear();
			Application.quitRequested = false;
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			AudioListener.volume = 1f;
			TouchScreenKeyboard.current = null;
			Microphone.voiceTo = 0;
			Everyplay.calls.Clear();
			GooglePlayGames.PlayGamesPlatform.Reset();
			Application.persistentDataPath = persistentDataPath;
		}

		public static void RegisterScene(int index, string name, Action build) { Engine.RegisterScene(index, name, build); }

		/// <summary>Builds objects as a scene load does: Awake and OnEnable run once the whole build is done.</summary>
		public static void Build(Action build) { Engine.Build(build); }

		/// <summary>Makes a prefab for Resources.Load and Instantiate; it is not part of any scene.</summary>
		public static void RegisterPrefab(string path, Func<GameObject> make)
		{
			GameObject prefab = null;
			Engine.Build(() =>
			{
				prefab = make();
				foreach (Transform t in prefab.GetComponentsInChildren<Transform>(true)) t.gameObject.isAsset = true;
			});
			Engine.prefabs[path] = prefab;
		}

		/// <summary>Loads a scene now, as the engine does with the first scene of a build.</summary>
		public static void LoadScene(int index)
		{
			Application.LoadLevel(index);
			Frame();
		}

		public static void Frame() { Engine.Frame(frameTime); }

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Frame();
		}

		public static void RunSeconds(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += frameTime) Frame();
		}

		// ---------------------------------------------------------------- input

		public static Vector3 ScreenPointOf(GameObject target, Camera camera)
		{
			Collider c = target.GetComponent<Collider>();
			Vector3 p = camera.WorldToScreenPoint(c != null ? c.Center : target.transform.position);
			return new Vector3(p.x, p.y, 0);
		}

		public static void Press(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.down[0] = Input.held[0] = true;
			Input.touchList = new List<Touch> { new Touch { position = screenPoint, phase = TouchPhase.Began } };
			Frame();
		}

		public static void Move(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.touchList = new List<Touch> { new Touch { position = screenPoint, phase = TouchPhase.Moved } };
			Frame();
		}

		public static void Release(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.held[0] = false;
			Input.up[0] = true;
			Input.touchList = new List<Touch> { new Touch { position = screenPoint, phase = TouchPhase.Ended } };
			Frame();
			Input.touchList = new List<Touch>();
		}

		/// <summary>Press and release on a screen point, one frame each, then one more frame.</summary>
		public static void Tap(Vector3 screenPoint)
		{
			Press(screenPoint);
			Release(screenPoint);
			Frame();
		}

		/// <summary>Taps an object where the given camera shows it.</summary>
		public static void Tap(GameObject target, Camera camera) { Tap(ScreenPointOf(target, camera)); }

		public static void PressKey(KeyCode key)
		{
			Input.keysDown.Add(key);
			Input.keysHeld.Add(key);
			Frame();
			Input.keysHeld.Remove(key);
			Input.keysUp.Add(key);
			Frame();
		}

		// ---------------------------------------------------------------- application

		/// <summary>OnApplicationPause to every live script.</summary>
		public static void Pause(bool paused)
		{
			Engine.BroadcastAll("OnApplicationPause", paused);
		}

		/// <summary>The player speaks into the microphone from now on, at a level (0..1) for some seconds.</summary>
		public static void Speak(float level, float seconds)
		{
			Microphone.voiceLevel = level;
			Microphone.voiceFrom = Time.realtimeSinceStartup;
			Microphone.voiceTo = Time.realtimeSinceStartup + seconds;
		}

		/// <summary>The app closes: OnApplicationQuit, then every object is torn down (OnDisable, OnDestroy) as Unity does.</summary>
		public static void Quit()
		{
			Engine.BroadcastAll("OnApplicationQuit");
			foreach (GameObject go in Engine.Objects().Where(o => o.transform.parent == null && !o.isAsset).ToArray()) Engine.DestroyNow(go);
			PlayerPrefs.Flush();
		}

		public static void Trigger(GameObject target, Collider other)
		{
			foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>()) Engine.Message(mb, "OnTriggerEnter", other);
		}

		public static void Collide(GameObject target, Collision collision)
		{
			foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>()) Engine.Message(mb, "OnCollisionEnter", collision);
		}

		// ---------------------------------------------------------------- what a run can read

		public static IEnumerable<KeyValuePair<LogType, string>> Log { get { return Debug.entries; } }

		public static IEnumerable<string> Errors
		{
			get { return Debug.entries.Where(e => e.Key == LogType.Error || e.Key == LogType.Exception).Select(e => e.Value); }
		}

		public static IList<KeyValuePair<string, object[]>> AndroidCalls { get { return AndroidJavaObject.calls; } }

		public static IList<string> OpenedUrls { get { return Application.openedUrls; } }

		public static bool QuitRequested { get { return Application.quitRequested; } }
	}
}
