/*
 * Splash scene: sizes the menu font from screen width and, outside the editor, initializes the SDK
 * with user consent off and age restriction on. After a 0.1 s wait it loads the main menu, while
 * OnGUI shows a centered loading box.
 */
using UnityEngine;
using System.Collections;

public class gameLoad : MonoBehaviour {
	public GUISkin menuSkin;
	
	public IEnumerator Start () {
		menuSkin.label.fontSize = Screen.width / 34;
		if (!Application.isEditor) {
			AppLovin.InitializeSdk ();
			AppLovin.SetHasUserConsent ("false");
			AppLovin.SetIsAgeRestrictedUser ("true");
		}
		yield return new WaitForSeconds (.1f);
		Application.LoadLevel ("mainMenu");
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
