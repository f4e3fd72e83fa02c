// Replacement for the community PlayerPrefsX script (written here from its callers): float arrays
// kept in PlayerPrefs as one string of invariant-culture numbers separated by ';'.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX {
	public static void SetFloatArray (string key, float[] floatArray) {
		PlayerPrefs.SetString (key, string.Join (";", floatArray.Select (f => f.ToString ("R", CultureInfo.InvariantCulture))));
	}

	/// <summary>defaultSize entries of defaultValue when the key was never saved.</summary>
	public static float[] GetFloatArray (string key, float defaultValue, int defaultSize) {
		string saved = PlayerPrefs.GetString (key, "");
		if (saved == "")
			return Enumerable.Repeat (defaultValue, defaultSize).ToArray ();
		return saved.Split (';').Select (s => float.Parse (s, CultureInfo.InvariantCulture)).ToArray ();
	}
}
