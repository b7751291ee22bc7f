// Stand-in for the Unity host (not the engine): Engine is the host's part that runs frames
// (Awake/Start, fixed steps with physics, Update, coroutines, LateUpdate, destroys and scene
// loads); Time, Input, Application, Screen, SystemInfo, PlayerPrefs and Debug are plain
// versions of the UnityEngine statics the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Scene name -> builder, run by Application.LoadLevel after the old scene is gone.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool inFrame, quit;
		internal static string pendingLoad;
		static double fixedAccum;

		// One frame of 1/60 s unscaled time.
		public static void Frame()
		{
			inFrame = true;
			Time.BeginFrame(1f / 60f);
			StartPass();
			fixedAccum += Time.deltaTime;
			while (Time.timeScale > 0 && fixedAccum >= Time.fixedDeltaTime - 1e-6)
			{
				fixedAccum -= Time.fixedDeltaTime;
				Time.inFixed = true;
				Send("FixedUpdate");
				Physics2D.Step();
				Physics.Step();
				Time.inFixed = false;
			}
			StartPass();
			Send("Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				if (c.frame != Time.frameCount && Time.time >= c.waitUntil) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			DG.Tweening.DOTween.Update(Time.deltaTime);
			Send("LateUpdate");
			foreach (var d in destroys.ToArray())
				if (d.due <= Time.time + 1e-6) { destroys.Remove(d); DestroyNow(d.obj); }
			inFrame = false;
			if (pendingLoad != null) { string n = pendingLoad; pendingLoad = null; Application.Load(n); }
		}

		// Frames until that much unscaled time has passed, or until Application.Quit is called
		// (after a quit no frame runs until a scene is loaded).
		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds * 60); i < n && !quit; i++) Frame();
		}

		internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy);

		static IEnumerable<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		static void StartPass()
		{
			foreach (MonoBehaviour b in Behaviours()) if (!b.awoken && b.gameObject.activeInHierarchy) Awake(b);
			foreach (MonoBehaviour b in Behaviours())
				if (b.awoken && b.enabled && !b.started && !b.destroyed && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, message);
		}

		internal static void Awake(Component c)
		{
			c.Activated();
			if (c is MonoBehaviour b && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
		}

		internal static void ActiveChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (was == now) return;
			foreach (GameObject g in Tree(go))
			{
				if (!g.activeInHierarchy && !now) coroutines.ForEach(c => { if (c.owner.gameObject == g) c.done = true; });
				if (g.activeInHierarchy && now)
					foreach (Component c in g.components.ToArray())
						if (inFrame) Awake(c); else c.Activated();
			}
		}

		internal static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.children.ToArray())
				foreach (GameObject g in Tree(c.gameObject)) yield return g;
		}

		internal static MethodInfo Method(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
			for (Type k = t; k != null && m == null; k = k.BaseType)
				m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(t, name)] = m;
		}

		// Calls a message by reflection, private or public; an exception is logged, as Unity does.
		internal static void Call(MonoBehaviour b, string name, object arg = null)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = name };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.frame = Time.frameCount;
			try
			{
				if (!c.routine.MoveNext()) c.done = true;
				else c.waitUntil = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			}
			catch (Exception e) { c.done = true; Debug.LogException(e); }
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj is null) return;
			destroys.Add((obj, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (GameObject g in Tree(go).ToList())
				{
					g.destroyed = true;
					g.components.ForEach(c => c.destroyed = true);
					objects.Remove(g);
				}
				go.transform.parent?.children.Remove(go.transform);
				coroutines.ForEach(c => { if (c.owner.destroyed) c.done = true; });
			}
			else if (obj is Component c && !(c is Transform))
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				coroutines.ForEach(k => { if (k.owner == c) k.done = true; });
			}
			else obj.destroyed = true;
		}

		internal static void Clear()
		{
			foreach (GameObject g in objects) { g.destroyed = true; g.components.ForEach(c => c.destroyed = true); }
			objects.Clear();
			coroutines.Clear();
			destroys.Clear();
			fixedAccum = Time.fixedDeltaTime;	// a new scene's first frame runs a fixed step
			DG.Tweening.DOTween.KillAll();
			Physics2D.contacts.Clear();
			Physics.contacts.Clear();
		}

		// Clones the object tree with the components' fields; fields that point into the original
		// tree point into the clone.
		internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
		{
			GameObject root = original is Component oc ? oc.gameObject : (GameObject)(Object)original;
			var map = new Dictionary<Object, Object>();
			var pairs = new List<(Component from, Component to)>();
			GameObject copy = null;
			foreach (GameObject g in Tree(root).ToList())
			{
				GameObject n = new GameObject(g == root ? g.name + "(Clone)" : g.name) { tag = g.tag, layer = g.layer };
				// The root's clone is always active here, even from an inactive original, while
				// Unity's Instantiate keeps the original's active state.
				n.SetActive(g.activeSelf || g == root);
				copy ??= n;
				map[g] = n;
				Transform t = g.transform, nt = n.transform;
				map[t] = nt;
				if (g != root) nt.SetParentLocal((Transform)map[t.parent]);
				nt.localPosition = g == root ? t.position : t.localPosition;
				nt.localRotation = g == root ? t.rotation : t.localRotation;
				nt.localScale = g == root ? t.lossyScale : t.localScale;
				foreach (Component c in g.components.Skip(1))
				{
					Component k = (Component)Activator.CreateInstance(c.GetType());
					k.gameObject = n;
					n.components.Add(k);
					map[c] = k;
					pairs.Add((c, k));
				}
			}
			foreach (var (from, to) in pairs)
				for (Type k = from.GetType(); k != typeof(Component); k = k.BaseType)
					foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(from);
						if (k != typeof(MonoBehaviour) && !(v is IDictionary || v is Delegate)) f.SetValue(to, MapValue(v, map));
					}
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (inFrame) foreach (GameObject g in Tree(copy).Where(g => g.activeInHierarchy).ToList()) g.components.ForEach(Awake);
			return (T)map[original];
		}

		static object MapValue(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o && map.TryGetValue(o, out Object m)) return m;
			if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array r = (Array)a.Clone();
				for (int i = 0; i < r.Length; i++) r.SetValue(MapValue(r.GetValue(i), map), i);
				return r;
			}
			if (v is IList l)
			{
				IList r = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) r.Add(MapValue(e, map));
				return r;
			}
			return v;
		}
	}

	public static class Time
	{
		static double _time;
		static float _delta;
		internal static bool inFixed;
		public static float timeScale = 1;
		public static int frameCount { get; private set; }
		/// <summary>
		/// Fixed at 0.02 and read-only here, while Unity lets scripts set Time.fixedDeltaTime.
		/// </summary>
		public static float fixedDeltaTime => 0.02f;
		public static float deltaTime => inFixed ? fixedDeltaTime : _delta;
		public static float unscaledDeltaTime { get; private set; }
		public static float time => (float)_time;

		internal static void BeginFrame(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			_delta = dt * timeScale;
			_time += _delta;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		static readonly Dictionary<string, int> held = new Dictionary<string, int>();
		/// <summary>
		/// A settable field here, while Unity's Input.acceleration is read-only and comes from the
		/// device.
		/// </summary>
		public static Vector3 acceleration;

		// Host's part: presses (from the next frame on) or releases a key, by Unity's key name.
		public static void SetKey(string name, bool down)
		{
			if (!down) held.Remove(name);
			else if (!held.ContainsKey(name)) held[name] = Time.frameCount + 1;
		}
		public static bool GetKey(string name) => held.ContainsKey(name);
		public static bool GetKeyDown(string name) => held.TryGetValue(name, out int f) && f == Time.frameCount;
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());
	}

	public static class Application
	{
		static readonly List<string> levels = new List<string>();
		public static string loadedLevelName { get; private set; } = "";
		/// <summary>
		/// The index is the order in which names were first loaded, starting at 0, while Unity
		/// gives the build index from the build settings. LoadLevel(int) therefore reaches only
		/// names loaded before.
		/// </summary>
		public static int loadedLevel => levels.IndexOf(loadedLevelName);

		public static void LoadLevel(string name)
		{
			if (Engine.inFrame) Engine.pendingLoad = name;
			else Load(name);
		}
		public static void LoadLevel(int index) => LoadLevel(levels[index]);

		internal static void Load(string name)
		{
			Engine.Clear();
			Engine.quit = false;
			if (!levels.Contains(name)) levels.Add(name);
			loadedLevelName = name;
			if (Engine.scenes.TryGetValue(name, out Action build)) build();
		}

		public static void Quit() => Engine.quit = true;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, settable values here, while Unity reports the real screen size and does not let
		/// scripts set width and height.
		/// </summary>
		public static int width = 1920, height = 1080;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public static class SystemInfo
	{
		/// <summary>
		/// The machine name here, the same for every run on one computer, while Unity gives an
		/// identifier for the device.
		/// </summary>
		public static string deviceUniqueIdentifier => Environment.MachineName;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only and gone when the process ends, while Unity's PlayerPrefs are stored
		/// between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static void SetInt(string key, int value) => ints[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static void DeleteAll() => ints.Clear();
	}

	// Unity's log goes to the console; here to standard error, so a run's own output stays readable.
	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogException(Exception e) => Console.Error.WriteLine(e);
		/// <summary>
		/// Draws nothing here; in Unity it shows a line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
