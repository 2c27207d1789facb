// Stand-in for the Unity engine (UnityEngine): the player loop (EngineHost for the start program), lifecycle callbacks, coroutines, Time and Application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static Func<string, bool> LevelBuilder;
		public static bool QuitRequested;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> components = new List<Component>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<string> levelNames = new List<string>();
		static readonly Dictionary<(Type, string), MethodInfo> callbacks = new Dictionary<(Type, string), MethodInfo>();
		static readonly HashSet<MethodInfo> withArgument = new HashSet<MethodInfo>();
		internal static string pendingLevel;
		static int buildDepth;

		public static List<GameObject> Objects
		{
			get { return objects; }
		}

		public static void Reset(int seed)
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
				{
					c.destroyed = true;
				}
			}
			objects.Clear();
			components.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			Physics.Clear();
			levelNames.Clear();
			pendingLevel = null;
			buildDepth = 0;
			QuitRequested = false;
			Time.Reset();
			Input.Clear();
			Application.loadedLevelName = "";
			Random.Seed(seed);
		}

		public static GameObject NewPrefab(string name)
		{
			return new GameObject(name, true);
		}

		public static void BeginBuild()
		{
			buildDepth++;
		}

		public static void EndBuild()
		{
			if (buildDepth > 0)
			{
				buildDepth--;
			}
			if (buildDepth > 0)
			{
				return;
			}
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (!(b is null))
				{
					RefreshOne(b);
				}
			}
		}

		public static void LoadLevel(string name)
		{
			DestroyPending();
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parentT is null && !go.dontDestroyOnLoad)
				{
					DestroyNow(go);
				}
			}
			Compact();
			int index = levelNames.IndexOf(name);
			if (index < 0)
			{
				levelNames.Add(name);
				index = levelNames.Count - 1;
			}
			Application.loadedLevelName = name;
			Time.levelLoadTime = Time.time;
			pendingLevel = null;
			bool built = false;
			BeginBuild();
			try
			{
				built = LevelBuilder != null && LevelBuilder(name);
			}
			catch (Exception e)
			{
				LogException(e);
			}
			finally
			{
				EndBuild();
			}
			if (!built)
			{
				Debug.LogError("Level '" + name + "' could not be built");
			}
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (!(b is null) && Alive(b) && b.awoken)
				{
					// The index passed here is the order in which each level name was first loaded
					// since Reset, unlike Unity, which passes the level's build index.
					Call(b, "OnLevelWasLoaded", index);
				}
			}
		}

		public static void Frame()
		{
			Time.Advance();

			foreach (MonoBehaviour b in Behaviours())
			{
				if (Alive(b) && b.awoken && !b.started && b.enabledFlag)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			}
			// FixedUpdate runs exactly once per frame, with the same fixed 1/30 s step as Update,
			// unlike Unity, whose separate fixed timestep can run it zero or several times in one
			// frame.
			RunAll("FixedUpdate");
			Physics.Step(Time.deltaTime);
			RunAll("Update");
			ResumeCoroutines();
			RunAll("LateUpdate");

			DestroyPending();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
			Input.EndFrame();
		}

		static void RunAll(string callback)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started && b.enabledFlag && Alive(b))
				{
					Call(b, callback, null);
				}
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in components)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (!(b is null))
				{
					list.Add(b);
				}
			}
			return list;
		}

		internal static List<Component> SceneComponents()
		{
			return components;
		}

		internal static bool Alive(Component c)
		{
			return !c.destroyed && !c.owner.isPrefab && c.owner.activeInHierarchy;
		}

		// Registration and scene membership

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static void Register(Component c)
		{
			components.Add(c);
		}

		internal static void SetPrefab(GameObject root, bool prefab)
		{
			List<GameObject> tree = new List<GameObject>();
			Subtree(root.transform, tree);
			foreach (GameObject go in tree)
			{
				go.isPrefab = prefab;
			}
			if (prefab)
			{
				objects.RemoveAll(go => go.isPrefab);
				components.RemoveAll(c => c.owner.isPrefab);
				return;
			}
			foreach (GameObject go in tree)
			{
				objects.Add(go);
				components.AddRange(go.components);
			}
			objects.Sort((a, b) => a.id.CompareTo(b.id));
			components.Sort((a, b) => a.id.CompareTo(b.id));
		}

		static void Subtree(Transform t, List<GameObject> list)
		{
			list.Add(t.owner);
			foreach (Transform child in t.children)
			{
				Subtree(child, list);
			}
		}

		// Lifecycle: Awake and OnEnable when first active, OnEnable/OnDisable on every later change

		internal static void Refresh(GameObject root)
		{
			if (root.isPrefab || root.destroyed)
			{
				return;
			}
			List<GameObject> tree = new List<GameObject>();
			Subtree(root.transform, tree);
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in tree)
			{
				foreach (Component c in go.components)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (!(b is null))
					{
						list.Add(b);
					}
				}
			}
			foreach (MonoBehaviour b in list)
			{
				RefreshOne(b);
			}
		}

		internal static void RefreshOne(MonoBehaviour b)
		{
			if (b.destroyed || b.owner.isPrefab)
			{
				return;
			}
			if (!b.awoken)
			{
				if (buildDepth > 0 || !b.owner.activeInHierarchy)
				{
					return;
				}
				b.awoken = true;
				Call(b, "Awake", null);
			}
			bool on = !b.destroyed && b.enabledFlag && b.owner.activeInHierarchy;
			if (on && !b.isOn)
			{
				b.isOn = true;
				Call(b, "OnEnable", null);
			}
			else if (!on && b.isOn)
			{
				b.isOn = false;
				Call(b, "OnDisable", null);
			}
		}

		// Callbacks are found by name (any access, declared in the class or a base), as Unity does

		internal static void Call(MonoBehaviour b, string name, object arg)
		{
			MethodInfo method = Find(b.GetType(), name);
			if (method == null)
			{
				return;
			}
			object[] args = withArgument.Contains(method) ? new object[] { arg } : null;
			try
			{
				method.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException ?? e);
			}
		}

		static MethodInfo Find(Type type, string name)
		{
			MethodInfo found;
			if (callbacks.TryGetValue((type, name), out found))
			{
				return found;
			}
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethod)
					{
						continue;
					}
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 1 && (p[0].ParameterType == typeof(Collider) || p[0].ParameterType == typeof(int)))
					{
						found = m;
						withArgument.Add(m);
						break;
					}
					if (p.Length == 0 && found == null)
					{
						found = m;
					}
				}
			}
			callbacks[(type, name)] = found;
			return found;
		}

		internal static void LogException(Exception e)
		{
			Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// Destroy: carried out at the end of the frame

		internal static void QueueDestroy(Object obj)
		{
			if (obj is null || obj.destroyed || obj is Transform || destroyQueue.Contains(obj))
			{
				return;
			}
			destroyQueue.Add(obj);
		}

		static void DestroyPending()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] batch = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in batch)
				{
					DestroyNow(o);
				}
			}
			Compact();
		}

		static void Compact()
		{
			objects.RemoveAll(go => go.destroyed);
			components.RemoveAll(c => c.destroyed);
			coroutines.RemoveAll(co => co.done);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			List<GameObject> tree = new List<GameObject>();
			List<Component> doomed = new List<Component>();
			if (!(go is null))
			{
				Subtree(go.transform, tree);
				foreach (GameObject g in tree)
				{
					doomed.AddRange(g.components);
				}
			}
			else
			{
				doomed.Add((Component)obj);
			}
			foreach (Component c in doomed)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (!(b is null) && b.isOn && !b.destroyed)
				{
					b.isOn = false;
					Call(b, "OnDisable", null);
				}
			}
			foreach (Component c in doomed)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (!(b is null) && b.awoken && !b.destroyed)
				{
					b.awoken = false;
					Call(b, "OnDestroy", null);
				}
			}
			foreach (Component c in doomed)
			{
				c.destroyed = true;
			}
			if (go is null)
			{
				((Component)obj).owner.components.Remove((Component)obj);
				return;
			}
			foreach (GameObject g in tree)
			{
				g.destroyed = true;
			}
			Transform parent = go.transform.parentT;
			if (!(parent is null))
			{
				parent.children.Remove(go.transform);
			}
		}

		// Coroutines: resumed once a frame after Update

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!Alive(owner))
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(owner, routine);
			Step(co);
			if (!co.done)
			{
				coroutines.Add(co);
			}
			return co;
		}

		static void ResumeCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done)
				{
					continue;
				}
				if (!Alive(co.owner))
				{
					co.done = true;
					continue;
				}
				Step(co);
			}
			coroutines.RemoveAll(co => co.done);
		}

		// the game's coroutines yield only to wait one frame
		static void Step(Coroutine co)
		{
			try
			{
				// The yielded value is ignored, so WaitForSeconds or a nested coroutine still
				// resumes on the next frame, unlike Unity, which waits for it.
				co.done = !co.routine.MoveNext();
			}
			catch (Exception e)
			{
				LogException(e);
				co.done = true;
			}
		}
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}
	}

	// One frame is 1/30 s of game time; nothing follows the wall clock.
	public static class Time
	{
		const float Step = 1f / 30f;
		internal static float levelLoadTime;

		public static float time { get; private set; }
		public static int frameCount { get; private set; }

		public static float deltaTime
		{
			get { return Step; }
		}

		public static float realtimeSinceStartup
		{
			get { return time; }
		}

		public static float timeSinceLevelLoad
		{
			get { return time - levelLoadTime; }
		}

		internal static void Advance()
		{
			frameCount++;
			time = frameCount * Step;
		}

		internal static void Reset()
		{
			frameCount = 0;
			time = 0;
			levelLoadTime = 0;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>
		/// The value is only stored and frames stay at 1/30 s of game time, unlike Unity, where it
		/// sets the target frame rate.
		/// </summary>
		public static int targetFrameRate { get; set; } = -1;

		public static void LoadLevel(string name)
		{
			EngineHost.pendingLevel = name;
		}

		public static void Quit()
		{
			// This only sets a flag for the host to read, whereas Unity closes the player.
			EngineHost.QuitRequested = true;
		}

		public static void OpenURL(string url)
		{
			// The URL is only logged, while Unity opens it in the system browser.
			Debug.Log("OpenURL: " + url);
		}

		public static string persistentDataPath
		{
			get
			{
				// The folder comes from GAME_DATA_DIR or a save folder under the working directory
				// and is created if missing, while Unity returns a platform-specific folder.
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir))
				{
					dir = Path.Combine(Directory.GetCurrentDirectory(), "save");
				}
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
	}
}
