// Stand-in for the Unity engine's player loop (not Unity itself): scenes, frames, callbacks,
// Invoke, coroutines and delayed destroys. The host (the example or a test) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.AI;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Seconds of real time one frame takes.</summary>
		public const float FrameTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, double at)> pendingDestroys = new List<(Object, double)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<string> sceneOrder = new List<string>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool loading;
		static string pendingScene;
		internal static double now, real;

		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double at;
			public float repeat;
		}

		/// <summary>Every object alive now, in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects => objects.ToArray();

		/// <summary>Registers a scene: build makes its objects, as a scene file holds them.</summary>
		public static void AddScene(string name, Action build)
		{
			scenes[name] = build;
			if (!sceneOrder.Contains(name)) sceneOrder.Add(name);
		}

		/// <summary>Holds a key down for the next frame.</summary>
		public static void Hold(KeyCode key) => keys.Add(key);

		internal static bool IsHeld(KeyCode key) => keys.Contains(key);

		/// <summary>Destroys every object, clears the saved prefs and starts time anew.</summary>
		public static void Reset(int seed = 0)
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			invokes.Clear(); coroutines.Clear(); pendingDestroys.Clear(); keys.Clear();
			pendingScene = null;
			now = real = 0; Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
			Application.loadedLevel = -1; Application.loadedLevelName = "";
			PlayerPrefs.DeleteAll();
			Random.InitState(seed);
		}

		internal static void RequestScene(string name) => pendingScene = name;

		internal static string SceneName(int index) => sceneOrder[index];

		/// <summary>Loads a scene now: every object not kept is destroyed and the scene is built anew.</summary>
		public static void LoadScene(string name)
		{
			pendingScene = null;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keep) DestroyNow(go);
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneOrder.IndexOf(name);
			int first = objects.Count;
			loading = true;
			try { scenes[name](); }
			finally { loading = false; }
			foreach (GameObject go in objects.Skip(first).ToArray())
				if (go.activeInHierarchy) WakeAll(go);
		}

		/// <summary>Runs one frame: Start, Update, due Invokes and coroutines, agents, delayed destroys.</summary>
		public static void Frame()
		{
			// Only Awake, OnEnable, OnDisable, Start, Update and invoked methods are ever called
			// by this loop. Unlike Unity, it never sends FixedUpdate, LateUpdate or OnDestroy.
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			real += FrameTime;
			Time.time = (float)now;
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (!mb.started && mb.live && !mb.IsDestroyed) { mb.started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (mb.live && mb.started && !mb.IsDestroyed) Call(mb, "Update");
			foreach (Invocation inv in invokes.Where(i => i.at <= now).OrderBy(i => i.at).ToArray())
			{
				if (!invokes.Contains(inv)) continue;
				if (inv.repeat > 0f) inv.at += Math.Max(inv.repeat, FrameTime); else invokes.Remove(inv);
				if (inv.target == null) { invokes.Remove(inv); continue; }
				Call(inv.target, inv.method);
			}
			foreach (Coroutine c in coroutines.Where(c => c.resumeAt <= (c.routine.Current is WaitForSecondsRealtime ? real : now)).ToArray())
				if (coroutines.Contains(c)) Step(c);
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (NavMeshAgent agent in go.components.OfType<NavMeshAgent>())
						if (agent.enabled) agent.Move(Time.deltaTime);
			foreach (var d in pendingDestroys.Where(d => d.at <= now).ToArray())
			{
				pendingDestroys.Remove(d);
				DestroyNow(d.obj);
			}
			keys.Clear();
			if (pendingScene != null) LoadScene(pendingScene);
		}

		/// <summary>Runs frames for the given seconds of real time.</summary>
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--) Frame();
		}

		static MonoBehaviour[] LiveBehaviours() =>
			objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(mb => mb.live).ToArray();

		internal static void Register(GameObject go) => objects.Add(go);

		internal static IEnumerable<GameObject> Subtree(GameObject go) =>
			new[] { go }.Concat(go.transform.children.ToArray().SelectMany(t => Subtree(t.gameObject)));

		internal static void ActivationChanged(GameObject go)
		{
			if (loading) return;
			foreach (GameObject g in Subtree(go))
			{
				if (go.activeInHierarchy && g.activeInHierarchy) WakeAll(g);
				else if (!go.activeInHierarchy) SleepAll(g);
			}
		}

		static void WakeAll(GameObject go)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
				if (go.activeInHierarchy) Wake(mb);
		}

		static void SleepAll(GameObject go)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) Sleep(mb);
			coroutines.RemoveAll(c => c.owner.gameObject == go);
		}

		/// <summary>Awake once, then OnEnable while the behaviour is enabled.</summary>
		internal static void Wake(MonoBehaviour mb)
		{
			if (mb.IsDestroyed) return;
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && !mb.live && mb.gameObject.activeInHierarchy) { mb.live = true; Call(mb, "OnEnable"); }
		}

		internal static void Sleep(MonoBehaviour mb)
		{
			if (!mb.live) return;
			mb.live = false;
			Call(mb, "OnDisable");
		}

		internal static void DestroyLater(Object obj, float t) => pendingDestroys.Add((obj, now + t));

		internal static void DestroyNow(Object obj)
		{
			// Nothing is called on the way out. Unity sends OnDisable and OnDestroy to a destroyed
			// behaviour, but this stub only flags the object and unlinks it.
			GameObject root = obj as GameObject;
			if (root == null) { obj.destroyed = true; (obj as Component)?.gameObject.components.Remove(obj as Component); return; }
			root.transform.parent?.children.Remove(root.transform);
			foreach (GameObject go in Subtree(root).ToArray())
			{
				go.destroyed = true;
				objects.Remove(go);
				invokes.RemoveAll(i => i.target.gameObject == go);
				coroutines.RemoveAll(c => c.owner.gameObject == go);
			}
		}

		internal static void Schedule(MonoBehaviour target, string method, float time, float repeat) =>
			invokes.Add(new Invocation { target = target, method = method, at = now + time, repeat = repeat });

		/// <summary>Resumes a coroutine up to its next yield.</summary>
		internal static void Step(Coroutine c)
		{
			coroutines.Remove(c);
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.Log("Exception: " + e); return; }
			if (!more) return;
			// A yielded Coroutine, a null or any other value resumes on the next frame. Unity
			// would instead wait for a yielded Coroutine to finish.
			c.resumeAt = c.routine.Current is WaitForSeconds w ? now + w.seconds
				: c.routine.Current is WaitForSecondsRealtime r ? real + r.seconds : now + 1e-9;
			coroutines.Add(c);
		}

		/// <summary>Calls a callback or an invoked method by name, as Unity does; a thrown exception is logged.</summary>
		static void Call(MonoBehaviour mb, string name)
		{
			Type type = mb.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[(type, name)] = m;
			}
			if (m == null) return;
			try
			{
				object result = m.Invoke(mb, null);
				// Any of these methods that returns an IEnumerator is started as a coroutine,
				// including Awake and OnEnable, which Unity does not run as coroutines.
				if (result is IEnumerator routine) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.Log("Exception in " + type.Name + "." + name + ": " + e.InnerException); }
		}
	}
}
