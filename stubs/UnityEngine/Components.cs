// Stand-in for the Unity engine (UnityEngine): renderer, material, rigidbody, colliders, light, audio,
// camera, textures and text assets. No rendering or sound: they only keep their values.
using System.Text;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Renderer : Component
	{
		internal Material mat;
		public bool enabled = true;

		// Each renderer has its own material instance.
		public Material material
		{
			get { if (mat == null) mat = new Material(); return mat; }
			set { mat = value; }
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool isKinematic;
		internal Vector3 force;

		public void AddForce(Vector3 f) { if (!isKinematic) force += f; }
	}

	// Plain box collider: an axis-aligned box of size (scaled by the transform) around position + center.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = Vector3.one;
		public Vector3 center = Vector3.zero;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; (object)t != null; t = t.parentT)
				{
					Rigidbody r = t.go.GetComponent<Rigidbody>();
					if ((object)r != null) return r;
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider { }

	// Kept values only; takes no part in contacts.
	public class WheelCollider : Collider
	{
		public float steerAngle;
		public float motorTorque;
		public float brakeTorque;
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public ContactPoint[] contacts { get; internal set; }
		public Vector3 relativeVelocity { get; internal set; }
	}

	public class Light : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool mute;
		public float minDistance = 1f;
		public float maxDistance = 500f;
		public AudioRolloffMode rolloffMode = AudioRolloffMode.Logarithmic;
		bool playing;

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		// First enabled camera tagged MainCamera on an active object of the scene.
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.objects.ToArray())
				{
					if (!g.InScene || !g.activeInHierarchy || g.tag != "MainCamera") continue;
					foreach (Component c in g.components)
					{
						Camera cam = c as Camera;
						if ((object)cam != null && cam.enabled) return cam;
					}
				}
				return null;
			}
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	// Blank texture: keeps its size; image data is accepted and dropped.
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		public bool LoadImage(byte[] data) { return data != null; }
	}

	public class TextAsset : Object
	{
		readonly string content;

		public TextAsset(string text) { content = text ?? ""; }

		public string text { get { return content; } }
		public byte[] bytes { get { return Encoding.UTF8.GetBytes(content); } }
		public override string ToString() { return content; }
	}
}
