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
	float startY;

	void Start ()
	{
		startY = transform.position.y;
	}

	public virtual void Update ()
	{
		Quaternion vOutput;
		
		// The offset is added to the start height, so the object moves up and down around it.
		// amounty is in hundredths; for example, 1 gives at most 0.01 either way.
		float vHeightOffset = startY + Mathf.Sin(Time.time * speedy)*amounty/100;
		transform.position = new Vector3(transform.position.x, vHeightOffset, transform.position.z);
			
		vOutput = transform.rotation * Quaternion.Euler ( Mathf.Sin(Time.time * speedx) * amountx,0, Mathf.Sin(Time.time * speedz) * amountz);
		// Slerp with deltaTime*smooth moves only part of the way toward the target tilt, which
		// smooths the rocking.
		transform.rotation = Quaternion.Slerp(transform.rotation, vOutput, Time.deltaTime * smooth);

	}
}
