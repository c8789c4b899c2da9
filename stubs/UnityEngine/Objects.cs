// Stand-in for the Unity engine (UnityEngine): objects, components, transforms and scripts.
// A plain replacement that lets the game's scripts run; the frame loop lives in StandIn.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name;

		// A destroyed object equals null and is false, as the engine's are.
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => o is Object b ? this == b : o == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj, float t = 0f) => StandIn.Destroy(obj, t);
		/// <summary>
		/// Only a GameObject is accepted in this stub: the cast throws for a component, which Unity
		/// also takes, keeping the component's object.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			Transform t = ((GameObject)obj).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.keep = true;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = StandIn.Clone((GameObject)original);
			go.transform.position = position;
			go.transform.rotation = rotation;
			if (go.activeInHierarchy) StandIn.Wake(go);
			return go;
		}
		// The array's own type is the one asked for, so callers may cast it with `as`.
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = StandIn.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
			Array a = Array.CreateInstance(type, found.Length);
			Array.Copy(found, a, found.Length);
			return (Object[])a;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal List<Component> comps = new List<Component>();
		internal bool self = true, keep, prefab;
		public Transform transform { get; }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			prefab = StandIn.mode == StandIn.Mode.Prefab;
			transform = new Transform();
			Attach(transform);
			if (!prefab) StandIn.scene.Add(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			comps.Add(c);
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (StandIn.mode == StandIn.Mode.Live && activeInHierarchy) StandIn.Wake(c);
			return c;
		}

		public bool activeSelf => self;
		public bool activeInHierarchy => self && !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (value == self) return;
			bool was = activeInHierarchy;
			self = value;
			if (StandIn.mode != StandIn.Mode.Live) return;
			if (!was && activeInHierarchy) StandIn.Wake(this);
			else if (was && !value) StandIn.Sleep(this);
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) => comps.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);

		// Reaches the named method, private ones too, on every script of an active object.
		public void SendMessage(string methodName, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool found = false;
			foreach (var c in comps.OfType<MonoBehaviour>().ToList())
				found |= StandIn.Call(c, methodName);
			if (!found && options == SendMessageOptions.RequireReceiver)
				StandIn.Say("SendMessage " + methodName + " has no receiver");
		}

		/// <summary>
		/// Matches the whole name only, unlike Unity's Find, which also takes a path with '/' and
		/// walks down the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => StandIn.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => StandIn.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Renderer renderer => GetComponent<Renderer>();
		public Camera camera => GetComponent<Camera>();
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour m && m.awake && gameObject.activeInHierarchy)
					StandIn.Call(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public void Invoke(string methodName, float time) => StandIn.invokes.Add(new StandIn.Invocation { owner = this, method = methodName, due = Time.now + time });
		public void InvokeRepeating(string methodName, float time, float repeatRate) => StandIn.invokes.Add(new StandIn.Invocation { owner = this, method = methodName, due = Time.now + time, rate = repeatRate });
		public void CancelInvoke() => StandIn.invokes.RemoveAll(i => i.owner == this);
		/// <summary>
		/// Both overloads return nothing in this stub, while Unity's return a Coroutine handle that
		/// StopCoroutine can take.
		/// </summary>
		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)StandIn.Find(GetType(), methodName, 0).Invoke(this, null));
		public void StartCoroutine(IEnumerator routine) => StandIn.Resume(new StandIn.Routine { owner = this, it = routine });
	}

	// Position is kept in the world; a child moves with its parent (translation only).
	public class Transform : Component, IEnumerable
	{
		Vector3 local;
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 position
		{
			get => up == null ? local : up.position + local;
			set => local = up == null ? value : value - up.position;
		}
		public Transform parent
		{
			get => up;
			set
			{
				Vector3 world = position;
				up?.children.Remove(this);
				up = value;
				value?.children.Add(this);
				position = world;
			}
		}
		internal Vector3 lossyScale => up == null ? localScale : Vector3.Scale(up.lossyScale, localScale);
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	/// <summary>
	/// The required type is dropped in this stub, so AddComponent adds no required component,
	/// unlike Unity, which adds the missing one with the script.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
