// Stand-in for the Unity player loop: the driver that the host calls to reset the engine, load scenes and step frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameStep = 1f / 60f;
		const double FixedStep = 0.02;

		static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		static readonly List<Coroutine> routines = new List<Coroutine> ();
		static readonly List<Animator> animators = new List<Animator> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static readonly Dictionary<Type, (int, Component)> found = new Dictionary<Type, (int, Component)> ();
		static int changes;
		static bool loading;
		static double fixedTime;
		internal static double time;
		internal static float deltaTime;
		internal static float timeScale = 1f;
		internal static int frameCount;
		internal static string pendingScene;

		/// <summary>Builds the named scene: what the scene file would hold.</summary>
		public static Action<string> SceneBuilder;
		public static bool QuitRequested { get; internal set; }
		public static readonly List<string> Errors = new List<string> ();

		public static IEnumerable<GameObject> Objects { get { return objects.Where (g => !g.destroyed); } }

		/// <summary>A fresh engine: every object not kept by DontDestroyOnLoad destroyed, time, input and settings reset, PlayerPrefs loaded from dataPath.</summary>
		public static void Reset (string dataPath, RuntimePlatform platform, int width, int height, bool offline, int seed)
		{
			foreach (GameObject g in objects.Where (g => g.transform.parent == null && !g.keep).ToList ()) {
				Destroy (g);
			}
			routines.Clear ();
			time = 0;
			fixedTime = 0;
			deltaTime = 0;
			timeScale = 1f;
			frameCount = 0;
			pendingScene = null;
			QuitRequested = false;
			Errors.Clear ();
			Input.Clear ();
			Application.persistentDataPathValue = dataPath;
			System.IO.Directory.CreateDirectory (dataPath);
			Application.platformValue = platform;
			Application.internetReachabilityValue = offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
			Screen.width = width;
			Screen.height = height;
			Random.generator = seed < 0 ? new System.Random () : new System.Random (seed);
			PlayerPrefs.Load ();
		}

		/// <summary>Carries out a scene load now: the old scene's objects destroyed, the new one built and woken.</summary>
		public static void LoadScene (string sceneName)
		{
			foreach (GameObject g in objects.Where (g => g.transform.parent == null && !g.keep).ToList ()) {
				Destroy (g);
			}
			loading = true;
			try {
				SceneBuilder (sceneName);
			} finally {
				loading = false;
			}
			foreach (GameObject g in objects.Where (g => g.transform.parent == null && !g.keep).ToList ()) {
				Wake (g);
			}
		}

		/// <summary>One frame of FrameStep seconds, then the scene load that it asked for.</summary>
		public static void Frame ()
		{
			frameCount++;
			// Each frame advances game time by exactly 1/60 second times timeScale, unlike Unity,
			// where deltaTime follows the measured frame time.
			deltaTime = FrameStep * timeScale;
			time += deltaTime;
			List<MonoBehaviour> live = Live ();
			foreach (MonoBehaviour b in live) {
				if (b.awoken && !b.started && Live (b)) {
					b.started = true;
					Call (b, "Start", null);
				}
			}
			while (fixedTime + FixedStep <= time + 1e-9) {
				fixedTime += FixedStep;
				Send (live, "FixedUpdate");
			}
			Send (live, "Update");
			RunRoutines (false);
			foreach (Animator a in animators.Where (a => !a.destroyed && a.gameObject.activeInHierarchy).ToList ()) {
				a.Tick ();
			}
			Send (live, "LateUpdate");
			RunRoutines (true);
			Input.Clear ();
			if (pendingScene != null) {
				string next = pendingScene;
				pendingScene = null;
				LoadScene (next);
			}
		}

		/// <summary>Frames for the given seconds of real time.</summary>
		public static void Wait (float seconds)
		{
			for (int i = (int)Math.Round (seconds / FrameStep); i > 0 && !QuitRequested; i--) {
				Frame ();
			}
		}

		public static void PressKey (KeyCode key)
		{
			Input.keys.Add (key);
		}

		public static void Click ()
		{
			Input.mouseDown = true;
			Input.mouseUp = true;
			Input.mousePositionValue = new Vector3 (Screen.width / 2f, Screen.height / 2f, 0f);
		}

		static List<MonoBehaviour> Live ()
		{
			return behaviours.Where (Live).ToList ();
		}

		static bool Live (MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Send (List<MonoBehaviour> live, string message)
		{
			foreach (MonoBehaviour b in live) {
				if (b.started && Method (b.GetType (), message) != null && Live (b)) {
					Call (b, message, null);
				}
			}
		}

		internal static void Register (GameObject g)
		{
			objects.Add (g);
			changes++;
		}

		// The scene's active component of a type, looked up again only after the scene has changed.
		internal static Component FindActive (Type type)
		{
			if (!found.TryGetValue (type, out (int version, Component component) hit) || hit.version != changes) {
				hit = (changes, objects.SelectMany (g => g.components)
					.FirstOrDefault (c => type.IsInstanceOfType (c) && !c.destroyed && !(c is Behaviour b && !b.enabled) && c.gameObject.activeInHierarchy));
				found [type] = hit;
			}
			return hit.component;
		}

		internal static void Added (Component c)
		{
			changes++;
			if (c is Animator a) {
				animators.Add (a);
			}
			if (c is MonoBehaviour b) {
				behaviours.Add (b);
				if (!loading && Live (b)) {
					Enable (b);
				}
			}
		}

		static void Enable (MonoBehaviour b)
		{
			if (!b.awoken) {
				b.awoken = true;
				Call (b, "Awake", null);
			}
			if (Live (b)) {
				Call (b, "OnEnable", null);
			}
		}

		static IEnumerable<GameObject> Tree (GameObject g)
		{
			yield return g;
			foreach (Transform t in g.transform.children.ToList ()) {
				foreach (GameObject c in Tree (t.gameObject)) {
					yield return c;
				}
			}
		}

		static void Wake (GameObject root)
		{
			foreach (GameObject g in Tree (root).ToList ()) {
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ()) {
					if (Live (b)) {
						Enable (b);
					}
				}
			}
		}

		internal static void ActiveChanged (GameObject g, bool was)
		{
			bool now = g.activeInHierarchy;
			changes++;
			if (loading || was == now) {
				return;
			}
			if (now) {
				Wake (g);
			} else {
				HashSet<GameObject> tree = new HashSet<GameObject> (Tree (g));
				foreach (Coroutine r in routines.Where (r => tree.Contains (r.owner.gameObject))) {
					r.done = true;
				}
			}
		}

		/// <summary>
		/// Objects are marked destroyed and removed at once, unlike Unity, where Object.Destroy
		/// takes effect after the current Update loop.
		/// </summary>
		internal static void Destroy (Object obj)
		{
			changes++;
			if (obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				behaviours.Remove (c as MonoBehaviour);
				return;
			}
			GameObject g = (GameObject)obj;
			foreach (GameObject d in Tree (g).ToList ()) {
				d.destroyed = true;
				foreach (Component k in d.components) {
					k.destroyed = true;
				}
			}
			objects.RemoveAll (d => d.destroyed);
			behaviours.RemoveAll (b => b.destroyed);
			animators.RemoveAll (a => a.destroyed);
			routines.RemoveAll (r => r.owner.destroyed);
			if (g.transform.parent != null) {
				g.transform.parent.children.Remove (g.transform);
			}
		}

		internal static Object Clone (Object original)
		{
			Component asComponent = original as Component;
			GameObject source = asComponent != null ? asComponent.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			bool was = loading;
			loading = true;
			GameObject copy;
			try {
				copy = CloneTree (source, null, map);
				copy.name = source.name + "(Clone)";
				foreach (Component k in map.Values.OfType<Component> ()) {
					for (Type t = k.GetType (); t != typeof(Component) && t != null; t = t.BaseType) {
						foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							if (f.GetValue (k) is Object r && map.TryGetValue (r, out Object mapped)) {
								f.SetValue (k, mapped);
							}
						}
					}
				}
			} finally {
				loading = was;
			}
			if (!loading && copy.activeInHierarchy) {
				Wake (copy);
			}
			return asComponent != null ? map [asComponent] : copy;
		}

		static GameObject CloneTree (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject (source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			copy.tag = source.tag;
			copy.active = source.active;
			copy.transform.SetParent (parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			map [source] = copy;
			map [source.transform] = copy.transform;
			foreach (Component k in source.components.Where (k => !(k is Transform))) {
				Component n = (Component)k.Copy ();
				n.gameObject = copy;
				if (n is MonoBehaviour b) {
					b.awoken = false;
					b.started = false;
				}
				copy.components.Add (n);
				Added (n);
				map [k] = n;
			}
			foreach (Transform child in source.transform.children.ToList ()) {
				CloneTree (child.gameObject, copy.transform, map);
			}
			return copy;
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine r = new Coroutine { owner = owner, routine = routine };
			if (!Live (owner)) {
				Log ("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				r.done = true;
				return r;
			}
			Step (r);
			if (!r.done) {
				routines.Add (r);
			}
			return r;
		}

		static void Step (Coroutine r)
		{
			r.steppedFrame = frameCount;
			try {
				if (!r.routine.MoveNext ()) {
					r.done = true;
					return;
				}
			} catch (Exception e) {
				r.done = true;
				Log (e);
				return;
			}
			r.waitFor = r.routine.Current;
			if (r.waitFor is WaitForSeconds w) {
				r.resumeTime = time + w.seconds;
			}
		}

		static void RunRoutines (bool endOfFrame)
		{
			foreach (Coroutine r in routines.ToList ()) {
				if (r.done || !Live (r.owner)) {
					r.done = true;
					continue;
				}
				bool ready;
				if (r.waitFor is WaitForEndOfFrame) {
					ready = endOfFrame;
				} else if (endOfFrame || r.steppedFrame == frameCount) {
					ready = false;
				} else if (r.waitFor is WaitForSeconds) {
					ready = time >= r.resumeTime - 1e-6;
				} else if (r.waitFor is Coroutine inner) {
					ready = inner.done;
				} else {
					ready = true;
				}
				if (ready) {
					Step (r);
				}
			}
			routines.RemoveAll (r => r.done);
		}

		// The named method, private too; an empty one counts as none, as calling it does nothing.
		static MethodInfo Method (Type type, string name)
		{
			if (!methods.TryGetValue ((type, name), out MethodInfo m)) {
				m = type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where (x => x.Name == name && x.GetParameters ().Length <= 1)
					.OrderByDescending (x => x.GetParameters ().Length).FirstOrDefault ();
				if (m != null && m.GetMethodBody ()?.GetILAsByteArray ().All (op => op == 0x00 || op == 0x2A) == true) {
					m = null;
				}
				methods [(type, name)] = m;
			}
			return m;
		}

		/// <summary>Calls the named method, private too, of a behaviour, with the value where it takes one; an exception is logged, as Unity does.</summary>
		public static void Call (MonoBehaviour b, string name, object value)
		{
			MethodInfo m = Method (b.GetType (), name);
			if (m == null) {
				return;
			}
			try {
				m.Invoke (b, m.GetParameters ().Length == 1 ? new[] { value } : null);
			} catch (TargetInvocationException e) {
				Log (e.InnerException);
			}
		}

		public static void Log (object message)
		{
			string text = message is Exception e ? e.GetType ().Name + ": " + e.Message + " " + e.StackTrace?.Split ('\n').FirstOrDefault ()?.Trim () : message.ToString ();
			Errors.Add (text);
			Console.Error.WriteLine (text);
		}
	}
}
