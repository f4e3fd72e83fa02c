using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game at "gameload" and plays the player: reads one command a line, runs it, then
/// prints what was logged and the screen's listing.
/// </summary>
public static class Program {
	public static void Main () {
		Scenes.Register ();
		Application.LoadLevel ("gameload");
		Engine.Frame ();
		Show ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words [0] == "quit")
				break;
			try {
				Run (words);
			} catch (Exception e) {
				Console.WriteLine ("? " + e.Message);
			}
			Show ();
		}
	}

	/// <summary>A click, slide or key acts in one frame; one more frame then draws the result.</summary>
	static void Run (string[] words) {
		switch (words [0]) {
		case "frames":
			Engine.Frames (int.Parse (words [1]));
			break;
		case "click":
			Engine.Click (int.Parse (words [1]));
			Engine.Frames (2);
			break;
		case "slide":
			Engine.Slide (int.Parse (words [1]), float.Parse (words [2], CultureInfo.InvariantCulture));
			Engine.Frames (2);
			break;
		case "key":
			Engine.Press (words [1]);
			Engine.Frames (2);
			break;
		case "mouse":
			Input.mousePosition = new Vector3 (float.Parse (words [1], CultureInfo.InvariantCulture), float.Parse (words [2], CultureInfo.InvariantCulture), 0);
			break;
		case "touch":
			Engine.Find (words [1]).SendMessage ("OnTriggerEnter", Engine.Find (words [2]).GetComponent<Collider> ());
			Engine.Frames (1);
			break;
		case "objects":
			foreach (GameObject o in Engine.Objects)
				Console.WriteLine (o.name + (o.activeSelf ? " active " : " inactive ") + o.transform.position);
			break;
		case "screen":
			break;
		default:
			Console.WriteLine ("? commands: frames N, click N, slide N V, key space|escape|fire2, mouse X Y, touch A B, objects, screen, quit");
			break;
		}
	}

	static void Show () {
		foreach (string entry in Engine.log)
			Console.WriteLine ("log: " + entry);
		Engine.log.Clear ();
		Console.WriteLine ("-- " + Application.loadedLevelName + ", " + Time.time.ToString ("0.00", CultureInfo.InvariantCulture) + " s --");
		foreach (string entry in Engine.screen)
			Console.WriteLine ("   " + entry);
	}
}
