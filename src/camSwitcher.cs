using UnityEngine;

/// <summary>
/// Turns the view around the truck; the mission's camera-angle window calls setAngle.
/// </summary>
public class camSwitcher : MonoBehaviour {
	/// <summary>
	/// Yaw in degrees: 0 looks forward, 180 back, negative angles to the left.
	/// </summary>
	public void setAngle (int angle) {
		transform.rotation = Quaternion.Euler (0, angle, 0);
	}
}
