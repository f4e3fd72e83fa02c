// Stand-in for the Unity engine (not the engine itself): the player loop, the scenes and the
// host's calls. A host (the example, the tests) registers scenes and assets, runs frames, and
// clicks, slides, presses keys and reads the screen's listing between them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal class Invoke {
			internal MonoBehaviour owner;
			internal string method;
			internal float next, rate;
		}

		static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<Invoke> invokes = new List<Invoke> ();
		static string pendingLevel;
		static bool inFrame;
		static int frame, controls, click, slide;
		static float slideValue;
		internal static string key;

		/// <summary>Everything logged since the host last cleared it.</summary>
		public static List<string> log = new List<string> ();
		/// <summary>The last OnGUI pass, in drawing order; controls carry their number.</summary>
		public static List<string> screen = new List<string> ();
		public static bool quit;

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		/// <summary>Forgets every scene, object, asset and pending input, and starts the clock at 0.</summary>
		public static void Reset () {
			scenes.Clear ();
			objects.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			Resources.assets.Clear ();
			log.Clear ();
			screen.Clear ();
			pendingLevel = key = null;
			click = slide = frame = 0;
			quit = inFrame = false;
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
		}

		public static void AddScene (string name, Action build) {
			scenes [name] = build;
		}

		/// <summary>Registers an asset for Resources.Load; a GameObject becomes a prefab, out of the scene.</summary>
		public static void AddAsset (string path, Object asset) {
			Resources.assets [path] = asset;
			objects.Remove (asset as GameObject);
		}

		public static GameObject Find (string name) {
			return objects.FirstOrDefault (o => o.name == name);
		}

		/// <summary>Control number n returns true in the next frame's OnGUI pass.</summary>
		public static void Click (int n) {
			click = n;
		}

		/// <summary>Slider number n returns value in the next frame's OnGUI pass.</summary>
		public static void Slide (int n, float value) {
			slide = n;
			slideValue = value;
		}

		/// <summary>Holds "space", "escape" or "fire2" down for the next frame.</summary>
		public static void Press (string name) {
			key = name;
		}

		internal static void Load (string name) {
			if (!scenes.ContainsKey (name)) {
				Debug.LogError ("Scene '" + name + "' couldn't be loaded: it is not registered");
				return;
			}
			pendingLevel = name;
			if (!inFrame)
				LoadPending ();
		}

		static void LoadPending () {
			objects.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			Application.loadedLevelName = pendingLevel;
			pendingLevel = null;
			scenes [Application.loadedLevelName] ();
		}

		public static void Frames (int count) {
			for (int i = 0; i < count && !quit; i++)
				Frame ();
		}

		/// <summary>
		/// One frame of 1/60 s of scaled time: Awake, Start, FixedUpdate and the physics step,
		/// Update, coroutines, InvokeRepeating, LateUpdate, OnGUI; then this frame's input clears and
		/// a pending LoadLevel takes effect.
		/// </summary>
		public static void Frame () {
			inFrame = true;
			frame++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			foreach (GameObject o in objects.ToArray ())
				Awake (o);
			foreach (MonoBehaviour b in Behaviours (false)) {
				b.started = true;
				IEnumerator routine = Call (b, "Start") as IEnumerator;
				if (routine != null)
					b.StartCoroutine (routine);
			}
			if (Time.timeScale > 0) {
				Send ("FixedUpdate");
				foreach (GameObject o in objects.Where (o => o.activeSelf).ToArray ())
					foreach (Rigidbody body in o.components.OfType<Rigidbody> ())
						body.Step (Time.deltaTime);
				Resume (true);
			}
			Send ("Update");
			Resume (false);
			foreach (Invoke i in invokes.ToArray ())
				if (i.owner.gameObject.activeSelf && Time.time >= i.next) {
					i.next += i.rate;
					Call (i.owner, i.method);
				}
			Send ("LateUpdate");
			screen.Clear ();
			controls = 0;
			Send ("OnGUI");
			key = null;
			click = slide = 0;
			inFrame = false;
			if (pendingLevel != null)
				LoadPending ();
		}

		internal static void Awake (GameObject o) {
			if (o.activeSelf)
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToArray ())
					if (!b.awake) {
						b.awake = true;
						Call (b, "Awake");
					}
		}

		static List<MonoBehaviour> Behaviours (bool started) {
			return objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ())
				.Where (b => b.awake && b.started == started).ToList ();
		}

		static void Send (string message) {
			foreach (MonoBehaviour b in Behaviours (true))
				Call (b, message);
		}

		/// <summary>Calls a message by name, public or private; an exception is logged, as Unity does.</summary>
		internal static object Call (object target, string method, params object[] args) {
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			try {
				return m.Invoke (target, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
				return null;
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine) {
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (c);
			Step (c);
			return c;
		}

		static void Step (Coroutine c) {
			if (!c.routine.MoveNext ()) {
				coroutines.Remove (c);
				return;
			}
			c.frame = frame;
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.until = wait == null ? 0 : Time.time + wait.seconds;
		}

		/// <summary>Resumes the coroutines that wait for the fixed step, or the others whose time has come.</summary>
		static void Resume (bool fixedStep) {
			foreach (Coroutine c in coroutines.ToArray ())
				if (c.frame < frame && c.owner.gameObject.activeSelf && (c.routine.Current is WaitForFixedUpdate) == fixedStep && Time.time >= c.until)
					Step (c);
		}

		internal static bool Control (string text) {
			Draw ("[" + ++controls + "] " + text);
			return controls == click;
		}

		internal static float Slider (float value) {
			if (controls + 1 == slide)
				value = slideValue;
			Draw ("[" + ++controls + "] slider " + value);
			return value;
		}

		internal static void Draw (string line) {
			screen.Add (line);
		}

		internal static string Name (Object o) {
			return o ? o.name : "(none)";
		}
	}
}
