using UnityEngine;
using System.Collections;

/// <summary>
/// The truck's own state that the mission reads: where a reset puts it back, and whether a reset
/// is running.
/// </summary>
public class carScript : MonoBehaviour {
	public Transform lastResetPos;
	public bool noResetFlag;

	/// <summary>
	/// Stops the truck and puts it back at lastResetPos; the reset button stays hidden until the
	/// short wait is over.
	/// </summary>
	public IEnumerator resetCarSelf () {
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		transform.position = lastResetPos.position;
		transform.rotation = lastResetPos.rotation;
		yield return new WaitForSeconds (1);
		noResetFlag = false;
	}

	/// <summary>
	/// The finish line is a trigger tagged "finish"; the first contact ends the mission.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if (other.tag == "finish" && !gameplayControl.FINISH) {
			gameplayControl.FINISH = true;
			((gameplayControl)FindObjectOfType (typeof (gameplayControl))).finish ();
		}
	}
}
