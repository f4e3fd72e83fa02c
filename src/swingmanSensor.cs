using UnityEngine;

/// <summary>
/// Empty behaviour. It can still be attached and found as a component.
/// </summary>
public class swingmanSensor : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
