/*
 * Space shows or hides the assigned object on each press, and Escape quits the application.
 */
using UnityEngine;

public class HideMenu : MonoBehaviour {
	
	public GameObject object_to_hide;
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Space)) {
			if( !object_to_hide.activeSelf)
				object_to_hide.SetActive(true);
			else
				object_to_hide.SetActive(false);
		}
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.Quit();
	}
}
