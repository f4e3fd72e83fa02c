using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Drives the example's scenes through the engine stand-in's loop, as the example does.</summary>
static class Game {
	static FieldInfo[] fields = typeof (DATA).GetFields ();
	static object[] firstValues;

	/// <summary>A first start, with no saved preferences; the boot and the main menu have run.</summary>
	public static void Start () {
		PlayerPrefs.path = Path.GetTempFileName ();
		// DATA as it stood when first used with no preferences: each test starts from it.
		firstValues = firstValues ?? fields.Select (f => f.GetValue (null)).ToArray ();
		for (int i = 0; i < fields.Length; i++)
			fields [i].SetValue (null, firstValues [i] is Array ? ((Array)firstValues [i]).Clone () : firstValues [i]);
		Engine.Reset ();
		Scenes.Register ();
		Application.LoadLevel ("gameload");
		Engine.Frames (10);
	}

	/// <summary>Runs the example program itself with these commands, one a line, and returns what it printed.</summary>
	public static string Run (params string[] commands) {
		var start = new ProcessStartInfo ("dotnet", Path.Combine (AppContext.BaseDirectory, "Example.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		using (Process example = Process.Start (start)) {
			example.StandardInput.Write (string.Join ("\n", commands) + "\nquit\n");
			string output = example.StandardOutput.ReadToEnd ();
			example.WaitForExit ();
			return output;
		}
	}

	/// <summary>Clicks the control that shows text, or the one laid over it (the nth such line).</summary>
	public static void Click (string text, int nth = 0) {
		var lines = Engine.screen.ToList ();
		int at = lines.Select ((line, i) => line.EndsWith (" " + text) ? i : -1).Where (i => i >= 0).ElementAt (nth);
		string control = lines.Skip (at).First (line => line.StartsWith ("["));
		Engine.Click (int.Parse (control.Substring (1, control.IndexOf (']') - 1)));
		Engine.Frames (2);
	}

	public static void Press (string key) {
		Engine.Press (key);
		Engine.Frames (2);
	}

	/// <summary>Object b's collider reaches object a, as the example's touch command reports it.</summary>
	public static void Touch (string a, string b) {
		Engine.Find (a).SendMessage ("OnTriggerEnter", Engine.Find (b).GetComponent<Collider> ());
		Engine.Frame ();
	}

	public static bool Shows (string line) {
		return Engine.screen.Contains (line);
	}

	public static T Find<T> () where T : Component {
		return (T)UnityEngine.Object.FindObjectOfType (typeof (T));
	}

	/// <summary>Starts a level through "levelload", as Select and Next mission do.</summary>
	public static gameplayControl Mission (string level, bool go = true) {
		DATA.levelToLoad = level;
		Application.LoadLevel ("levelload");
		Engine.Frames (10);
		if (go)
			Click ("GO");
		return Find<gameplayControl> ();
	}
}
