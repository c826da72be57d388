// Stand-in for the Unity engine (UnityEngine): the control surface the host and tests drive (not part of
// the engine's API), with the frame loop, coroutines, level loading, cloning and plain physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each Frame advances time by this fixed step times timeScale, and FixedUpdate and the
		/// physics step run exactly once per Frame with that same delta; in Unity, deltaTime is
		/// measured from real frame times and FixedUpdate runs on its own fixed timestep, so it can
		/// run zero or several times in one frame.
		/// </summary>
		const float Step = 1f / 30f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly List<Scene> scenes = new List<Scene>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static Scene pendingScene;
		static AsyncOperation pendingOp;
		static HashSet<long> contacts = new HashSet<long>();
		static bool anyLevelLoaded;

		// Silences what the engine prints (log lines, level loads, opened urls, quit).
		public static bool Quiet;
		// Set by Application.Quit.
		public static bool QuitRequested;
		// Exceptions thrown by game code during engine calls; the engine logs them and goes on.
		public static readonly List<Exception> Errors = new List<Exception>();

		public static event Action<float> ApplicationPaused;
		public static Action<Component> BeforeAwake;

		public static string ResourcesDir { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		class Scene
		{
			public int index;
			public string name;
			public Action build;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public object wait;
			public double resumeAt;
			public int lastFrame;
			public bool done;
		}

		public static void Reset()
		{
			foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			objects.Clear();
			prefabs.Clear();
			scenes.Clear();
			routines.Clear();
			pendingDestroy.Clear();
			pendingScene = null;
			pendingOp = null;
			contacts = new HashSet<long>();
			Time.timeValue = 0;
			Time.deltaValue = 0;
			Time.frames = 0;
			Time.timeScale = 1f;
			Application.loadedIndex = -1;
			Application.loadedName = "";
			Application.openedUrls.Clear();
			Application.targetFrameRate = -1;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Input.Reset();
			Random.Reset();
			QuitRequested = false;
			Errors.Clear();
			anyLevelLoaded = false;
		}

		public static void RegisterScene(int index, string name, Action build)
		{
			scenes.Add(new Scene { index = index, name = name, build = build });
		}

		public static void RegisterPrefab(string path, GameObject prefab) { prefabs[path] = prefab; }

		// A template outside the scene. Children of a prefab: create them with CreatePrefab too, then parent them.
		public static GameObject CreatePrefab(string name) { return new GameObject(name, true); }

		public static IEnumerable<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
			{
				if (!g.InScene) continue;
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if ((object)mb != null && !mb.destroyed) l.Add(mb);
				}
			}
			return l;
		}

		public static void SendMessageToAll(string method, params object[] args)
		{
			if (args == null) args = new object[0];
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.destroyed) continue;
				MethodInfo m = FindMethod(mb.GetType(), method, args.Length);
				if (m != null) Call(mb, m, args);
			}
		}

		public static void Pause(float seconds)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.destroyed && mb.awoken) Send(mb, "OnApplicationPause", true);
			if (ApplicationPaused != null) ApplicationPaused(seconds);
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.destroyed && mb.awoken) Send(mb, "OnApplicationPause", false);
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		// One frame: Start (before the first Update), FixedUpdate, physics, Update, coroutines, LateUpdate,
		// then the destroys and level load asked for during the frame.
		public static void Frame()
		{
			Time.frames++;
			Time.deltaValue = Step * Time.timeScale;
			Time.timeValue += Time.deltaValue;

			List<MonoBehaviour> list = new List<MonoBehaviour>(Behaviours());
			foreach (MonoBehaviour mb in list)
				if (!mb.started && Runnable(mb)) { mb.started = true; Send(mb, "Start"); }
			foreach (MonoBehaviour mb in list) if (mb.started && Runnable(mb)) Send(mb, "FixedUpdate");
			PhysicsStep();
			foreach (MonoBehaviour mb in list) if (mb.started && Runnable(mb)) Send(mb, "Update");
			RunRoutines();
			foreach (MonoBehaviour mb in list) if (mb.started && Runnable(mb)) Send(mb, "LateUpdate");

			Object[] dead = pendingDestroy.ToArray();
			pendingDestroy.Clear();
			foreach (Object o in dead) DestroyNow(o);
			if (pendingScene != null)
			{
				Scene s = pendingScene;
				AsyncOperation op = pendingOp;
				pendingScene = null;
				pendingOp = null;
				Load(s, op);
			}
		}

		static bool Runnable(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.awoken && mb.enabledValue && mb.go.InScene;
		}

		internal static void Print(string line)
		{
			if (!Quiet) Console.Out.WriteLine(line);
		}

		// ---- messages by reflection ----

		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

		static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			string key = type.AssemblyQualifiedName + "|" + name + "|" + argCount;
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			MethodInfo none = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (m.Name != name) continue;
					int n = m.GetParameters().Length;
					if (n == argCount) { found = m; break; }
					if (n == 0 && none == null) none = m;
				}
			}
			if (found == null) found = none;
			methodCache[key] = found;
			return found;
		}

		internal static void Send(MonoBehaviour mb, string method, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), method, args.Length);
			if (m != null) Call(mb, m, args);
		}

		static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
			}
			catch (Exception e)
			{
				Report(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
				return null;
			}
		}

		static void Report(Exception e)
		{
			Errors.Add(e);
			if (!Quiet) Console.Out.WriteLine("[exception] " + e);
		}

		// ---- object life ----

		internal static void Added(Component c)
		{
			if (BeforeAwake != null) BeforeAwake(c);
			if (c.go.InScene) Awaken(c);
		}

		static void Awaken(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb == null || mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			Send(mb, "Awake");
			if (!mb.destroyed && mb.enabledValue) Send(mb, "OnEnable");
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if ((object)mb == null || !mb.awoken || mb.destroyed || !mb.go.InScene) return;
			Send(mb, mb.enabledValue ? "OnEnable" : "OnDisable");
		}

		static List<GameObject> Tree(GameObject g)
		{
			List<GameObject> l = new List<GameObject>();
			l.Add(g);
			for (int i = 0; i < l.Count; i++) foreach (Transform t in l[i].transform.children) l.Add(t.go);
			return l;
		}

		// Destroy and level loads take effect at the end of the frame (asked between frames: the next
		// frame); only the first level after Reset loads at once.
		internal static void Destroy(Object o)
		{
			if (Object.Alive(o) && !pendingDestroy.Contains(o)) pendingDestroy.Add(o);
		}

		static void DestroyNow(Object o)
		{
			if (!Object.Alive(o)) return;
			GameObject g = o as GameObject;
			Component comp = o as Component;
			if ((object)g != null)
			{
				List<GameObject> tree = Tree(g);
				foreach (GameObject x in tree)
					foreach (Component c in x.components.ToArray()) Ending(c);
				foreach (GameObject x in tree)
				{
					foreach (Component c in x.components) c.destroyed = true;
					x.destroyed = true;
					objects.Remove(x);
				}
				Transform p = g.transform.parentT;
				if ((object)p != null) p.children.Remove(g.transform);
			}
			else if ((object)comp != null)
			{
				// A Transform passed to Destroy is silently skipped here, whereas Unity logs an
				// error telling the caller to destroy the game object instead.
				if (comp is Transform) return;
				Ending(comp);
				comp.destroyed = true;
				comp.go.components.Remove(comp);
			}
			else o.destroyed = true;
		}

		static void Ending(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb == null || mb.destroyed || !mb.awoken) return;
			if (mb.enabledValue) Send(mb, "OnDisable");
			Send(mb, "OnDestroy");
		}

		internal static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject;
			Component c = target as Component;
			if ((object)g == null && (object)c != null) g = c.go;
			if ((object)g != null) g.transform.root.go.dontDestroy = true;
		}

		// ---- cloning ----

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject g = original as GameObject;
			Component comp = original as Component;
			if ((object)g == null && (object)comp == null) return original.CloneMemberwise();
			GameObject src = (object)g != null ? g : comp.go;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(src, map);
			clone.name = src.name + "(Clone)";
			clone.transform.localPos = position;
			clone.transform.localRot = rotation;
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Key is Component && !(kv.Key is Transform)) CopyFields(kv.Key, kv.Value, map);
			foreach (GameObject x in Tree(clone))
				foreach (Component c in x.components.ToArray())
				{
					if (!x.InScene) continue;
					Awaken(c);
					if (c is AudioSource) ((AudioSource)c).Entered();
				}
			return (object)g != null ? clone : map[comp];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject n = new GameObject(src.name, false);
			map[src] = n;
			n.tag = src.tag;
			n.transform.localPos = src.transform.localPos;
			n.transform.localRot = src.transform.localRot;
			n.transform.localScaleValue = src.transform.localScaleValue;
			map[src.transform] = n.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.go = n;
				n.components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform ch in src.transform.children)
			{
				GameObject nch = CloneTree(ch.go, map);
				nch.transform.parentT = n.transform;
				n.transform.children.Add(nch.transform);
			}
			return n;
		}

		static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

		// Shallow copy of the instance fields (arrays and lists get their own copy); references into the
		// cloned tree point at the clones.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && Array.IndexOf(engineBases, t) < 0; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					object v = f.GetValue(from);
					Object uo = v as Object;
					Object mapped;
					if ((object)uo != null && map.TryGetValue(uo, out mapped)) v = mapped;
					else if (v is Array) v = ((Array)v).Clone();
					else if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
						v = Activator.CreateInstance(v.GetType(), v);
					f.SetValue(to, v);
				}
			}
			Renderer r = to as Renderer;
			if ((object)r != null && r.mat != null) r.mat = new Material(r.mat);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner, lastFrame = Time.frames };
			r.stack.Push(routine);
			routines.Add(r);
			Advance(r);
			return new Coroutine(r);
		}

		static void Advance(Routine r)
		{
			while (true)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e); r.done = true; return; }
				if (!more)
				{
					r.stack.Pop();
					if (r.stack.Count == 0) { r.done = true; return; }
					continue;
				}
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null) { r.stack.Push(nested); continue; }
				r.wait = y;
				WaitForSeconds w = y as WaitForSeconds;
				if (w != null) r.resumeAt = Time.timeValue + w.seconds;
				r.lastFrame = Time.frames;
				return;
			}
		}

		static bool Ready(Routine r)
		{
			object w = r.wait;
			if (w == null) return true;
			if (w is WaitForSeconds) return Time.timeValue >= r.resumeAt - 1e-6;
			WWW www = w as WWW;
			if (www != null) return www.isDone;
			AsyncOperation op = w as AsyncOperation;
			if (op != null) return op.isDone;
			Coroutine co = w as Coroutine;
			if (co != null) return co.routine.done;
			return true;
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.done) continue;
				if (r.owner.destroyed) { r.done = true; continue; }
				if (r.lastFrame >= Time.frames || !Ready(r)) continue;
				Advance(r);
			}
			routines.RemoveAll(x => x.done);
		}

		// ---- levels ----

		internal static void RequestLoad(int index, string name, AsyncOperation op)
		{
			Scene s = scenes.Find(x => name != null ? x.name == name : x.index == index);
			if (s == null)
			{
				Debug.LogError("Level " + (name ?? index.ToString()) + " couldn't be loaded: not in the scene table");
				return;
			}
			// An async load has its level read (progress 0.9) and switches to it at the end of the frame.
			if (op != null) op.progress = 0.9f;
			if (anyLevelLoaded) { pendingScene = s; pendingOp = op; }
			else Load(s, op);
		}

		// Drops every object but those kept with DontDestroyOnLoad, then builds the level.
		static void Load(Scene s, AsyncOperation op)
		{
			anyLevelLoaded = true;
			if (op != null) op.progress = 0.9f;
			foreach (GameObject g in objects.ToArray())
			{
				if (g.destroyed || (object)g.transform.parentT != null || g.isPrefab || g.dontDestroy) continue;
				DestroyNow(g);
			}
			contacts = new HashSet<long>();
			Application.loadedIndex = s.index;
			Application.loadedName = s.name ?? "";
			s.build();
			if (op != null) { op.progress = 1f; op.isDone = true; }
			Print("level " + s.index + " " + s.name + " loaded");
		}

		// ---- plain physics ----

		static void PhysicsStep()
		{
			float dt = Time.deltaValue;
			List<Collider> all = new List<Collider>();
			foreach (GameObject g in objects.ToArray())
			{
				if (!g.InScene) continue;
				foreach (Component c in g.components)
				{
					Rigidbody rb = c as Rigidbody;
					if ((object)rb != null)
					{
						// Bodies here move only by the forces added to them and never fall, unlike
						// Unity, where a Rigidbody with its default useGravity setting is pulled
						// down each physics step.
						if (!rb.isKinematic)
						{
							rb.velocity += rb.force * Step;
							g.transform.position += rb.velocity * dt;
						}
						rb.force = Vector3.zero;
					}
					Collider col = c as Collider;
					if ((object)col != null && !(col is WheelCollider)) all.Add(col);
				}
			}

			// Only the first frame of an overlap is reported, through OnTriggerEnter or
			// OnCollisionEnter; unlike Unity, no Stay or Exit messages are ever sent, so game code
			// that waits for OnTriggerExit or OnCollisionExit never runs here.
			HashSet<long> now = new HashSet<long>();
			List<Collider[]> started = new List<Collider[]>();
			Rigidbody[] bodies = new Rigidbody[all.Count];
			Vector3[] mins = new Vector3[all.Count], maxs = new Vector3[all.Count];
			for (int i = 0; i < all.Count; i++)
			{
				bodies[i] = all[i].attachedRigidbody;
				// Boxes stay aligned with the world axes whatever the transform's rotation, unlike
				// Unity's BoxCollider, which turns with its transform, so rotated objects can
				// touch here where they would not in Unity, and the other way round.
				Box(all[i], out mins[i], out maxs[i]);
			}
			for (int i = 0; i < all.Count; i++)
			{
				if ((object)bodies[i] == null) continue;
				for (int j = 0; j < all.Count; j++)
				{
					if (i == j || (object)bodies[j] == (object)bodies[i]) continue;
					if ((object)bodies[j] != null && j < i) continue;
					if (!Overlap(mins[i], maxs[i], mins[j], maxs[j])) continue;
					long key = Key(all[i], all[j]);
					now.Add(key);
					if (!contacts.Contains(key)) started.Add(new Collider[] { all[i], all[j] });
				}
			}
			contacts = now;

			foreach (Collider[] p in started)
			{
				Collider a = p[0], b = p[1];
				if (a.destroyed || b.destroyed) continue;
				if (a.isTrigger || b.isTrigger)
				{
					Message(a, "OnTriggerEnter", b);
					if (!b.destroyed && !a.destroyed) Message(b, "OnTriggerEnter", a);
				}
				else
				{
					Collision ca = MakeCollision(a, b), cb = MakeCollision(b, a);
					Message(a, "OnCollisionEnter", ca);
					if (!b.destroyed && !a.destroyed) Message(b, "OnCollisionEnter", cb);
				}
			}
		}

		static long Key(Collider a, Collider b)
		{
			int x = Math.Min(a.id, b.id), y = Math.Max(a.id, b.id);
			return ((long)x << 32) | (uint)y;
		}

		static void Box(Collider c, out Vector3 min, out Vector3 max)
		{
			Vector3 s = c.transform.lossyScale;
			Vector3 half = new Vector3(Math.Abs(c.size.x * s.x), Math.Abs(c.size.y * s.y), Math.Abs(c.size.z * s.z)) / 2f;
			Vector3 centre = c.transform.position + c.center;
			min = centre - half;
			max = centre + half;
		}

		static bool Overlap(Vector3 amin, Vector3 amax, Vector3 bmin, Vector3 bmax)
		{
			return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
		}

		// What 'self' is told about meeting 'other': one contact point in the middle of the overlap,
		// normal along the axis of least overlap, pointing from other towards self.
		static Collision MakeCollision(Collider self, Collider other)
		{
			Vector3 amin, amax, bmin, bmax;
			Box(self, out amin, out amax);
			Box(other, out bmin, out bmax);
			Vector3 lo = new Vector3(Math.Max(amin.x, bmin.x), Math.Max(amin.y, bmin.y), Math.Max(amin.z, bmin.z));
			Vector3 hi = new Vector3(Math.Min(amax.x, bmax.x), Math.Min(amax.y, bmax.y), Math.Min(amax.z, bmax.z));
			Vector3 depth = hi - lo;
			Vector3 d = (amin + amax) / 2f - (bmin + bmax) / 2f;
			Vector3 normal;
			if (depth.x <= depth.y && depth.x <= depth.z) normal = new Vector3(d.x >= 0 ? 1 : -1, 0, 0);
			else if (depth.y <= depth.z) normal = new Vector3(0, d.y >= 0 ? 1 : -1, 0);
			else normal = new Vector3(0, 0, d.z >= 0 ? 1 : -1);
			return new Collision
			{
				gameObject = other.go,
				contacts = new ContactPoint[] { new ContactPoint { point = (lo + hi) / 2f, normal = normal } }
			};
		}

		// To the behaviours of the collider's object, and of its rigidbody's object when that is another one.
		static void Message(Collider c, string method, object arg)
		{
			List<GameObject> targets = new List<GameObject> { c.go };
			Rigidbody rb = c.attachedRigidbody;
			if ((object)rb != null && (object)rb.go != (object)c.go) targets.Add(rb.go);
			foreach (GameObject g in targets)
				foreach (Component x in g.components.ToArray())
				{
					MonoBehaviour mb = x as MonoBehaviour;
					if ((object)mb != null && !mb.destroyed && mb.awoken) Send(mb, method, arg);
				}
		}

		internal static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			bool any = false;
			float best = maxDistance;
			foreach (GameObject g in objects.ToArray())
			{
				if (!g.InScene) continue;
				foreach (Component c in g.components)
				{
					Collider col = c as Collider;
					// Triggers are passed over, as with the physics setting queriesHitTriggers off.
					if ((object)col == null || col is WheelCollider || col.isTrigger) continue;
					Vector3 min, max;
					Box(col, out min, out max);
					float dist;
					// Because tmin starts at 0, a ray whose origin lies inside a box hits it at
					// distance 0, whereas Unity's Physics.Raycast does not report colliders that
					// contain the ray's origin.
					if (RayBox(ray, min, max, out dist) && dist <= best)
					{
						best = dist;
						any = true;
						// The hit keeps only the point, while Unity's RaycastHit also reports the
						// collider, the normal and the distance.
						hit = new RaycastHit { point = ray.GetPoint(dist) };
					}
				}
			}
			return any;
		}

		static bool RayBox(Ray ray, Vector3 min, Vector3 max, out float dist)
		{
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			float tmin = 0f, tmax = float.PositiveInfinity;
			dist = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > tmin) tmin = t1;
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			dist = tmin;
			return true;
		}
	}
}
