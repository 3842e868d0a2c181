// Stand-in of the Unity engine: the frame loop, scenes, time, input, player prefs and the log. The
// host (the example, the tests) drives it through Engine: it registers the scene builders, presses
// keys and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Plugins")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Game.Tests")]

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour behaviour;
			public string method;
			public IEnumerator routine;
			public float due;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Pending> routines = new List<Pending>();
		static readonly Dictionary<Object, float> destroys = new Dictionary<Object, float>();
		static readonly Dictionary<GameObject, bool> visible = new Dictionary<GameObject, bool>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
		internal static int frame;
		internal static int pendingLevel = -1;
		static int loading;

		/// <summary>Every line logged, and the clips played, since the last Reset.</summary>
		public static readonly List<string> Log = new List<string>();
		public static readonly List<AudioClip> Played = new List<AudioClip>();
		/// <summary>Whether logged lines are also written to the console.</summary>
		public static bool Echo;

		/// <summary>Registers the code that composes scene number level, run by Application.LoadLevel.</summary>
		public static void RegisterScene(int level, Action build)
		{
			scenes[level] = build;
		}

		/// <summary>
		/// Runs compose as a scene load does: the behaviours it adds get Awake and OnEnable only once
		/// it has returned, with every field it set in place.
		/// </summary>
		public static void Build(Action compose)
		{
			loading++;
			try {
				compose();
			} finally {
				loading--;
			}
			Flush();
		}

		/// <summary>A prefab: an asset kept out of the scene, which gets no messages until instantiated.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.asset = true;
			return go;
		}

		/// <summary>The key counts as pressed down during the next frame.</summary>
		public static void Press(KeyCode key)
		{
			keysNext.Add(key);
		}

		/// <summary>Runs frames of 0.02 s each.</summary>
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) {
				Frame();
			}
		}

		/// <summary>Destroys everything and clears time, prefs, scenes and the log.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null) {
					DestroyNow(go);
				}
			}
			objects.Clear();
			behaviours.Clear();
			pending.Clear();
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			visible.Clear();
			scenes.Clear();
			keysDown.Clear();
			keysNext.Clear();
			frame = 0;
			pendingLevel = -1;
			Application.loadedLevel = -1;
			Application.isQuitting = false;
			PlayerPrefs.DeleteAll();
			Log.Clear();
			Played.Clear();
		}

		static void Frame()
		{
			frame++;
			keysDown = keysNext;
			keysNext = new HashSet<KeyCode>();
			Flush();
			foreach (MonoBehaviour mb in behaviours.ToArray()) {
				if (!mb.started && IsRunning(mb)) {
					mb.started = true;
					Call(mb, "Start");
				}
			}
			// Exactly one FixedUpdate pass runs per frame, before physics and Update, because both
			// steps are 0.02 s here. Unity may run none or several per frame.
			ForEachStarted("FixedUpdate");
			Physics2D.Step();
			ForEachStarted("Update");
			foreach (Pending p in invokes.ToArray()) {
				if (Time.time >= p.due - 1e-4f && frame > p.frame) {
					invokes.Remove(p);
					if (p.behaviour) {
						if (Find(p.behaviour.GetType(), p.method, false) == null) {
							Debug.LogError("Trying to Invoke method: " + p.behaviour.GetType().Name + "." + p.method + " couldn't be called.");
						} else {
							Call(p.behaviour, p.method);
						}
					}
				}
			}
			foreach (Pending p in routines.ToArray()) {
				if (Time.time >= p.due - 1e-4f && frame > p.frame) {
					routines.Remove(p);
					Resume(p);
				}
			}
			CheckVisibility();
			foreach (KeyValuePair<Object, float> d in new List<KeyValuePair<Object, float>>(destroys)) {
				if (Time.time >= d.Value - 1e-4f) {
					destroys.Remove(d.Key);
					if (d.Key is GameObject go) {
						DestroyNow(go);
					} else {
						DestroyNow((Component)d.Key);
					}
				}
			}
			if (pendingLevel >= 0) {
				LoadNow(pendingLevel);
			}
		}

		static void ForEachStarted(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray()) {
				if (mb.started && IsRunning(mb)) {
					Call(mb, message);
				}
			}
		}

		/// <summary>
		/// Here an object counts as visible when its position lies inside the main camera's
		/// orthographic rectangle, checked once per frame after Update. Unity raises these messages
		/// per Renderer, so an object without one never gets them there.
		/// </summary>
		static void CheckVisibility()
		{
			Camera cam = Camera.main;
			if (cam == null) {
				return;
			}
			Vector3 c = cam.transform.position;
			float halfHeight = cam.orthographicSize;
			float halfWidth = halfHeight * cam.aspect;
			foreach (GameObject go in objects.ToArray()) {
				if (!go.InScene || !go.activeInHierarchy) {
					continue;
				}
				Vector3 p = go.transform.position;
				bool inView = Math.Abs(p.x - c.x) <= halfWidth && Math.Abs(p.y - c.y) <= halfHeight;
				bool was;
				visible.TryGetValue(go, out was);
				if (inView != was) {
					visible[go] = inView;
					foreach (Component comp in go.components.ToArray()) {
						if (comp is MonoBehaviour mb && mb.awoken) {
							Call(mb, inView ? "OnBecameVisible" : "OnBecameInvisible");
						}
					}
				}
			}
		}

		internal static bool IsRunning(MonoBehaviour mb)
		{
			return mb.awoken && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy && mb.gameObject.InScene;
		}

		internal static List<MonoBehaviour> Running(GameObject root)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in root.components) {
				if (c is MonoBehaviour mb && IsRunning(mb)) {
					list.Add(mb);
				}
			}
			foreach (Transform child in root.transform.children) {
				list.AddRange(Running(child.gameObject));
			}
			return list;
		}

		/// <summary>Gives Awake, then OnEnable, to the behaviours of active scene objects that have not had it.</summary>
		internal static void Flush()
		{
			if (loading > 0) {
				return;
			}
			bool woke = true;
			while (woke) {
				woke = false;
				foreach (MonoBehaviour mb in pending.ToArray()) {
					if (mb.destroyed) {
						pending.Remove(mb);
					} else if (mb.gameObject.InScene && mb.gameObject.activeInHierarchy) {
						pending.Remove(mb);
						mb.awoken = true;
						woke = true;
						Call(mb, "Awake");
						if (IsRunning(mb)) {
							Call(mb, "OnEnable");
						}
					}
				}
			}
		}

		internal static MethodInfo Find(Type type, string name, bool withArgument)
		{
			MethodInfo found;
			if (!methods.TryGetValue((type, name, withArgument), out found)) {
				for (Type t = type; t != null && found == null; t = t.BaseType) {
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (m.Name == name && m.GetParameters().Length == (withArgument ? 1 : 0)) {
							found = m;
						}
					}
				}
				methods[(type, name, withArgument)] = found;
			}
			return found;
		}

		/// <summary>
		/// Calls a script's method by name, as the engine sends its messages; a method that returns
		/// IEnumerator is started as a coroutine. An exception is logged and the frame goes on.
		/// </summary>
		internal static void Call(MonoBehaviour mb, string name, object argument = null)
		{
			MethodInfo m = Find(mb.GetType(), name, argument != null);
			if (m == null) {
				return;
			}
			try {
				object result = m.Invoke(mb, argument != null ? new[] { argument } : null);
				if (result is IEnumerator routine) {
					mb.StartCoroutine(routine);
				}
			} catch (TargetInvocationException e) {
				Exception inner = e.InnerException;
				Debug.LogError(inner.GetType().Name + ": " + inner.Message + " in " + mb.GetType().Name + "." + name + "\n" + inner.StackTrace);
			}
		}

		internal static void Resume(Pending p)
		{
			if (!p.behaviour || !p.routine.MoveNext()) {
				return;
			}
			WaitForSeconds wait = p.routine.Current as WaitForSeconds;
			p.due = Time.time + (wait != null ? wait.seconds : 0f);
			p.frame = frame;
			routines.Add(p);
		}

		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component source && !(source is Transform)) {
					CopyFields(source, (Component)pair.Value, map);
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Flush();
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.layer = source.layer;
			go.activeSelfValue = source.activeSelfValue;
			go.transform.SetParent(parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components) {
				if (!(c is Transform)) {
					Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
					go.Attach(copy);
					map[c] = copy;
				}
			}
			foreach (Transform child in source.transform.children) {
				CloneTree(child.gameObject, go.transform, map);
			}
			return go;
		}

		/// <summary>Copies the serialized fields (public or [SerializeField]); references into the copied tree point at the copies.</summary>
		static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly) {
						object value = f.GetValue(source);
						Object mapped;
						if (value is Object o && map.TryGetValue(o, out mapped)) {
							value = mapped;
						}
						f.SetValue(copy, value);
					}
				}
			}
		}

		internal static void RequestDestroy(Object obj, float t)
		{
			if (!obj) {
				return;
			}
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			if (go.transform.root.gameObject.asset) {
				Debug.LogError("Destroying assets is not permitted to avoid data loss.");
				return;
			}
			float due = Time.time + t;
			float earlier;
			if (!destroys.TryGetValue(obj, out earlier) || due < earlier) {
				destroys[obj] = due;
			}
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) {
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				DestroyNow(child.gameObject);
			}
			foreach (Component c in go.components.ToArray()) {
				DestroyNow(c);
			}
			go.destroyed = true;
			go.transform.destroyed = true;
			go.transform.SetParent(null);
			objects.Remove(go);
			visible.Remove(go);
		}

		static void DestroyNow(Component c)
		{
			if (c.destroyed || c is Transform) {
				return;
			}
			if (c is MonoBehaviour mb && mb.awoken) {
				if (IsRunning(mb)) {
					Call(mb, "OnDisable");
				}
				Call(mb, "OnDestroy");
				behaviours.Remove(mb);
			}
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		static void LoadNow(int level)
		{
			pendingLevel = -1;
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null && !go.persistent && !go.asset) {
					DestroyNow(go);
				}
			}
			Action build;
			if (!scenes.TryGetValue(level, out build)) {
				Debug.LogError("Level " + level + " couldn't be loaded because it is not added to the build settings.");
				return;
			}
			Application.loadedLevel = level;
			Build(build);
		}

		internal static void Write(string line)
		{
			Log.Add(line);
			if (Echo) {
				Console.WriteLine(line);
			}
		}
	}

	/// <summary>
	/// Only the three keys the game reads exist here, whereas Unity's KeyCode has many more.
	/// </summary>
	public enum KeyCode
	{
		UpArrow,
		H,
		K,
	}

	public static class Time
	{
		/// <summary>
		/// Every frame here lasts exactly 0.02 s, and time counts frames since the last Reset
		/// (frame 50 gives 1.0 s). Unity measures real elapsed time, so its deltaTime varies.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float time { get { return (float)(Engine.frame * 0.02); } }
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	public static class Application
	{
		public static int loadedLevel = -1;
		public static bool isQuitting;

		/// <summary>Loads the scene at the end of the frame: all but DontDestroyOnLoad objects go, and its builder runs.</summary>
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }

		/// <summary>
		/// Only sets isQuitting and logs, and frames keep running if the host steps them. A Unity
		/// player closes instead.
		/// </summary>
		public static void Quit()
		{
			isQuitting = true;
			Debug.Log("Application.Quit");
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints, kept in memory and cleared by Reset. Unity's PlayerPrefs also stores floats
		/// and strings and saves them to disk.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Write(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Engine.Write("Error: " + message); }
		/// <summary>Draws nothing: there is no renderer.</summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
