/*
 * Builds the game's scenes and assets for the engine host. Register must run before any level is
 * loaded: it maps each scene name to a builder and stores the truck prefabs, water materials and
 * splash object as assets. MainMenu and Level then create the objects and wire their references to
 * one another. Inspect fills, by reflection, the texture, skin and style fields an inspector would
 * have set. Every level name shares the single Level builder, which finds its own level number
 * from the name of the scene being loaded.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// What Unity's scene files and asset folders would hold: every scene's objects with their
/// inspector values, the prefabs and materials in Resources, and blank placeholders for the art.
/// There is no ground: contacts are not computed, so the crate, which would rest on something,
/// has its gravity off until it is thrown.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Register stores each entry under "Materials Private/" plus the path, so
	/// "Mobile/SmartWaterPlaneMobile02" is loaded as "Materials
	/// Private/Mobile/SmartWaterPlaneMobile02". The material's own name is the path without that
	/// prefix.
	/// </summary>
	static string[] waterMaterials = {
		"Mobile/SmartWaterPlaneMobile01", "Mobile/SmartWaterPlaneMobile02", "Mobile/SmartWaterGL11-1Pass",
		"Mobile/SmartWaterPlaneMobile03", "Basic/SmartWaterPlaneBasic3g", "Basic/SmartWaterPlaneBasic4g",
		"Cartoon/SmartWaterCartoon1", "Pro/SmartWaterPlanePro1", "Pro/SmartWaterPlanePro2", "Pro/SmartWaterPlanePro3",
		"Pro/SmartWaterPlanePro4", "Pro/SmartWaterPlanePro5", "Pro/SmartWaterPlanePro6", "Pro/SmartWaterPlanePro7",
		"Under/SmartwaterUnderGL2" };
	/// <summary>
	/// Created once in Register and handed to the barrel of every level built afterwards. It is
	/// also stored as the "splash" asset.
	/// </summary>
	static Transform splash;

	public static void Register () {
		Engine.AddScene ("gameload", () => Inspect (new GameObject ("gameLoad").AddComponent<gameLoad> ()));
		Engine.AddScene ("mainMenu", MainMenu);
		Engine.AddScene ("levelload", () => Inspect (new GameObject ("levelLoad").AddComponent<levelLoad> ()));
		// The loop starts at 1, so entry 0 of DATA.levelNames gets no scene. Level looks its name
		// up again with Array.IndexOf, so a scene's number is its index in this array; for
		// example, "drl_3_2" gives 14.
		for (int i = 1; i < DATA.levelNames.Length; i++)
			Engine.AddScene (DATA.levelNames [i], Level);

		// Builds the four templates "truck1" to "truck4". They are stored as assets to be cloned;
		// a level's truck appears as, for example, "truck2(Clone)".
		for (int i = 1; i <= 4; i++) {
			GameObject truck = new GameObject ("truck" + i);
			truck.AddComponent<carScript> ();
			truck.AddComponent<SoundController> ();
			truck.AddComponent<Rigidbody> ();
			truck.AddComponent<SphereCollider> ().radius = 2;
			truck.AddComponent<AudioSource> ();
			Engine.AddAsset (truck.name, truck);
		}
		// Every material shares a fresh blank shader, so only its name tells the presets apart.
		foreach (string path in waterMaterials)
			Engine.AddAsset ("Materials Private/" + path, new Material (new Shader ()) { name = path });
		splash = new GameObject ("splash").transform;
		Engine.AddAsset ("splash", splash.gameObject);
	}

	static void MainMenu () {
		GameObject menu = new GameObject ("mainMenu");
		menu.AddComponent<AudioSource> ();
		mainMenu script = Inspect (menu.AddComponent<mainMenu> ());
		// Texture arrays are not touched by Inspect, which matches only single Texture or
		// Texture2D fields, so they are filled here by hand.
		script.missionImg = Blanks ("missionImg", 5);
		script.weatherIcons = Blanks ("weatherIcons", 4);
		script.truckIcons = Blanks ("truckIcons", 4);
		// The hider gets the whole menu object, so hiding it removes the menu's drawing and music
		// together.
		new GameObject ("hideMenu").AddComponent<HideMenu> ().object_to_hide = menu;
	}

	static void Level () {
		GameObject start = new GameObject ("resetPoint");
		// Number 1 marks the level's first reset point; the mission also gets this transform as
		// firstRP.
		start.AddComponent<resetPoint> ().num = 1;
		start.transform.position = new Vector3 (0, 1, 0);

		GameObject view = new GameObject ("Main Camera");
		// Uses Unity's tag for the main camera, so a lookup of the main camera by tag finds this
		// view.
		view.tag = "MainCamera";
		view.transform.position = new Vector3 (0, 3, -10);
		view.AddComponent<Camera> ();
		view.AddComponent<GrabOjects> ();

		GameObject control = new GameObject ("gameplayControl");
		control.AddComponent<AudioSource> ();
		gameplayControl mission = Inspect (control.AddComponent<gameplayControl> ());
		// The scene name is read while this builder runs, so the number matches the level being
		// loaded. A name missing from DATA.levelNames would give -1.
		mission.levelNum = Array.IndexOf (DATA.levelNames, Application.loadedLevelName);
		mission.firstRP = start.transform;
		// Added to the camera object itself, so whatever the switcher does to its transform turns
		// the view.
		mission.camSwitcherScript = view.AddComponent<camSwitcher> ();

		Light sun = new GameObject ("Sun").AddComponent<Light> ();
		sun.transform.position = new Vector3 (0, 100, 0);

		GameObject water = new GameObject ("water");
		// The renderer is added before the water script, so the script's renderer lookup finds it.
		water.AddComponent<Renderer> ();
		SmartWaterBrain brain = Inspect (water.AddComponent<SmartWaterBrain> ());
		brain.mycam = view.GetComponent<Camera> ();
		brain.mysun = sun;
		brain.caustics = Blanks ("caustics", 4);
		brain.mainwater = Blanks ("mainwater", 3);
		brain.movex = 5;
		brain.movey = 3;
		brain.fixedypos = true;

		// The water trigger sits at the origin. The finish trigger is 200 units ahead along z,
		// level with the reset point's height.
		Trigger ("myWater", new Vector3 (0, 0, 0));
		Trigger ("finish", new Vector3 (0, 1, 200));

		GameObject buoy = new GameObject ("buoy");
		buoy.transform.position = new Vector3 (-4, 0, 5);
		buoy.AddComponent<Buoyancyshake> ();

		GameObject crate = new GameObject ("crate");
		crate.transform.position = new Vector3 (0, 3, -5);
		crate.AddComponent<Rigidbody> ().useGravity = false;
		crate.AddComponent<SphereCollider> ();

		GameObject barrel = new GameObject ("barrel");
		barrel.transform.position = new Vector3 (4, 5, 5);
		barrel.AddComponent<Rigidbody> ();
		barrel.AddComponent<SphereCollider> ();
		// Every barrel shares the one splash template from Register.
		barrel.AddComponent<myBouyancy> ().splash = splash;

		new GameObject ("rng").AddComponent<rng> ();
		new GameObject ("swingmanSensor").AddComponent<swingmanSensor> ();
	}

	/// <summary>
	/// Gives the trigger a tag equal to its name, so contacts can be told apart by tag. It adds
	/// only a bare collider, which is marked as a trigger.
	/// </summary>
	static void Trigger (string name, Vector3 position) {
		GameObject trigger = new GameObject (name);
		trigger.tag = name;
		trigger.transform.position = position;
		trigger.AddComponent<Collider> ().isTrigger = true;
	}

	/// <summary>
	/// Fills what the inspector would: a blank placeholder, named after the field, in each texture
	/// field, and a skin or style in each one of those.
	/// </summary>
	static T Inspect<T> (T script) {
		// Reads the fields of the declared type T rather than the runtime type. GetFields with no
		// flags returns public instance and public static fields; SetValue on a static field
		// ignores the target. A field whose type is a subclass of Texture2D, or an array of
		// textures, is left alone.
		foreach (FieldInfo field in typeof (T).GetFields ()) {
			if (field.FieldType == typeof (Texture) || field.FieldType == typeof (Texture2D))
				field.SetValue (script, Blank (field.Name));
			// Uses the parameterless constructor, so a GUISkin arrives with its own fresh styles.
			// Any value the script set before is replaced.
			if (field.FieldType == typeof (GUISkin) || field.FieldType == typeof (GUIStyle))
				field.SetValue (script, Activator.CreateInstance (field.FieldType));
		}
		return script;
	}

	static Texture2D Blank (string name) {
		// Every placeholder is 4 by 4, whatever the field expects.
		return new Texture2D (4, 4) { name = name };
	}

	static Texture[] Blanks (string name, int count) {
		// Names are the base name plus the index, for example "caustics0" to "caustics3" for four.
		Texture[] blanks = new Texture[count];
		for (int i = 0; i < count; i++)
			blanks [i] = Blank (name + i);
		return blanks;
	}
}
