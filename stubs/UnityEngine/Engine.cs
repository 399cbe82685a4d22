// Stand-in for the Unity engine: the frame loop, messages and coroutines, level loading, resources,
// time, input and logging. Engine is the host's side: the start and the tests step frames, set the
// input and register levels and resources through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int prefabDepth, frame;
		internal static double time;
		internal static string pendingLevel;
		static int loading;
		static float fixedTime;

		public static void RegisterLevel(string name, Action build) { levels[name] = build; }
		public static void RegisterResource(string path, Object prefab) { resources[path] = prefab; }
		public static void SetMouseButton(int button, bool down) { Input.held[button] = down; }
		public static void SetAnyKey(bool down) { Input.key = down; }

		// Objects made here stay out of the scene and get no messages until instantiated.
		public static GameObject Prefab(Func<GameObject> build)
		{
			prefabDepth++;
			try { return build(); } finally { prefabDepth--; }
		}

		// Builds objects as a level holds them: Awake runs once all are made and their fields set.
		public static void Build(Action build)
		{
			loading++;
			try { build(); } finally { loading--; }
			foreach (var go in objects.Where(o => o.transform.parent is null).ToList()) Awaken(go);
		}

		public static void Step(float deltaTime = 0.02f)
		{
			frame++;
			time += deltaTime;
			Time.deltaTime = deltaTime;
			Input.NextFrame();
			var behaviours = Behaviours();
			foreach (var b in behaviours.Where(b => Live(b) && !b.started))
			{
				b.started = true;
				if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
			}
			for (fixedTime += deltaTime; fixedTime >= Time.fixedDeltaTime * 0.999f; fixedTime -= Time.fixedDeltaTime)
				foreach (var b in Behaviours().Where(b => Live(b) && b.started)) Call(b, "FixedUpdate");
			foreach (var b in behaviours.Where(b => Live(b) && b.started)) Call(b, "Update");
			foreach (var b in Behaviours())
				foreach (var co in b.routines.ToList())
					if (b.routines.Contains(co) && frame >= co.readyFrame && time >= co.readyTime - 1e-6) Advance(b, co);
			foreach (var b in behaviours.Where(b => Live(b) && b.started)) Call(b, "LateUpdate");
			if (pendingLevel != null) LoadLevel();
		}

		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (var end = time + seconds - 1e-6; time < end;) Step(deltaTime);
		}

		// Destroys every object and forgets levels, resources, time and input.
		public static void Reset()
		{
			foreach (var go in objects.Where(o => o.transform.parent is null).ToList()) Object.Destroy(go);
			objects.Clear();
			kept.Clear();
			resources.Clear();
			levels.Clear();
			Physics2D.ignored.Clear();
			frame = 0;
			time = fixedTime = 0;
			Time.deltaTime = 0;
			pendingLevel = null;
			Application.loadedLevelName = string.Empty;
			Array.Clear(Input.held);
			Array.Clear(Input.was);
			Array.Clear(Input.up);
			Input.key = false;
		}

		static void LoadLevel()
		{
			var name = pendingLevel;
			pendingLevel = null;
			foreach (var go in objects.Where(o => o.transform.parent is null && !kept.Contains(o)).ToList()) Object.Destroy(go);
			Application.loadedLevelName = name;
			if (levels.TryGetValue(name, out var build)) Build(build);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.awakened && b.enabled && b.gameObject.activeInHierarchy; }

		// Awake for components that are active in the scene for the first time.
		internal static void Awaken(GameObject go)
		{
			if (!go.inScene || loading > 0 || !go.activeInHierarchy) return;
			foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => !b.awakened).ToList())
			{
				b.awakened = true;
				Call(b, "Awake");
			}
			foreach (var child in go.transform.children.ToList()) Awaken(child.gameObject);
		}

		internal static void Advance(MonoBehaviour owner, Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); more = false; }
			if (!more) { owner.routines.Remove(co); return; }
			co.readyFrame = frame + 1;
			co.readyTime = co.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
		}

		// Finds a message by name on the class or its bases, private methods included, as the engine does.
		internal static object Call(MonoBehaviour target, string name, params object[] args)
		{
			var key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out var method))
			{
				for (var type = key.Item1; method == null && type != typeof(MonoBehaviour); type = type.BaseType)
					method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				methods[key] = method;
			}
			if (method == null) return null;
			try { return method.Invoke(target, method.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time { get { return (float)Engine.time; } }
	}

	public static class Input
	{
		internal static readonly bool[] held = new bool[3], was = new bool[3], up = new bool[3];
		internal static bool key;

		public static bool anyKey { get { return key || held.Any(b => b); } }
		public static bool GetMouseButton(int button) { return held[button]; }
		// True for the one frame after the button is released.
		public static bool GetMouseButtonUp(int button) { return up[button]; }

		internal static void NextFrame()
		{
			for (var i = 0; i < held.Length; i++) { up[i] = was[i] && !held[i]; was[i] = held[i]; }
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static string persistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "data");

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.resources.TryGetValue(path, out var found) ? found : null; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			var found = Load(path);
			if (found is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance)) return go.GetComponent(systemTypeInstance);
			return systemTypeInstance.IsInstanceOfType(found) ? found : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}
}
