using UnityEngine;

public class Buoyancyshake : MonoBehaviour
{

	public float speedy = 1f;
	public float amounty = 1f;
	public float speedx = 1f;
	public float amountx = -2f;
	public float speedz = 1f;
	public float amountz = 2f;
	public float smooth = 0.5f;

	public virtual void Update ()
	{
		Quaternion vOutput;
		
		// The offset is added to the current height every frame, so the object moves up and down
		// around its start height. amounty is in hundredths; for example, 1 gives at most 0.01 per
		// frame.
		float vHeightOffset = transform.position.y + Mathf.Sin(Time.time * speedy)*amounty/100;
		transform.position = new Vector3(transform.position.x, vHeightOffset, transform.position.z);
			
		vOutput = transform.rotation * Quaternion.Euler ( Mathf.Sin(Time.time * speedx) * amountx,0, Mathf.Sin(Time.time * speedz) * amountz);
		// Slerp with deltaTime*smooth moves only part of the way toward the target tilt, which
		// smooths the rocking.
		transform.rotation = Quaternion.Slerp(transform.rotation, vOutput, Time.deltaTime * smooth);

	}
}
