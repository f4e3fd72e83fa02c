/*
 * Lets the player pick up a rigidbody under the mouse with the Fire2 button, float it toward a
 * point pointDistance in front of the main camera, and throw it along the camera's forward
 * direction on the next press.
 */
using UnityEngine;

public class GrabOjects : MonoBehaviour
{

	public float pointDistance = 3.0f;
	public float pullSpeed = 1.0f;
	public float throwForce = 10.0f;
	private bool mGrabbed = false;
	private Transform heldObject;

	// Update is called once per frame
	public virtual void Update ()
	{
		if(mGrabbed) {
			Vector3 heldPoint = Camera.main.transform.TransformPoint(Vector3.forward * pointDistance);
			// This closes a Time.deltaTime*pullSpeed share of the remaining gap each frame, so the
			// object eases in.
			heldObject.position = Vector3.Lerp(heldObject.position, heldPoint, Time.deltaTime * pullSpeed);
		}
		if(Input.GetButtonDown("Fire2")) {
			if(mGrabbed == false) {
				Ray theRay = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit = new RaycastHit();
				if(Physics.Raycast(theRay, out hit)) {
					print(hit.transform.name);
					if(hit.rigidbody) {
						heldObject = hit.transform;
						heldObject.rigidbody.useGravity = false;
						mGrabbed = true;
					}
				}
			}
			else {
				heldObject.rigidbody.velocity = Camera.main.transform.forward * throwForce;
				mGrabbed = false;
				heldObject.rigidbody.useGravity = true;
			}
		}
	}
}
