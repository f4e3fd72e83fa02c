// Stand-in for the Unity engine (not the engine itself): rigid bodies moved by gravity, forces
// and velocity, and rays against sphere colliders. Contacts are not computed: the host reports them.
namespace UnityEngine {
	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		public bool useGravity = true;
		Vector3 force;

		/// <summary>Acts in the next physics step.</summary>
		public void AddForce (Vector3 force) {
			this.force += force;
		}

		internal void Step (float deltaTime) {
			if (useGravity)
				velocity += Physics.gravity * deltaTime;
			velocity += force / mass * deltaTime;
			force = Vector3.zero;
			transform.position += velocity * deltaTime;
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform { get { return collider ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider ? collider.rigidbody : null; } }
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);

		/// <summary>The nearest sphere collider of an active object that the ray enters or starts in.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (GameObject o in Engine.objects)
				foreach (Component c in o.components) {
					SphereCollider sphere = c as SphereCollider;
					if (!o.activeSelf || !sphere)
						continue;
					Vector3 toCentre = sphere.transform.position - ray.origin;
					float along = Vector3.Dot (toCentre, ray.direction);
					float inside = sphere.radius * sphere.radius - (Vector3.Dot (toCentre, toCentre) - along * along);
					if (inside < 0)
						continue;
					float distance = along - Mathf.Sqrt (inside);
					if (distance < 0)
						distance = along + Mathf.Sqrt (inside);
					if (distance >= 0 && distance < hitInfo.distance)
						hitInfo = new RaycastHit { collider = sphere, point = ray.origin + ray.direction * distance, distance = distance };
				}
			return hitInfo.collider;
		}
	}
}
