// Stand-in for the Unity engine (not the engine itself): cameras, lights, renderers, materials as
// stores of their parameters, textures as stores of their pixels, and audio. Nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Camera : Component {
		public float fieldOfView = 60;

		/// <summary>The active camera whose object is tagged "MainCamera".</summary>
		public static Camera main {
			get { return Engine.objects.Where (o => o.activeSelf && o.tag == "MainCamera").Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c); }
		}

		/// <summary>A pinhole: the ray from the camera through a screen point, in pixels from the bottom left.</summary>
		public Ray ScreenPointToRay (Vector3 position) {
			float scale = Mathf.Tan (fieldOfView * Mathf.Deg2Rad / 2) / (Screen.height / 2f);
			Vector3 direction = new Vector3 ((position.x - Screen.width / 2f) * scale, (position.y - Screen.height / 2f) * scale, 1);
			return new Ray (transform.position, transform.rotation * direction);
		}
	}

	public class Light : Component {
		public Color color = Color.white;
		public float intensity = 1;
	}

	public class Renderer : Component {
		public Material sharedMaterial;

		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
	}

	public class Shader : Object {
	}

	public class Material : Object {
		public Shader shader;
		Dictionary<string, object> values = new Dictionary<string, object> ();

		public Material (Shader shader) {
			this.shader = shader;
		}

		T Get<T> (string name) {
			object value;
			return values.TryGetValue (name, out value) ? (T)value : default (T);
		}

		public void SetFloat (string name, float value) { values [name] = value; }
		public float GetFloat (string name) { return Get<float> (name); }
		public void SetTexture (string name, Texture value) { values [name] = value; }
		public Texture GetTexture (string name) { return Get<Texture> (name); }
		public void SetColor (string name, Color value) { values [name] = value; }
		public void SetVector (string name, Vector4 value) { values [name] = value; }
		public void SetTextureScale (string name, Vector2 value) { values [name + " scale"] = value; }
	}

	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture {
		Color[] pixels;

		public Texture2D (int width, int height) {
			Resize (width, height);
		}

		/// <summary>Row by row from the bottom left.</summary>
		public Color[] GetPixels () {
			return (Color[])pixels.Clone ();
		}

		public void SetPixels (Color[] colors) {
			colors.CopyTo (pixels, 0);
		}

		/// <summary>New size; the pixels are undefined until SetPixels.</summary>
		public bool Resize (int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
			return true;
		}

		/// <summary>Would upload the pixels to the graphics card; there is none.</summary>
		public void Apply () {
		}
	}

	public class RenderTexture : Texture {
	}

	public class AudioSource : Component {
		public float volume = 1;

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public static class AudioListener {
		public static bool pause;
	}
}
