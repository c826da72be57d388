// Stand-in for the Unity engine (UnityEngine): renderer, material, rigidbody, colliders, light, audio,
// camera, textures and text assets. No rendering or sound: they keep their values, and an audio source
// prints a line when it starts or stops.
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
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		internal Vector3 force;

		public void AddForce(Vector3 f) { if (!isKinematic) force += f; }
	}

	// Plain box collider: an axis-aligned box of size (scaled by the transform) around position + center.
	public class Collider : Component
	{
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
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
	}

	public class Light : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public float minDistance = 1f;
		public float maxDistance = 500f;
		public AudioRolloffMode rolloffMode = AudioRolloffMode.Logarithmic;
		bool playing;

		public bool isPlaying { get { return playing; } }

		// A source of the running scene says when it starts or stops: `sound NAME` / `sound NAME stop`.
		public void Play()
		{
			playing = true;
			if (gameObject.InScene) Engine.Print("sound " + Name);
		}

		public void Stop()
		{
			if (playing && gameObject.InScene) Engine.Print("sound " + Name + " stop");
			playing = false;
		}

		// A clone whose source plays enters the scene playing, as a source that plays on awake.
		internal void Entered()
		{
			if (playing) Engine.Print("sound " + Name);
		}

		string Name { get { return clip != null ? clip.name : gameObject.name; } }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		// First enabled camera tagged MainCamera on an object of the scene.
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.objects.ToArray())
				{
					if (!g.InScene || g.tag != "MainCamera") continue;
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

	public class Texture : Object { }

	// Blank texture: no size or image data is kept.
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }

		public bool LoadImage(byte[] data) { return data != null; }
	}

	public class TextAsset : Object
	{
		readonly string content;

		public TextAsset(string text) { content = text ?? ""; }

		public override string ToString() { return content; }
	}
}
