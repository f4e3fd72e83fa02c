/*
 * On first entering a trigger tagged myWater, the object spawns a splash and loses most of its
 * speed and spin, and every physics step after that pushes against its vertical velocity.
 */
using UnityEngine;

public class myBouyancy : MonoBehaviour {




	public bool splashFlag;
	public bool floatFlag;
	public Transform splash;


	// Use this for initialization
	void Start () {

		splashFlag = false;
		floatFlag = false;
	
	}


	void FixedUpdate () {

		if ( floatFlag )
			sink();

	}

	void OnTriggerEnter( Collider other ) {

		if ( other.tag == "myWater" && splashFlag == false) {
			waterHit();
			splashFlag = true;
		}

	}


	void waterHit() {

		Instantiate( splash, transform.position, Quaternion.identity);
		
		rigidbody.velocity = rigidbody.velocity/10;
		
		rigidbody.angularVelocity = rigidbody.angularVelocity/30;
		
		floatFlag = true;

	}

	void sink() {

		// The force is -vy*mass*8, so a mass of 2 falling at 3 gets 48 upward.
		rigidbody.AddForce(new Vector3(0, -rigidbody.velocity.y*gameObject.rigidbody.mass*8, 0));

	}
}
