// Stand-in for the Unity player loop: keeps the scene's objects, calls the scripts' messages, runs frames and fixed steps, loads scenes by registered builders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Behaviour> pendingAwake = new List<Behaviour>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		static readonly Dictionary<string, List<Object>> prefabs = new Dictionary<string, List<Object>>();
		static readonly List<KeyValuePair<string, bool>> pendingLoads = new List<KeyValuePair<string, bool>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool deferAwake, buildingPrefab;
		static float fixedAccumulator;

		/// <summary>Name of the last scene loaded with LoadLevel.</summary>
		public static string loadedLevelName = "";
		public static int frameCount;

		public static void RegisterScene (string name, System.Action builder) { scenes[name] = builder; }
		public static bool HasScene (string name) { return scenes.ContainsKey(name); }
		public static IEnumerable<string> SceneNames { get { return scenes.Keys; } }

		/// <summary>Builds a prefab: the objects made inside are kept out of the scene and registered under the Resources path.</summary>
		public static GameObject RegisterPrefab (string path, Func<GameObject> build)
		{
			bool was = buildingPrefab;
			buildingPrefab = true;
			deferAwake = true;
			GameObject go = build();
			buildingPrefab = was;
			deferAwake = false;
			pendingAwake.RemoveAll(b => !b.gameObject.inScene);
			if (!prefabs.TryGetValue(path, out List<Object> list)) prefabs[path] = list = new List<Object>();
			list.Add(go);
			return go;
		}

		internal static Object[] Prefabs (string path)
		{
			return prefabs.TryGetValue(path.Trim('/'), out List<Object> list) ? list.ToArray() : new Object[0];
		}

		/// <summary>Clears every object, prefab and scene: a fresh engine.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in objects.ToArray()) {
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			pendingAwake.Clear();
			destroyQueue.Clear();
			scenes.Clear();
			prefabs.Clear();
			pendingLoads.Clear();
			deferAwake = buildingPrefab = false;
			fixedAccumulator = 0f;
			frameCount = 0;
			loadedLevelName = "";
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			// Random is reseeded with 0 on every reset, so runs repeat exactly, whereas the Unity
			// player seeds it differently on each start.
			Random.InitState(0);
		}

		internal static void Register (GameObject go) { if (go.inScene) objects.Add(go); }

		public static IEnumerable<GameObject> SceneObjects () { return objects.Where(o => !o.destroyed).ToArray(); }

		static IEnumerable<Behaviour> LiveBehaviours ()
		{
			var list = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray()) {
				if (go.destroyed || !go.activeSelfValue) continue;
				foreach (Component c in go.components.ToArray()) {
					if (c is Behaviour b && !b.destroyed && b.awoken && b.enabled) list.Add(b);
				}
			}
			return list;
		}

		internal static void OnComponentAdded (Component c)
		{
			if (!(c is Behaviour b) || !c.gameObject.inScene) return;
			if (deferAwake) pendingAwake.Add(b);
			else if (c.gameObject.activeSelfValue) Awake(b);
		}

		internal static void RunPendingAwakes ()
		{
			Behaviour[] list = pendingAwake.ToArray();
			pendingAwake.Clear();
			foreach (Behaviour b in list) if (!b.destroyed && b.gameObject.activeSelfValue) Awake(b);
		}

		internal static void OnActivated (GameObject go)
		{
			if (!go.inScene) return;
			foreach (Component c in go.components.ToArray()) {
				if (!(c is Behaviour b) || b.awoken) continue;
				if (!deferAwake) Awake(b);
				else if (!pendingAwake.Contains(b)) pendingAwake.Add(b);
			}
		}

		static void Awake (Behaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake", null);
		}

		/// <summary>Calls a message method by name on the class or its bases, any visibility, as the engine does.</summary>
		public static bool Call (Component target, string method, object arg)
		{
			MethodInfo m = Find(target.GetType(), method, arg != null);
			if (m == null) return false;
			try {
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
			}
			return true;
		}

		internal static MethodInfo Find (Type type, string name, bool withArg)
		{
			string key = name + (withArg ? "/1" : "/0");
			if (methods.TryGetValue((type, key), out MethodInfo found)) return found;
			MethodInfo result = null;
			for (Type t = type; t != null && result == null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name != name) continue;
					int n = m.GetParameters().Length;
					if (n == 0 || (n == 1 && withArg)) {
						result = m;
						if (n == (withArg ? 1 : 0)) break;
					}
				}
			}
			methods[(type, key)] = result;
			return result;
		}

		/// <summary>Runs one frame: starts, fixed steps with physics, updates, GUI, then destroys and async loads.</summary>
		public static void Frame ()
		{
			Time.BeginFrame();
			RunStarts();
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0f) {
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				foreach (Behaviour b in LiveBehaviours()) if (b.started) Call(b, "FixedUpdate", null);
				Physics.Step(Time.fixedDeltaTime);
				Time.inFixedStep = false;
			}
			Input.ProcessMouseMessages();
			foreach (Behaviour b in LiveBehaviours()) if (b.started && !b.destroyed) Call(b, "Update", null);
			foreach (Behaviour b in LiveBehaviours()) if (b.started && !b.destroyed) Call(b, "LateUpdate", null);
			AudioSource.AdvanceAll(Time.unscaledDeltaTime);
			Animation.AdvanceAll(Time.deltaTime);
			GUI.BeginFrame();
			// OnGUI runs once a frame here, whereas Unity calls it once per GUI event, so at least
			// twice a frame (layout, then repaint).
			foreach (Behaviour b in LiveBehaviours()) if (b.started && !b.destroyed) Call(b, "OnGUI", null);
			EndOfFrame();
			Input.EndFrame();
			frameCount++;
		}

		static void RunStarts ()
		{
			for (int pass = 0; pass < 10; pass++) {
				var toStart = LiveBehaviours().Where(b => !b.started).ToList();
				if (toStart.Count == 0) return;
				foreach (Behaviour b in toStart) {
					if (b.destroyed || b.started) continue;
					b.started = true;
					Call(b, "Start", null);
				}
			}
		}

		static void EndOfFrame ()
		{
			for (int i = 0; i < destroyQueue.Count; i++) {
				var entry = destroyQueue[i];
				if (entry.Value <= Time.time) {
					destroyQueue.RemoveAt(i--);
					DestroyNow(entry.Key);
				}
			}
			var loads = pendingLoads.ToArray();
			pendingLoads.Clear();
			foreach (var load in loads) LoadNow(load.Key, load.Value);
		}

		internal static void QueueDestroy (Object obj, float delay)
		{
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		internal static void DestroyNow (Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				go.destroyed = true;
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
			} else if (obj is Transform t) {
				DestroyNow(t.gameObject);
			} else if (obj is Component c) {
				DestroyComponent(c);
				c.gameObject.components.Remove(c);
			} else {
				obj.destroyed = true;
			}
		}

		static void DestroyComponent (Component c)
		{
			if (c.destroyed) return;
			if (c is Behaviour b && b.awoken && c.gameObject.inScene) Call(b, "OnDestroy", null);
			c.destroyed = true;
		}

		internal static void RequestLoad (string name, bool additive) { pendingLoads.Add(new KeyValuePair<string, bool>(name, additive)); }

		/// <summary>Loads a scene: unless additive, every object not kept by DontDestroyOnLoad is destroyed first.</summary>
		public static void LoadNow (string name, bool additive)
		{
			if (!scenes.TryGetValue(name, out System.Action builder)) {
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			if (!additive) {
				foreach (GameObject go in objects.ToArray()) {
					if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
				}
				destroyQueue.RemoveAll(e => e.Key == null);
				loadedLevelName = name;
				Time.OnLevelLoaded();
			}
			bool was = deferAwake;
			deferAwake = true;
			builder();
			deferAwake = was;
			if (!was) RunPendingAwakes();
		}

		/// <summary>Runs frames until the given number has passed.</summary>
		public static void Run (int frames)
		{
			for (int i = 0; i < frames; i++) Frame();
		}
	}
}
