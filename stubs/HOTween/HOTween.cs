// Stand-in for the HOTween tween library: a small working replacement written from the scripts'
// calls. Tweens of a Transform's position, rotation and localScale advance each frame through the
// engine stand-in's loop, in scaled time.
using System;
using System.Collections.Generic;
using Holoville.HOTween.Core;
using Holoville.HOTween.Core.Easing;
using UnityEngine;

namespace Holoville.HOTween
{
	/// <summary>
	/// Only three of HOTween's ease types exist in this stub.
	/// </summary>
	public enum EaseType { Linear, EaseInOutBack, EaseOutBounce }

	public class TweenParms
	{
		internal List<(string name, object end)> props = new List<(string, object)>();
		internal EaseType ease = EaseType.Linear;
		internal TweenDelegate.TweenCallback done;
		public TweenParms Prop(string name, object end)
		{
			props.Add((name, end));
			return this;
		}
		public TweenParms Ease(EaseType type)
		{
			ease = type;
			return this;
		}
		public TweenParms OnComplete(TweenDelegate.TweenCallback callback)
		{
			done = callback;
			return this;
		}
	}

	public static class HOTween
	{
		class Tween
		{
			public Transform target;
			public TweenParms parms;
			public float duration, elapsed;
			public Vector3 position, scale;
			public Quaternion rotation;
		}

		// Runs the tweens from the engine's frame loop.
		class Runner : MonoBehaviour
		{
			void Update()
			{
				foreach (var t in tweens.ToArray())
				{
					if (t.target == null)
					{
						tweens.Remove(t);
						continue;
					}
					t.elapsed += Time.deltaTime;
					bool end = t.elapsed >= t.duration;
					Apply(t, end ? 1f : Curve(t.parms.ease, t.elapsed / t.duration));
					if (!end) continue;
					tweens.Remove(t);
					t.parms.done?.Invoke();
				}
			}
		}

		static readonly List<Tween> tweens = new List<Tween>();
		static Runner runner;

		/// <summary>
		/// Only a Transform target works in this stub, because the cast throws for any other
		/// object. Only the position, localScale and rotation props move, and other names are
		/// ignored. HOTween itself tweens any named property or field of any object by reflection.
		/// </summary>
		public static void To(object target, float duration, TweenParms parms)
		{
			if (runner == null)
			{
				var host = new GameObject("HOTween");
				UnityEngine.Object.DontDestroyOnLoad(host);
				runner = host.AddComponent<Runner>();
			}
			var t = (Transform)target;
			tweens.Add(new Tween { target = t, parms = parms, duration = duration, position = t.position, scale = t.localScale, rotation = t.rotation });
		}

		static float Curve(EaseType ease, float t)
		{
			switch (ease)
			{
				case EaseType.EaseInOutBack: return Back.EaseInOut(t);
				case EaseType.EaseOutBounce: return Bounce.EaseOut(t);
				default: return t;
			}
		}

		static void Apply(Tween t, float k)
		{
			foreach (var (name, end) in t.parms.props)
			{
				if (name == "position") t.target.position = Vector3.LerpUnclamped(t.position, (Vector3)end, k);
				else if (name == "localScale") t.target.localScale = Vector3.LerpUnclamped(t.scale, (Vector3)end, k);
				else if (name == "rotation")
				{
					Quaternion a = t.rotation, b = end is Vector3 e ? Quaternion.Euler(e) : (Quaternion)end;
					float x = a.x + (b.x - a.x) * k, y = a.y + (b.y - a.y) * k, z = a.z + (b.z - a.z) * k, w = a.w + (b.w - a.w) * k;
					float n = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
					t.target.rotation = new Quaternion(x / n, y / n, z / n, w / n);
				}
			}
		}
	}
}

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}

namespace Holoville.HOTween.Core.Easing
{
	// Eases overshooting back at both ends.
	public static class Back
	{
		public static float EaseInOut(float t)
		{
			const float s = 1.70158f * 1.525f;
			t *= 2f;
			if (t < 1f) return 0.5f * t * t * ((s + 1f) * t - s);
			t -= 2f;
			return 0.5f * (t * t * ((s + 1f) * t + s) + 2f);
		}
	}

	// Eases bouncing to rest at the end.
	public static class Bounce
	{
		public static float EaseOut(float t)
		{
			if (t < 1f / 2.75f) return 7.5625f * t * t;
			if (t < 2f / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
			if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
			return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
		}
	}
}
