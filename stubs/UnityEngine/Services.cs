// Stand-in for the Unity engine (not the engine itself): time, screen, application, log, random
// numbers, input, saved preferences and the Resources registry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public enum RuntimePlatform {
		WindowsPlayer,
		LinuxPlayer,
		Android
	}

	public static class Application {
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string loadedLevelName { get; internal set; }

		/// <summary>Takes effect at the end of the frame; an unregistered name logs an error.</summary>
		public static void LoadLevel (string name) {
			Engine.Load (name);
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.log.Add (Convert.ToString (message, CultureInfo.InvariantCulture));
		}

		public static void LogError (object message) {
			Log ("Error: " + message);
		}
	}

	public static class Random {
		static int current;
		static System.Random generator = new System.Random ();

		public static int seed { get { return current; } set { current = value; generator = new System.Random (value); } }

		/// <summary>From min up to max, max excluded.</summary>
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}

	public enum KeyCode {
		None,
		Space,
		Escape
	}

	/// <summary>Keys and buttons are the ones the host pressed for this frame.</summary>
	public static class Input {
		public static Vector3 mousePosition { get; set; }

		public static bool GetKey (string name) {
			return name == Engine.key;
		}

		public static bool GetKeyDown (KeyCode key) {
			return key.ToString ().ToLowerInvariant () == Engine.key;
		}

		public static bool GetButtonDown (string buttonName) {
			return buttonName.ToLowerInvariant () == Engine.key;
		}
	}

	/// <summary>Kept as key=value lines in a text file, written on every change.</summary>
	public static class PlayerPrefs {
		static string file = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		/// <summary>The file; setting it reads the values from the new file when next asked.</summary>
		public static string path { get { return file; } set { file = value; values = null; } }

		static Dictionary<string, string> Values {
			get {
				if (values == null)
					values = File.Exists (file) ? File.ReadAllLines (file).Where (l => l.Contains ('='))
						.ToDictionary (l => l.Substring (0, l.IndexOf ('=')), l => l.Substring (l.IndexOf ('=') + 1)) : new Dictionary<string, string> ();
				return values;
			}
		}

		public static void SetString (string key, string value) {
			Values [key] = value;
			File.WriteAllLines (file, Values.Select (p => p.Key + "=" + p.Value));
		}

		public static string GetString (string key, string defaultValue = "") {
			string value;
			return Values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			SetString (key, value.ToString (CultureInfo.InvariantCulture));
		}

		public static int GetInt (string key, int defaultValue = 0) {
			int value;
			return int.TryParse (GetString (key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}
	}

	/// <summary>The assets the host registered with Engine.AddAsset, by path.</summary>
	public static class Resources {
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static Object Load (string path) {
			Object asset;
			assets.TryGetValue (path, out asset);
			return asset;
		}

		public static Object Load (string path, Type systemTypeInstance) {
			Object asset = Load (path);
			return systemTypeInstance.IsInstanceOfType (asset) ? asset : null;
		}
	}
}
