// Stand-in for the part of the Unity engine that runs a game: the frame loop, scene loading, time, input, screen,
// log, resources and device. Unity is not in the project and no registry serves it; the example drives this loop.
// Each frame: Start for every active behaviour not yet started (all of them before any Update), FixedUpdate,
// the physics step (each active rigidbody moves by its velocity; no solver), the physics messages queued for the
// frame, Update, due Invokes, coroutines, LateUpdate; a LoadLevel happens at the end of the frame that asks for it.
// An exception thrown by a script's callback is logged and kept in Engine.exceptions, and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public float due; }

		internal class Routine { public MonoBehaviour owner; public string name; public IEnumerator body; public object wait; public float until; public int frame; public bool done; }

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Action> physics = new List<Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int frameCount;
		static string pendingLevel;

		public static readonly List<Exception> exceptions = new List<Exception>();
		public static TextWriter output = Console.Out;
		public static Action<string> sceneBuilder;
		public static Action<string, GameObject> prefabBuilder;
		public static bool quit;

		public static void Log(string line) { output.WriteLine(line); }

		// Clears the scene, the loop and the device state, for a new start in the same process.
		public static void Reset()
		{
			roots.Clear(); behaviours.Clear(); invokes.Clear(); routines.Clear(); physics.Clear(); exceptions.Clear();
			pendingLevel = null;
			quit = false;
			Time.time = 0;
			Input.Clear();
			Input.acceleration = Vector3.zero;
			AndroidJavaObject.signedIn = false;
			ScoreServer.records.Clear();
		}

		public static IEnumerable<GameObject> Objects()
		{
			foreach (GameObject root in roots.ToArray())
				foreach (GameObject go in Tree(root)) yield return go;
		}

		internal static IEnumerable<GameObject> Tree(GameObject top)
		{
			yield return top;
			foreach (Transform child in top.transform.children.ToArray())
				foreach (GameObject go in Tree(child.gameObject)) yield return go;
		}

		// The script method of that name, whatever its access; null for none or for the stand-ins' own methods.
		public static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t.Assembly != typeof(Engine).Assembly && (object)found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
			methods[key] = found;
			return found;
		}

		internal static void Call(object target, MethodInfo m, object[] args)
		{
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { Fault(e.InnerException); }
		}

		static void Fault(Exception e)
		{
			exceptions.Add(e);
			Log("exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace.Split('\n')[0].Trim());
		}

		static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m != null) Call(mb, m, null);
		}

		static bool Running(MonoBehaviour mb)
		{
			return !mb.gameObject.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		// Awake on the first activation, OnEnable on each activation and OnDisable on each deactivation.
		internal static void Wake(MonoBehaviour mb)
		{
			if (Running(mb))
			{
				if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
				if (!mb.live && Running(mb)) { mb.live = true; Call(mb, "OnEnable"); }
			}
			else if (mb.live && !mb.gameObject.activeInHierarchy) { mb.live = false; Call(mb, "OnDisable"); }
		}

		internal static void Refresh(GameObject top)
		{
			foreach (GameObject go in Tree(top))
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && c.GetType().Assembly != typeof(Engine).Assembly) Wake((MonoBehaviour)c);
		}

		public static void AtPhysics(Action message) { physics.Add(message); }

		static void Each(string name)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && Running(mb)) Call(mb, name);
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			frameCount++;
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.started && Running(mb)) { mb.started = true; Call(mb, "Start"); }
			Each("FixedUpdate");
			foreach (GameObject go in Objects())
				foreach (Component c in go.components)
					if (c is Rigidbody && go.activeInHierarchy) go.transform.position = go.transform.position + ((Rigidbody)c).velocity * deltaTime;
			Action[] messages = physics.ToArray();
			physics.Clear();
			foreach (Action message in messages)
			{
				try { message(); }
				catch (Exception e) { Fault(e); }
			}
			Each("Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.due > Time.time) continue;
				invokes.Remove(i);
				if (!i.owner.gameObject.destroyed) Call(i.owner, i.method);
			}
			foreach (Routine r in routines.ToArray())
			{
				if (r.done || r.owner.gameObject.destroyed) { routines.Remove(r); continue; }
				if (r.frame == frameCount) continue;
				if (r.wait is WaitForSeconds && Time.time < r.until) continue;
				if (r.wait is WWW && !((WWW)r.wait).isDone) continue;
				routines.Remove(r);
				Step(r);
			}
			Each("LateUpdate");
			Input.Clear();
			if (pendingLevel != null) Load(pendingLevel);
		}

		internal static void Step(Routine r)
		{
			r.frame = frameCount;
			try
			{
				if (!r.body.MoveNext()) return;
			}
			catch (Exception e) { Fault(e); return; }
			r.wait = r.body.Current;
			if (r.wait is WaitForSeconds) r.until = Time.time + ((WaitForSeconds)r.wait).seconds;
			if (!r.done) routines.Add(r);
		}

		internal static void Request(string level) { pendingLevel = level; }

		// Every object not kept by DontDestroyOnLoad goes, and the scene builder builds the new scene.
		public static void Load(string level)
		{
			pendingLevel = null;
			foreach (GameObject root in roots.ToArray())
			{
				if (root.kept) continue;
				roots.Remove(root);
				foreach (GameObject go in Tree(root))
				{
					go.destroyed = true;
					foreach (Component c in go.components) behaviours.Remove(c as MonoBehaviour);
				}
			}
			Application.loadedLevelName = level;
			Log("scene: " + level);
			if (sceneBuilder != null) sceneBuilder(level);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) { Engine.Request(name); }

		// Logs "quit"; the example ends its run after the command that called it.
		public static void Quit()
		{
			Engine.Log("quit");
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// Input for one frame, set by whoever plays the device's part and cleared at the end of each frame.
	public static class Input
	{
		static readonly List<KeyCode> keys = new List<KeyCode>();
		static readonly List<Touch> touches = new List<Touch>();
		static bool mouseDown, mouseUp;

		public static Vector3 mousePosition { get; private set; }

		// The device's tilt, which stays as it was last set.
		public static Vector3 acceleration { get; set; }

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		public static bool GetMouseButtonDown(int button) { return mouseDown && button == 0; }

		public static bool GetMouseButtonUp(int button) { return mouseUp && button == 0; }

		public static void PressKey(KeyCode key) { keys.Add(key); }

		// A finger on the screen that is also the mouse's left button, as a device reports both.
		public static void Finger(TouchPhase phase, Vector2 position)
		{
			touches.Add(new Touch { phase = phase, position = position });
			mouseDown = phase == TouchPhase.Began;
			mouseUp = phase == TouchPhase.Ended;
			mousePosition = new Vector3(position.x, position.y, 0);
		}

		internal static void Clear()
		{
			keys.Clear();
			touches.Clear();
			mouseDown = mouseUp = false;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log("log: " + message); }
	}

	// The game's art and prefabs are not in the project: each load is a blank placeholder named after the path's last
	// part, a Texture for a Texture/ path, else a prefab that Engine.prefabBuilder, if set, dresses as the project's was.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (path.StartsWith("Texture/")) return new Texture { name = name };
			GameObject prefab = new GameObject(name, false);
			if (Engine.prefabBuilder != null) Engine.prefabBuilder(path, prefab);
			return prefab;
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
