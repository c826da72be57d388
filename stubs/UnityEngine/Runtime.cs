// Stand-in for the Unity engine (UnityEngine): time, application, screen, input, device info, log,
// resources, ray casts, web requests (handed to the GameServer stand-in) and yield instructions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class Time
	{
		internal static double timeValue;
		internal static float deltaValue;
		internal static int frames;

		// Fixed step of 1/30 s, scaled by timeScale.
		public static float deltaTime { get { return deltaValue; } }
		public static float timeScale { get; set; } = 1f;
	}

	public sealed class Application
	{
		internal static readonly List<string> openedUrls = new List<string>();
		internal static int loadedIndex = -1;
		internal static string loadedName = "";

		// URLs passed to OpenURL, in order.
		public static List<string> OpenedUrls { get { return openedUrls; } }

		public static int loadedLevel { get { return loadedIndex; } }
		public static string loadedLevelName { get { return loadedName; } }

		public static void LoadLevel(int index) { Engine.RequestLoad(index, null, null); }
		public static void LoadLevel(string name) { Engine.RequestLoad(-1, name, null); }
		public static AsyncOperation LoadLevelAsync(int index)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.RequestLoad(index, null, op);
			return op;
		}
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.RequestLoad(-1, name, op);
			return op;
		}

		public static void OpenURL(string url)
		{
			openedUrls.Add(url);
			Engine.Print("open url " + url);
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
			Engine.Print("quit");
		}

		// Writes a blank file: under persistentDataPath when the name is relative.
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename);
			File.WriteAllBytes(path, new byte[0]);
		}

		public static string dataPath
		{
			get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
		}

		// GAME_SAVE_DIR when set, else <current dir>/save; created on use.
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Directory.GetCurrentDirectory(), "save");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		// Stand-in: settable, so a test can take the device offline.
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate { get; set; } = -1;
	}

	public sealed class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public sealed class SystemInfo
	{
		public static string deviceModel { get { return "Host " + Environment.MachineName; } }
		public static string graphicsDeviceName { get { return "Blank display of " + Environment.MachineName; } }
		public static string graphicsDeviceVendor { get { return "Blank vendor of " + Environment.MachineName; } }
	}

	// Keys are held down by the host or a test with SetKey, fingers with SetTouch. No tilt.
	public sealed class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		// The only key name the scripts use is "space".
		public static bool GetKey(string name)
		{
			if (name != "space") throw new ArgumentException("Input Key named: " + name + " is unknown");
			return held.Contains(KeyCode.Space);
		}
		public static bool GetMouseButton(int button) { return held.Contains(KeyCode.Mouse0 + button); }

		static readonly List<Touch> fingers = new List<Touch>();
		public static Touch[] touches { get { return fingers.ToArray(); } }
		public static Vector3 acceleration { get { return Vector3.zero; } }

		// Stand-in helper: press or release a key.
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed) held.Add(key);
			else held.Remove(key);
		}

		// Stand-in helper: a finger held on the screen at position (pixels, origin bottom left) until lifted.
		public static void SetTouch(int fingerId, Vector2 position, bool pressed)
		{
			fingers.RemoveAll(t => t.fingerId == fingerId);
			if (pressed) fingers.Add(new Touch { fingerId = fingerId, position = position });
		}

		internal static void Reset()
		{
			held.Clear(); fingers.Clear();
		}
	}

	public sealed class Debug
	{
		public static void Log(object message) { Engine.Print("[log] " + (message == null ? "Null" : message.ToString())); }
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
	}

	public sealed class Resources
	{
		// A TextAsset for a file Resources/<path>.*; a registered prefab; else a blank placeholder
		// (AudioClip for "snd/..." paths or when one is asked for, otherwise Texture2D).
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			GameObject prefab;
			if (systemTypeInstance.IsAssignableFrom(typeof(GameObject)) && Engine.prefabs.TryGetValue(path, out prefab))
				return prefab;
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
			{
				string file = FindFile(path);
				if (file != null)
				{
					TextAsset t = new TextAsset(File.ReadAllText(file, Encoding.UTF8));
					t.name = Path.GetFileName(path);
					return t;
				}
			}
			Object o = null;
			if (systemTypeInstance == typeof(AudioClip) || (path.StartsWith("snd/") && systemTypeInstance.IsAssignableFrom(typeof(AudioClip))))
				o = new AudioClip();
			else if (systemTypeInstance.IsAssignableFrom(typeof(Texture2D)))
				o = new Texture2D(1, 1);
			if (o != null) o.name = Path.GetFileName(path);
			return o;
		}

		static string FindFile(string path)
		{
			string full = Path.Combine(Engine.ResourcesDir, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string[] files = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
			Array.Sort(files, StringComparer.Ordinal);
			return files.Length > 0 ? files[0] : null;
		}
	}

	public sealed class Physics
	{
		// Nearest collider box (axis-aligned) that the ray meets within maxDistance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Engine.Raycast(ray, out hitInfo, maxDistance);
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly Engine.Routine routine;
		internal Coroutine(Engine.Routine routine) { this.routine = routine; }
	}

	public sealed class WWWForm
	{
		internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();

		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
		public void AddField(string fieldName, int i) { fields[fieldName] = i.ToString(); }
	}

	// The request goes to GameServer.Handle(url, fields) (fields null without a form) when made;
	// a null answer means no server (empty text). Done after the next frame.
	public sealed class WWW
	{
		readonly string answer;
		readonly int frame;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			frame = Time.frames;
			answer = global::GameServer.Handle(url, form != null ? form.fields : null);
		}

		public bool isDone { get { return Time.frames > frame; } }
		public string text { get { return answer ?? ""; } }

		public void LoadImageIntoTexture(Texture2D tex) { }
	}
}
