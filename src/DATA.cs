using UnityEngine;

/// <summary>
/// The game's static data: options, progress and records, read back from PlayerPrefs when first
/// used, and the chapters and levels. Level arrays are indexed by the global level number, 1 to 20;
/// entry 0 is unused. Chapters are numbered from 1 as well.
/// </summary>
public static class DATA {
	public static int optMusic = PlayerPrefs.GetInt ("optMusic", 1);
	public static int optSteerPos = PlayerPrefs.GetInt ("optSteerPos", 1);
	public static int optSteerMode = PlayerPrefs.GetInt ("optSteerMode", 1);
	public static int lastLevel = PlayerPrefs.GetInt ("lastLevel", 1);
	// A record of 0 means the level has no time yet.
	public static float[] levelRecord = PlayerPrefsX.GetFloatArray ("levelRecord", 0, 21);

	// Floats, so that adLC/menuLC gives the fraction of menu visits that showed an ad.
	public static float menuLC = 0;
	public static float adLC = 0;

	public static string levelToLoad;

	public static string[] chapterNames = { "", "Chapter 1", "Chapter 2", "Chapter 3", "Chapter 4" };
	public static int[] chapterLevels = { 0, 8, 4, 4, 4 };

	public static string[] levelNames = { "",
		"drl_1_1", "drl_1_2", "drl_1_3", "drl_1_4", "drl_1_5", "drl_1_6", "drl_1_7", "drl_1_8",
		"drl_2_1", "drl_2_2", "drl_2_3", "drl_2_4",
		"drl_3_1", "drl_3_2", "drl_3_3", "drl_3_4",
		"drl_4_1", "drl_4_2", "drl_4_3", "drl_4_4" };
	// Indices into the menu's four truck and four weather icons.
	public static int[] levelTruck = { 0, 0, 0, 1, 1, 0, 2, 1, 2, 1, 2, 3, 3, 2, 3, 0, 3, 3, 1, 2, 3 };
	public static int[] levelWeather = { 0, 0, 1, 0, 2, 1, 3, 2, 0, 1, 2, 3, 0, 2, 3, 1, 3, 0, 2, 3, 3 };
	// The truck prefab in Resources for each level, the one its truck icon shows.
	public static string[] levelCar = { "",
		"truck1", "truck1", "truck2", "truck2", "truck1", "truck3", "truck2", "truck3",
		"truck2", "truck3", "truck4", "truck4",
		"truck3", "truck4", "truck1", "truck4",
		"truck4", "truck2", "truck3", "truck4" };
}
