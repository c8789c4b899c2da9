// The engine stand-in's own host part (not an engine class): it builds scenes and prefabs, plays the
// frame loop that calls the scripts' messages, sets the pointer and keys, and keeps what was printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class StandIn
	{
		internal enum Mode { Live, Building, Prefab }
		internal class Invocation { public MonoBehaviour owner; public string method; public float due, rate; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator it; public object wait; public float due; public int frame; }

		internal static Mode mode;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static List<Routine> routines = new List<Routine>();
		static List<(Object obj, float due)> doomed = new List<(Object, float)>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool wasDown;
		static GameObject pressed;
		static int frames;
		internal static string nextLevel;

		public static float frameTime = 0.02f;
		public static bool mouseButton;
		// The level last loaded by Application.LoadLevel.
		public static string level;
		// The layer table that LayerMask.LayerToName reads.
		public static string[] layers = new string[32];
		// Every line that the scripts and the stand-ins printed.
		public static List<string> log = new List<string>();

		public static void Say(string line)
		{
			log.Add(line);
			Console.WriteLine(line);
		}

		// Empties the scene and puts time, input and the device back as they start.
		public static void Reset()
		{
			foreach (var g in scene.ToList()) Bury(g, false);
			invokes.Clear(); routines.Clear(); doomed.Clear(); touching.Clear(); keys.Clear(); Input.down.Clear(); log.Clear();
			Time.timeScale = 1f; Time.now = Time.deltaTime = 0f;
			mouseButton = wasDown = false; pressed = null; level = nextLevel = null; mode = Mode.Live;
			AudioListener.volume = 1f; AudioListener.pause = false;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Random.source = new System.Random(1);
		}

		// Objects made in build get their fields set before Awake, as a loaded scene gives them.
		public static void Scene(Action build)
		{
			int first = scene.Count;
			mode = Mode.Building;
			try { build(); } finally { mode = Mode.Live; }
			foreach (var g in scene.Skip(first).ToList())
				if (g.activeInHierarchy) Wake(g, false);
		}

		// A prefab is held outside the scene: its scripts get no messages until it is instantiated.
		public static GameObject Prefab(Func<GameObject> make)
		{
			Mode was = mode;
			mode = Mode.Prefab;
			try { return make(); } finally { mode = was; }
		}

		public static void Key(KeyCode key) => keys.Add(key);
		public static void PointAt(Vector3 world) => Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(world.x, world.y, Camera.main.transform.position.z));
		public static void Tap(Vector3 world)
		{
			PointAt(world);
			mouseButton = true;
			Frame();
			mouseButton = false;
			Frame();
		}
		public static void Play(float seconds)
		{
			for (float t = 0f; t < seconds - 1e-4f; t += frameTime) Frame();
		}

		public static void Frame()
		{
			frames++;
			// Every frame lasts exactly frameTime (0.02 s unless changed) times timeScale, unlike
			// Unity, where deltaTime follows the real length of each frame.
			Time.deltaTime = frameTime * Time.timeScale;
			Time.now += Time.deltaTime;
			Input.down = keys;
			keys = new HashSet<KeyCode>();
			foreach (var m in Scripts().Where(m => !m.started)) if (Live(m)) { m.started = true; Call(m, "Start"); }
			Triggers();
			Mouse();
			foreach (var m in Scripts().Where(m => m.started)) if (Live(m)) Call(m, "Update");
			foreach (var i in invokes.Where(i => i.due <= Time.now).ToList())
			{
				if (i.rate > 0f && i.owner != null) i.due += i.rate;
				else invokes.Remove(i);
				if (i.owner != null) Call(i.owner, i.method);
			}
			Routines(false);
			foreach (var m in Scripts().Where(m => m.started)) if (Live(m)) Call(m, "LateUpdate");
			Routines(true);
			foreach (var d in doomed.Where(d => d.due <= Time.now).ToList())
			{
				doomed.Remove(d);
				Kill(d.obj);
			}
			if (nextLevel == null) return;
			// A level change here only removes the root objects that are not kept and records the
			// name in level; no scene is built from it, unlike Unity, which loads the named
			// level's objects.
			level = nextLevel;
			nextLevel = null;
			foreach (var g in scene.Where(g => g.transform.parent == null && !g.keep).ToList()) Kill(g);
		}

		static List<MonoBehaviour> Scripts() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();
		static bool Live(MonoBehaviour m) => m.enabled && m.awake && !m.destroyed && m.gameObject.activeInHierarchy;

		// Message methods are found by name up the class chain, private ones too.
		internal static MethodInfo Find(Type type, string name, int count)
		{
			if (methods.TryGetValue((type, name, count), out var found)) return found;
			for (Type k = type; k != null && found == null; k = k.BaseType)
				found = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(f => f.Name == name && f.GetParameters().Length == count);
			return methods[(type, name, count)] = found;
		}

		// An exception thrown by a message is logged and the frame goes on, as in the engine.
		internal static bool Call(MonoBehaviour m, string name, params object[] args)
		{
			MethodInfo f = Find(m.GetType(), name, args.Length);
			if (f == null) return false;
			try { f.Invoke(m, args); }
			catch (TargetInvocationException e) { Say("Exception in " + m.GetType().Name + "." + name + ": " + e.InnerException); }
			return true;
		}

		static void Send(GameObject g, string name, params object[] args)
		{
			foreach (var m in g.comps.OfType<MonoBehaviour>().ToList())
				if (g.activeInHierarchy && !m.destroyed) Call(m, name, args);
		}

		internal static void Wake(GameObject g, bool deep = true)
		{
			foreach (var c in g.comps.ToList()) Wake(c);
			if (deep)
				foreach (var t in g.transform.children.ToList())
					if (t.gameObject.activeInHierarchy) Wake(t.gameObject);
		}
		internal static void Wake(Component c)
		{
			if (!(c is MonoBehaviour m) || !m.gameObject.activeInHierarchy) return;
			if (!m.awake)
			{
				m.awake = true;
				Call(m, "Awake");
			}
			if (m.enabled && m.gameObject.activeInHierarchy) Call(m, "OnEnable");
		}
		internal static void Sleep(GameObject g)
		{
			foreach (var m in g.comps.OfType<MonoBehaviour>().ToList())
				if (m.enabled && m.awake) Call(m, "OnDisable");
			foreach (var t in g.transform.children.ToList())
				if (t.gameObject.self) Sleep(t.gameObject);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj != null) doomed.Add((obj, Time.now + t));
		}
		static void Kill(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject g)
			{
				if (g.activeInHierarchy) Sleep(g);
				g.transform.parent?.children.Remove(g.transform);
				Bury(g, true);
				return;
			}
			if (!(obj is Component c))
			{
				obj.destroyed = true;
				return;
			}
			if (c is MonoBehaviour m && m.awake)
			{
				if (m.enabled && m.gameObject.activeInHierarchy) Call(m, "OnDisable");
				Call(m, "OnDestroy");
			}
			c.destroyed = true;
			c.gameObject.comps.Remove(c);
		}
		static void Bury(GameObject g, bool messages)
		{
			foreach (var t in g.transform.children.ToList()) Bury(t.gameObject, messages);
			foreach (var m in g.comps.OfType<MonoBehaviour>().ToList())
				if (messages && m.awake) Call(m, "OnDestroy");
			foreach (var c in g.comps) c.destroyed = true;
			g.destroyed = true;
			scene.Remove(g);
		}

		// Each frame, enabled boxes that overlap, one of them a trigger, get Enter once, then Stay.
		static void Triggers()
		{
			// Any two enabled boxes on different objects can pair here with no Rigidbody2D, and a
			// pair that stops overlapping is just dropped with no OnTriggerExit2D; Unity needs a
			// Rigidbody2D on one of the two and sends that exit message.
			var boxes = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<BoxCollider2D>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider2D a = boxes[i], b = boxes[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
					now.Add((a, b));
					string message = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
					Send(a.gameObject, message, b);
					Send(b.gameObject, message, a);
				}
			touching = now;
		}

		// OnMouseDown goes to the nearest enabled collider under the pointer, OnMouseUp to the same
		// object, OnMouseUpAsButton where the release is over it.
		static void Mouse()
		{
			if (mouseButton == wasDown) return;
			wasDown = mouseButton;
			Camera cam = Camera.main;
			if (cam == null) return;
			// The object under the pointer is found by box containment, nearest z first, not by a
			// physics ray from the camera as in Unity.
			Vector3 p = cam.ScreenToWorldPoint(Input.mousePosition);
			GameObject hit = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<BoxCollider2D>())
				.Where(c => c.enabled && c.Contains(p)).OrderBy(c => c.transform.position.z).Select(c => c.gameObject).FirstOrDefault();
			if (mouseButton)
			{
				pressed = hit;
				if (hit != null) Send(hit, "OnMouseDown");
				return;
			}
			GameObject up = pressed;
			pressed = null;
			if (up == null || !up.activeInHierarchy) return;
			Send(up, "OnMouseUp");
			if (hit == up) Send(up, "OnMouseUpAsButton");
		}

		internal static void Resume(Routine r)
		{
			try
			{
				if (!r.it.MoveNext())
				{
					routines.Remove(r);
					return;
				}
			}
			catch (Exception e)
			{
				routines.Remove(r);
				Say("Exception in coroutine of " + r.owner.GetType().Name + ": " + e);
				return;
			}
			r.wait = r.it.Current;
			r.frame = frames;
			if (r.wait is WaitForSeconds w) r.due = Time.now + w.seconds;
			if (!routines.Contains(r)) routines.Add(r);
		}
		static void Routines(bool endOfFrame)
		{
			foreach (var r in routines.ToList())
			{
				if (r.owner == null || !r.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(r);
					continue;
				}
				bool ready = r.wait is WaitForEndOfFrame ? endOfFrame
					: !endOfFrame && (r.wait is WaitForSeconds ? r.due <= Time.now : r.wait is WWW www ? www.isDone : r.frame < frames);
				if (ready) Resume(r);
			}
		}

		// Copies a whole hierarchy and its scripts' public fields; fields that point inside the
		// original point at the copy's own parts.
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			var scripts = new List<(Component from, Component to)>();
			GameObject copy = Copy(original, null, map, scripts);
			// Only the public fields declared below MonoBehaviour are copied here, unlike Unity's
			// Instantiate, which also copies private fields marked SerializeField.
			foreach (var (from, to) in scripts)
				for (Type k = from.GetType(); k != typeof(MonoBehaviour); k = k.BaseType)
					foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
						f.SetValue(to, Remap(f.GetValue(from), map));
			return copy;
		}
		static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> scripts)
		{
			var c = new GameObject(g.name) { tag = g.tag, layer = g.layer, self = g.self };
			map[g] = c;
			map[g.transform] = c.transform;
			c.transform.localScale = g.transform.localScale;
			c.transform.rotation = g.transform.rotation;
			if (parent != null)
			{
				c.transform.parent = parent;
				c.transform.position = parent.position + g.transform.position - g.transform.parent.position;
			}
			foreach (var k in g.comps.Skip(1))
			{
				Component n = k is MonoBehaviour ? (Component)Activator.CreateInstance(k.GetType()) : k.Copy();
				if (n is MonoBehaviour b)
				{
					b.enabled = ((MonoBehaviour)k).enabled;
					scripts.Add((k, n));
				}
				c.Attach(n);
				map[k] = n;
			}
			foreach (var t in g.transform.children) Copy(t.gameObject, c.transform, map, scripts);
			return c;
		}
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out var mapped)) return mapped;
			if (!(value is Object[] a)) return value;
			var b = (Object[])a.Clone();
			for (int i = 0; i < b.Length; i++)
				if ((object)b[i] != null && map.TryGetValue(b[i], out var m)) b[i] = m;
			return b;
		}
	}
}
