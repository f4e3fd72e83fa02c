// Stand-in for the Unity engine (not the engine itself): its object model, GameObjects with their
// components, as plain classes that the game's scripts run on outside Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Only a null reference is false here. In Unity, a destroyed object also tests false.
		/// </summary>
		public static implicit operator bool (Object o) {
			return (object)o != null;
		}

		/// <summary>
		/// Clones a GameObject, or the GameObject of a component: each component is copied and bound
		/// to the clone, and the copies are awake at once. A component original returns its copy.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Component part = original as Component;
			GameObject source = part ? part.gameObject : (GameObject)original;
			GameObject clone = new GameObject (source.name + "(Clone)");
			clone.tag = source.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Object result = clone;
			foreach (Component c in source.components) {
				// The copy is shallow: a field that refers to another component or object of the
				// original still points at the original. Unity instead points references inside
				// the cloned object at the clone's own parts.
				Component copy = c is Transform ? clone.transform : (Component)c.MemberwiseClone ();
				copy.gameObject = clone;
				if (copy is MonoBehaviour)
					((MonoBehaviour)copy).awake = ((MonoBehaviour)copy).started = false;
				if (!(c is Transform))
					clone.components.Add (copy);
				if (c == part)
					result = copy;
			}
			Engine.Awake (clone);
			return result;
		}

		public static Object FindObjectOfType (Type type) {
			foreach (GameObject o in Engine.objects)
				if (o.activeSelf && o.GetComponent (type))
					return o.GetComponent (type);
			return null;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public Component GetComponent (Type type) {
			foreach (Component c in components)
				if (type.IsInstanceOfType (c))
					return c;
			return null;
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent (typeof (T));
		}

		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray ())
				Engine.Call (c, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public Component GetComponent (Type type) {
			return gameObject.GetComponent (type);
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
		internal bool awake, started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			return Engine.StartCoroutine (this, routine);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.invokes.Add (new Engine.Invoke { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	/// <summary>A transform without parents: local and world values are the same.</summary>
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint (Vector3 point) {
			return position + rotation * point;
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal float until;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class WaitForFixedUpdate {
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public class ExecuteInEditMode : Attribute {
	}
}
