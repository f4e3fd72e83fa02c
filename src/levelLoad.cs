/*
 * Loading scene: sizes the font, waits 0.1 s, then loads the scene named in DATA.levelToLoad
 * behind a centered loading box.
 */
using UnityEngine;
using System.Collections;

public class levelLoad : MonoBehaviour {
	public GUISkin menuSkin;
	
	public IEnumerator Start () {
		menuSkin.label.fontSize = Screen.width / 34;
		// Restored before the wait, because WaitForSeconds counts scaled time and would never end
		// at a time scale of 0.
		Time.timeScale = 1;
		yield return new WaitForSeconds (.1f);
		Application.LoadLevel (DATA.levelToLoad);
	}
	public void OnGUI()
	{
		GUI.skin = menuSkin;
		GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height));
		GUILayout.FlexibleSpace ();
		GUILayout.BeginHorizontal ();
		GUILayout.FlexibleSpace ();
		GUILayout.Box ("LOADING...", GUILayout.Width (Screen.width / 3));
		GUILayout.FlexibleSpace ();
		GUILayout.EndHorizontal ();
		GUILayout.FlexibleSpace ();
		GUILayout.EndArea ();
	}
}
