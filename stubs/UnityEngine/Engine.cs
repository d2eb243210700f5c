// Stand-in for the Unity engine (not Unity itself): the player loop. Lifecycle callbacks in
// Unity's order, frames and Time, coroutines, Invoke, SendMessage by reflection, Destroy,
// Instantiate and scene loading through builders the host registers. An exception in a
// callback is logged and the frame goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitFor;
		internal float resumeAt;
		internal int readyFrame;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal Action onDone;
		internal bool isDone;
		public float progress;
	}

	static class Engine
	{
		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at, repeat;
		}

		class SceneEntry
		{
			public int index;
			public string name;
			public Action build;
		}

		static List<GameObject> objects = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Invocation> invocations = new List<Invocation>();
		static List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static List<AsyncOperation> loading = new List<AsyncOperation>();
		static List<SceneEntry> scenes = new List<SceneEntry>();
		internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		static SceneEntry pendingScene;
		static string pendingName;
		static int building;
		static float fixedTime;
		static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();

		internal static void Reset()
		{
			objects = new List<GameObject>();
			coroutines = new List<Coroutine>();
			invocations = new List<Invocation>();
			pendingDestroy = new List<KeyValuePair<Object, float>>();
			loading = new List<AsyncOperation>();
			scenes = new List<SceneEntry>();
			prefabs = new Dictionary<string, Object>();
			pendingScene = null;
			pendingName = null;
			building = 0;
			fixedTime = 0;
		}

		/// <summary>The scene's objects: prefabs (assets) are not found, hit by rays or moved.</summary>
		internal static IEnumerable<GameObject> Objects() { return objects.ToArray().Where(o => !o.destroyed && !o.isAsset); }

		internal static void Register(GameObject go) { objects.Add(go); }

		// ---------------------------------------------------------------- reflection

		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + "::" + name;
			MethodInfo[] found;
			if (!methodCache.TryGetValue(key, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && !m.IsGenericMethodDefinition && list.All(o => o.GetBaseDefinition() != m.GetBaseDefinition())));
				}
				found = list.ToArray();
				methodCache[key] = found;
			}
			return found;
		}

		/// <summary>Calls a method, logging what it throws; a returned IEnumerator is started as a coroutine.</summary>
		static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				object result = m.Invoke(mb, args);
				if (result is IEnumerator e && m.ReturnType == typeof(IEnumerator)) StartCoroutine(mb, e, m.Name);
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException ?? ex);
			}
			catch (Exception ex)
			{
				Debug.LogException(ex);
			}
		}

		/// <summary>Runs a lifecycle message if the behaviour defines it.</summary>
		internal static void Message(MonoBehaviour mb, string name, params object[] args)
		{
			foreach (MethodInfo m in Methods(mb.GetType(), name))
			{
				if (m.GetParameters().Length == args.Length)
				{
					Call(mb, m, args);
					return;
				}
			}
		}

		static bool Deliver(MonoBehaviour mb, string name, object value, bool hasValue)
		{
			MethodInfo[] candidates = Methods(mb.GetType(), name);
			if (candidates.Length == 0) return false;
			MethodInfo m = candidates.FirstOrDefault(x => x.GetParameters().Length == (hasValue ? 1 : 0))
				?? candidates.FirstOrDefault(x => x.GetParameters().Length == 0)
				?? candidates.FirstOrDefault(x => x.GetParameters().Length == 1);
			if (m == null)
			{
				Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name);
				return true;
			}
			ParameterInfo[] parameters = m.GetParameters();
			if (parameters.Length == 0)
			{
				Call(mb, m, new object[0]);
			}
			else if (!hasValue && parameters[0].ParameterType.IsValueType)
			{
				Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": calling function " + name + " with no parameters but the function requires 1.");
			}
			else if (value != null && !parameters[0].ParameterType.IsInstanceOfType(value))
			{
				Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": the argument is a " + value.GetType().Name + ", not a " + parameters[0].ParameterType.Name + ".");
			}
			else
			{
				Call(mb, m, new object[] { value });
			}
			return true;
		}

		internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
		{
			bool received = false;
			if (go.activeInHierarchy)
			{
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
				{
					if (!mb.destroyed) received |= Deliver(mb, name, value, hasValue);
				}
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + name + " has no receiver!");
			}
		}

		// ---------------------------------------------------------------- lifecycle

		internal static void Build(Action build)
		{
			building++;
			try
			{
				build();
			}
			finally
			{
				building--;
			}
			if (building == 0)
			{
				foreach (GameObject go in Objects().Where(o => o.transform.parent == null).ToArray()) Refresh(go);
			}
		}

		/// <summary>Brings the behaviours of an object tree in line with its active state: Awake, OnEnable, OnDisable.</summary>
		internal static void Refresh(GameObject go)
		{
			if (building > 0 || go.isAsset || go.destroyed) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
				if (go.activeInHierarchy && !mb.awoken)
				{
					mb.awoken = true;
					Message(mb, "Awake");
				}
				bool live = go.activeInHierarchy && mb.enabled && !mb.destroyed && mb.awoken;
				if (live && !mb.onEnabled)
				{
					mb.onEnabled = true;
					Message(mb, "OnEnable");
				}
				else if (!live && mb.onEnabled)
				{
					mb.onEnabled = false;
					Message(mb, "OnDisable");
				}
				if (!go.activeInHierarchy) StopCoroutines(mb, c2 => true);
			}
			foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || go.isAsset || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed && mb.onEnabled && go.activeInHierarchy) yield return mb;
				}
			}
		}

		internal static void RunStarts()
		{
			MonoBehaviour[] pending;
			while ((pending = Live().Where(mb => !mb.started).ToArray()).Length > 0)
			{
				foreach (MonoBehaviour mb in pending)
				{
					if (mb.started || !mb.isActiveAndEnabled) continue;
					mb.started = true;
					Message(mb, "Start");
				}
			}
		}

		internal static void BroadcastAll(string name, params object[] args)
		{
			foreach (MonoBehaviour mb in Live().ToArray()) Message(mb, name, args);
		}

		/// <summary>One frame of the player loop.</summary>
		internal static void Frame(float dt)
		{
			Time.frameCount++;
			// dt is used whole, with no cap, unlike Unity, where Time.maximumDeltaTime limits how
			// far time advances in one frame.
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += dt;
			Time.timeSinceLevelLoad += Time.deltaTime;

			RunStarts();
			while (Time.timeScale > 0 && fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				fixedTime += Time.fixedDeltaTime;
				// inside FixedUpdate deltaTime is the fixed step, as in Unity
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in Live().Where(m => m.started).ToArray())
				{
					if (mb.isActiveAndEnabled) Message(mb, "FixedUpdate");
				}
				Time.deltaTime = dt * Time.timeScale;
				Physics.Step(Time.fixedDeltaTime);
				ResumeCoroutines(c => c.waitFor is WaitForFixedUpdate);
			}
			foreach (MonoBehaviour mb in Live().Where(m => m.started).ToArray())
			{
				if (mb.isActiveAndEnabled) Message(mb, "Update");
			}
			RunInvocations();
			// A yielded value of any other type, such as a number, meets none of these tests, so
			// the coroutine never resumes in this stub; Unity resumes it on a later frame.
			ResumeCoroutines(c => c.waitFor == null && c.readyFrame <= Time.frameCount
				|| c.waitFor is WaitForSeconds && c.resumeAt <= Time.time
				|| c.waitFor is Coroutine other && other.done
				|| c.waitFor is AsyncOperation op && op.isDone
				|| c.waitFor is CustomYieldInstruction cy && !cy.keepWaiting);
			foreach (MonoBehaviour mb in Live().Where(m => m.started).ToArray())
			{
				if (mb.isActiveAndEnabled) Message(mb, "LateUpdate");
			}
			AdvanceLoading();
			RunDestroys();
			Input.EndFrame();
			// Player preferences are flushed every frame in this stub; Unity does not write them
			// out each frame, but on PlayerPrefs.Save or when the application quits.
			PlayerPrefs.Flush();
			if (pendingName != null) LoadNow();
		}

		// ---------------------------------------------------------------- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, root = routine, methodName = methodName };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static Coroutine StartCoroutineByName(MonoBehaviour owner, string name, object value, bool hasValue)
		{
			MethodInfo m = Methods(owner.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == (hasValue ? 1 : 0))
				?? Methods(owner.GetType(), name).FirstOrDefault();
			if (m == null)
			{
				Debug.LogError("Coroutine '" + name + "' couldn't be started!");
				return null;
			}
			object[] args = m.GetParameters().Length == 0 ? new object[0] : new object[] { value };
			if (m.ReturnType != typeof(IEnumerator))
			{
				Call(owner, m, args);
				return null;
			}
			IEnumerator routine;
			try
			{
				routine = (IEnumerator)m.Invoke(owner, args);
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException ?? ex);
				return null;
			}
			return StartCoroutine(owner, routine, name);
		}

		static void Step(Coroutine c)
		{
			c.waitFor = null;
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception ex)
				{
					Debug.LogException(ex);
					Finish(c);
					return;
				}
				if (!moved)
				{
					c.stack.Pop();
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator nested && !(yielded is CustomYieldInstruction))
				{
					c.stack.Push(nested);
					continue;
				}
				c.waitFor = yielded;
				if (yielded is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
				c.readyFrame = Time.frameCount + 1;
				return;
			}
			Finish(c);
		}

		static void Finish(Coroutine c)
		{
			c.done = true;
			coroutines.Remove(c);
		}

		static void ResumeCoroutines(Func<Coroutine, bool> ready)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
				{
					Finish(c);
					continue;
				}
				if (ready(c)) Step(c);
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner == (object)owner && which(c)) Finish(c);
			}
		}

		// ---------------------------------------------------------------- Invoke

		internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invocations.Add(new Invocation { owner = owner, method = method, at = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invocations.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
		}

		static void RunInvocations()
		{
			foreach (Invocation i in invocations.OrderBy(i => i.at).ToArray())
			{
				if (!invocations.Contains(i) || i.at > Time.time) continue;
				if (i.owner.destroyed)
				{
					invocations.Remove(i);
					continue;
				}
				if (i.repeat > 0) i.at += i.repeat;
				else invocations.Remove(i);
				if (!i.owner.isActiveAndEnabled && i.repeat > 0) continue;
				MethodInfo m = Methods(i.owner.GetType(), i.method).FirstOrDefault(x => x.GetParameters().Length == 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.owner, m, new object[0]);
			}
		}

		// ---------------------------------------------------------------- Destroy

		internal static void ScheduleDestroy(Object obj, float t)
		{
			pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void RunDestroys()
		{
			foreach (KeyValuePair<Object, float> entry in pendingDestroy.ToArray())
			{
				if (entry.Value > Time.time) continue;
				pendingDestroy.Remove(entry);
				DestroyNow(entry.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				go.destroyed = true;
				if (go.transform.parentValue != null) go.transform.parentValue.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Component comp)
			{
				DestroyComponent(comp);
				// Destroying a Transform takes it off its object's component list in this stub,
				// unlike Unity, which refuses with an error and asks for the GameObject to be
				// destroyed instead.
				comp.owner.components.Remove(comp);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.onEnabled)
				{
					mb.onEnabled = false;
					Message(mb, "OnDisable");
				}
				if (mb.awoken) Message(mb, "OnDestroy");
				StopCoroutines(mb, x => true);
				CancelInvoke(mb, null);
			}
			if (!(c is Transform)) c.destroyed = true;
		}

		// ---------------------------------------------------------------- Instantiate

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			// Any other Object, such as a material or a ScriptableObject, is given back itself
			// rather than copied, unlike Unity, whose Instantiate returns a new copy of it.
			if (source == null) return original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			building++;
			try
			{
				copy = CloneTree(source, null, map);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map.ToArray())
				{
					if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
				}
				if (position.HasValue) copy.transform.position = position.Value;
				if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			}
			finally
			{
				building--;
			}
			Refresh(copy);
			return original is Component ? map[original] : copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.layer = source.layer;
			go.activeSelfValue = source.activeSelfValue;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			if (parent != null)
			{
				go.transform.parentValue = parent;
				parent.children.Add(go.transform);
			}
			foreach (Component c in source.components.Skip(1))
			{
				if (c.destroyed) continue;
				Component componentCopy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.AddComponentInternal(componentCopy);
				map[c] = componentCopy;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			bool script = from is MonoBehaviour;
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// readonly containers (Animator parameters, Animation states) are each copy's own, as in Unity
					if (script && !f.IsPublic || f.IsInitOnly) continue;
					// For scripts only public fields are copied, so a private field marked
					// SerializeField keeps its default and a public NonSerialized field is copied,
					// the reverse of Unity; a List or a nested serializable object is shared with
					// the original, where Unity gives the clone its own.
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Array a && !(value is string))
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		// ---------------------------------------------------------------- scenes

		internal static void RegisterScene(int index, string name, Action build)
		{
			scenes.RemoveAll(s => s.index == index && index >= 0 || s.name == name && name != null);
			scenes.Add(new SceneEntry { index = index, name = name, build = build });
		}

		static SceneEntry FindScene(int index, string name)
		{
			return scenes.FirstOrDefault(s => name != null ? s.name == name : s.index == index);
		}

		internal static void RequestLoad(int index, string name)
		{
			SceneEntry scene = FindScene(index, name);
			pendingScene = scene;
			pendingName = name ?? scene?.name ?? ("Scene " + index);
			Application.requestedLevel = scene != null ? scene.index : index;
		}

		internal static AsyncOperation RequestLoadAsync(int index, string name)
		{
			AsyncOperation op = new AsyncOperation();
			op.onDone = () => RequestLoad(index, name);
			loading.Add(op);
			return op;
		}

		static void AdvanceLoading()
		{
			foreach (AsyncOperation op in loading.ToArray())
			{
				op.progress = Math.Min(0.9f, op.progress + 0.1f);
				// Progress grows by 0.1 a frame, so the load always completes on the ninth frame
				// after the request, whatever the scene; in Unity progress follows the actual
				// loading.
				if (op.progress >= 0.9f - 1e-4f)
				{
					loading.Remove(op);
					op.progress = 1f;
					op.onDone();
					op.isDone = true;
				}
			}
		}

		static void LoadNow()
		{
			SceneEntry scene = pendingScene;
			string name = pendingName;
			pendingScene = null;
			pendingName = null;
			foreach (GameObject go in Objects().Where(o => o.transform.parent == null && !o.keepOnLoad && !o.isAsset).ToArray()) DestroyNow(go);
			invocations.RemoveAll(i => i.owner.destroyed);
			Application.loadedLevel = Application.requestedLevel;
			Application.loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			// A scene with no builder has already had the old scene destroyed above and comes up
			// empty with only a warning, unlike Unity, which logs an error and keeps the current
			// scene when the scene is not in the build.
			if (scene != null) Build(scene.build);
			else Debug.LogWarning("Scene '" + name + "' has no builder registered by the host: it loads empty.");
			BroadcastAll("OnLevelWasLoaded", Application.loadedLevel);
		}
	}
}
