// Stand-in for the HOTween tween library, which can't be had here: a small replacement that moves the named
// Vector3 members of a target along an ease (rotation as Euler angles), driven each frame from an object it makes.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween {
	public enum EaseType { Linear, EaseInOutBack, EaseOutBounce }

	public class TweenParms {
		internal readonly List<(string name, Vector3 to)> props = new List<(string, Vector3)>();
		internal EaseType ease;
		internal Action done;
		public TweenParms Prop(string name, object value) {
			props.Add((name, (Vector3)value));
			return this;
		}
		public TweenParms Ease(EaseType type) {
			ease = type;
			return this;
		}
		public TweenParms OnComplete(Action action) {
			done = action;
			return this;
		}
	}

	public static class HOTween {
		class Tween {
			public object target;
			public TweenParms parms;
			public List<Vector3> from;
			public float duration, time, amplitude, period = 1;
		}
		static readonly List<Tween> tweens = new List<Tween>();
		static GameObject driver;

		public static void To(object target, float duration, TweenParms parms) => Add(new Tween { target = target, duration = duration, parms = parms });

		// To the given value, with an oscillation along the way of that amplitude and period that dies out.
		public static void Shake(object target, float duration, TweenParms parms, float amplitude, float period) =>
			Add(new Tween { target = target, duration = duration, parms = parms, amplitude = amplitude, period = period });

		static void Add(Tween t) {
			if (!driver) {
				driver = new GameObject("HOTween");
				driver.AddComponent<Driver>();
			}
			t.from = t.parms.props.ConvertAll(p => Get(t.target, p.name));
			tweens.Add(t);
		}

		static Vector3 Get(object target, string name) {
			var p = target.GetType().GetProperty(name);
			var v = p != null ? p.GetValue(target) : target.GetType().GetField(name).GetValue(target);
			return v is Quaternion q ? q.eulerAngles : (Vector3)v;
		}
		static void Set(object target, string name, Vector3 value) {
			var p = target.GetType().GetProperty(name);
			var f = target.GetType().GetField(name);
			object v = (p?.PropertyType ?? f.FieldType) == typeof(Quaternion) ? Quaternion.Euler(value) : value;
			if (p != null) p.SetValue(target, v);
			else f.SetValue(target, v);
		}

		static float Ease(EaseType type, float t) {
			switch (type) {
			case EaseType.EaseInOutBack:
				const float s = 1.70158f * 1.525f;
				t *= 2;
				if (t < 1) return 0.5f * t * t * ((s + 1) * t - s);
				t -= 2;
				return 0.5f * (t * t * ((s + 1) * t + s) + 2);
			case EaseType.EaseOutBounce:
				if (t < 1 / 2.75f) return 7.5625f * t * t;
				if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f;
				return 7.5625f * t * t + 0.984375f;
			default:
				return t;
			}
		}

		// Advances in scaled time; a tween drops when its target is destroyed.
		class Driver : MonoBehaviour {
			void Update() {
				foreach (var t in tweens.ToArray()) {
					if (t.target is UnityEngine.Object o && !o) {
						tweens.Remove(t);
						continue;
					}
					t.time += Time.deltaTime;
					float f = t.duration - t.time < 1e-4f ? 1 : t.time / t.duration, e = Ease(t.parms.ease, f);
					float shake = t.amplitude * (1 - f) * MathF.Sin(2 * MathF.PI * t.time / t.period);
					for (int i = 0; i < t.from.Count; i++) {
						var way = t.parms.props[i].to - t.from[i];
						Set(t.target, t.parms.props[i].name, t.from[i] + way * e + (way.magnitude > 0 ? way * (shake / way.magnitude) : way));
					}
					if (f < 1) continue;
					tweens.Remove(t);
					t.parms.done?.Invoke();
				}
			}
		}
	}
}
