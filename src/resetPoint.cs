using UnityEngine;

/// <summary>
/// num is set per instance in the inspector and read by other scripts.
/// </summary>
public class resetPoint : MonoBehaviour {
	public int num;

	
	// Update is called once per frame
	void Update () {
	
	}
}
