// Stand-in for the Unity player's loop, Time and Application: it sends the scripts their messages
// frame by frame, loads scenes through a builder that the host registers, and keeps the clock.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		/// <summary>Real seconds in one frame.</summary>
		public const float step = 1f / 30f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static string[] sceneNames = new string[0];
		static Action<int> sceneBuilder;
		static bool building;
		internal static int? pendingLoad;
		internal static bool quitRequested;
		internal static int frameCount;

		/// <summary>Set once Application.Quit has sent OnApplicationQuit; the host stops then.</summary>
		public static bool quitting { get; private set; }

		/// <summary>Exceptions the scripts threw, printed as Unity's console would and kept for tests.</summary>
		public static readonly List<string> errors = new List<string>();

		public static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.destroyed).ToList(); } }

		public static void Reset()
		{
			objects.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			touching.Clear();
			errors.Clear();
			sceneNames = new string[0];
			sceneBuilder = null;
			pendingLoad = null;
			quitRequested = quitting = building = false;
			frameCount = 0;
			Time.Reset();
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			Input.Reset();
			PlayerPrefs.Reset();
		}

		public static void RegisterScenes(string[] names, Action<int> build)
		{
			sceneNames = names;
			sceneBuilder = build;
		}

		internal static int SceneIndex(string name)
		{
			return Array.IndexOf(sceneNames, name);
		}

		/// <summary>Replaces the scene at once: old objects go, the builder makes the new ones, then they wake.</summary>
		public static void LoadScene(int index)
		{
			foreach (GameObject g in objects.ToList()) Remove(g);
			objects.Clear();
			coroutines.Clear();
			touching.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = index >= 0 && index < sceneNames.Length ? sceneNames[index] : "" + index;
			Time.levelLoadTime = Time.time;
			Console.WriteLine("Loaded scene " + Application.loadedLevelName);
			building = true;
			try { sceneBuilder?.Invoke(index); }
			finally { building = false; }
			foreach (GameObject g in objects.ToList()) Sync(g);
		}

		public static void RunFrame()
		{
			frameCount++;
			Time.Advance(step);
			List<MonoBehaviour> scripts = Live();
			foreach (MonoBehaviour b in scripts.Where(k => !k.started))
			{
				if (!b.live) continue;
				b.started = true;
				Send(b, "Start");
			}
			Each("Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
				if (c.Ready && !Run(c.owner, "coroutine", () => c.Step())) coroutines.Remove(c);
			}
			Each("LateUpdate");
			Each("OnGUI");
			Collide();
			foreach (Object o in pendingDestroy.ToList()) Remove(o);
			pendingDestroy.Clear();
			if (quitRequested && !quitting)
			{
				SendMessageToAll("OnApplicationQuit");
				quitting = true;
			}
			Input.EndFrame();
			if (pendingLoad.HasValue)
			{
				int index = pendingLoad.Value;
				pendingLoad = null;
				LoadScene(index);
			}
		}

		/// <summary>Calls a message by name on every script of an active object, as the player does for
		/// OnApplicationPause and OnApplicationQuit.</summary>
		public static void SendMessageToAll(string method, params object[] args)
		{
			foreach (MonoBehaviour b in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
			{
				Send(b, method, args);
			}
		}

		static List<MonoBehaviour> Live()
		{
			return objects.ToList().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.live && !b.destroyed).ToList();
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Live())
			{
				if (b.started && b.live && !b.destroyed) Send(b, message);
			}
		}

		/// <summary>Brings a hierarchy's scripts in line with its active and enabled state: Awake the first
		/// time its object is active, then OnEnable or OnDisable when the script goes live or stops.</summary>
		internal static void Sync(GameObject root)
		{
			if (building || root.destroyed) return;
			foreach (Component c in root.components.ToList())
			{
				if (!(c is MonoBehaviour b) || b.destroyed) continue;
				bool active = root.activeInHierarchy;
				if (active && !b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
				bool live = active && b.enabled;
				if (live == b.live) continue;
				b.live = live;
				Send(b, live ? "OnEnable" : "OnDisable");
			}
			foreach (Transform child in root.transform.children.ToList()) Sync(child.gameObject);
		}

		static void Remove(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(k => k.live)) Send(b, "OnDisable");
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(k => k.awoken)) Send(b, "OnDestroy");
				foreach (Component c in g.components) c.destroyed = true;
				g.destroyed = true;
				g.transform.SetParent(null);
				objects.Remove(g);
			}
			else if (o is Component c && !(o is Transform))
			{
				if (c is MonoBehaviour b && b.live) Send(b, "OnDisable");
				if (c is MonoBehaviour m && m.awoken) Send(m, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		/// <summary>OnCollisionEnter to both sides when two live colliders start to overlap and one of them
		/// has a Rigidbody.</summary>
		static void Collide()
		{
			List<Collider> colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					SendToObject(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
					SendToObject(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static void SendToObject(GameObject g, string message, object argument)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(k => k.live).ToList()) Send(b, message, argument);
		}

		/// <summary>Finds a message by name, private ones too, and calls it with as many arguments as it takes.</summary>
		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= args.Length);
				}
				methods[(type, message)] = method;
			}
			if (method == null) return;
			object[] given = args.Take(method.GetParameters().Length).ToArray();
			Run(b, message, () => method.Invoke(b, given));
		}

		/// <summary>Runs script code; an exception is printed, as Unity's console shows it, and the frame goes on.</summary>
		static bool Run(MonoBehaviour b, string message, Func<object> call)
		{
			try
			{
				return !(call() is bool more) || more;
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				string line = inner.GetType().Name + " in " + b.GetType().Name + "." + message + ": " + inner.Message;
				errors.Add(line + Environment.NewLine + inner.StackTrace);
				Console.WriteLine(line);
				return false;
			}
		}
	}

	public static class Time
	{
		internal static float levelLoadTime;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float timeScale = 1f;
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }

		internal static void Advance(float realSeconds)
		{
			deltaTime = realSeconds * timeScale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			time = deltaTime = levelLoadTime = 0f;
			timeScale = 1f;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		public static string persistentDataPath = ".";

		/// <summary>The stand-in plays an Android player's part.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>Loads the scene at the end of this frame.</summary>
		public static void LoadLevel(int index)
		{
			PlayerLoop.pendingLoad = index;
		}

		public static void LoadLevel(string name)
		{
			int index = PlayerLoop.SceneIndex(name);
			if (index < 0) Debug.Log("Level '" + name + "' couldn't be loaded: it is not a registered scene");
			else LoadLevel(index);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}

		/// <summary>Ends the loop at the end of this frame, after OnApplicationQuit.</summary>
		public static void Quit()
		{
			PlayerLoop.quitRequested = true;
		}

		public static void CancelQuit() { }
	}
}
