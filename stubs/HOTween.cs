// Stand-in for HOTween (Holoville.HOTween), asset-store code that no registry serves: a tween moves public
// fields or properties of its target frame by frame, from a kept object in the UnityEngine stand-in's loop.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

namespace Holoville.HOTween.Core
{
	public delegate void TweenCallback ();
}

namespace Holoville.HOTween.Plugins
{
	// Tweens only the x of a Vector3.
	public class PlugVector3X
	{
		public float x;

		public PlugVector3X (float endX)
		{
			x = endX;
		}
	}
}

namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear,
		EaseOutExpo,
		EaseOutBack,
		EaseOutElastic
	}

	public enum LoopType
	{
		YoyoInverse
	}

	public enum UpdateType
	{
		Update,
		TimeScaleIndependentUpdate
	}

	public class TweenParms
	{
		internal List<string> names = new List<string> ();
		internal List<object> ends = new List<object> ();
		internal List<bool> relatives = new List<bool> ();
		internal EaseType ease;
		internal float delay;
		internal int loops = 1;
		internal bool realTime;
		internal TweenCallback onStart;
		internal TweenCallback onComplete;

		public TweenParms Prop (string name, object end)
		{
			return Prop (name, end, false);
		}

		public TweenParms Prop (string name, object end, bool relative)
		{
			names.Add (name);
			ends.Add (end);
			relatives.Add (relative);
			return this;
		}

		public TweenParms Ease (EaseType easeType)
		{
			ease = easeType;
			return this;
		}

		public TweenParms Delay (float seconds)
		{
			delay = seconds;
			return this;
		}

		// YoyoInverse: every second loop runs back, with the ease mirrored.
		public TweenParms Loops (int count, LoopType loopType)
		{
			loops = count;
			return this;
		}

		public TweenParms UpdateType (UpdateType updateType)
		{
			realTime = updateType == Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate;
			return this;
		}

		public TweenParms OnStart (TweenCallback callback)
		{
			onStart = callback;
			return this;
		}

		public TweenParms OnComplete (TweenCallback callback)
		{
			onComplete = callback;
			return this;
		}
	}

	public static class HOTween
	{
		class Runner : MonoBehaviour
		{
			void Update ()
			{
				foreach (Tween t in tweens.ToArray ())
					if (t.Step ())
						tweens.Remove (t);
			}
		}

		class Tween
		{
			internal object target;
			internal float duration;
			internal TweenParms parms;
			float time;
			MemberInfo[] members;
			object[] starts;
			object[] ends;

			// Returns true once the tween is over, or its target destroyed.
			internal bool Step ()
			{
				if (target is UnityEngine.Object && !(UnityEngine.Object)target)
					return true;
				time += parms.realTime ? Time.unscaledDeltaTime : Time.deltaTime;
				float t = time - parms.delay;
				if (t < 0)
					return false;
				if (members == null)
					Begin ();
				float u = duration > 0 ? Math.Min (t / duration, parms.loops) : parms.loops;
				int loop = Math.Min ((int)u, parms.loops - 1);
				float f = Ease (u - loop);
				if (loop % 2 == 1)
					f = 1 - f;
				for (int i = 0; i < members.Length; i++)
					Set (members [i], Lerp (starts [i], ends [i], f));
				if (u < parms.loops)
					return false;
				if (parms.onComplete != null)
					parms.onComplete ();
				return true;
			}

			void Begin ()
			{
				int n = parms.names.Count;
				members = new MemberInfo[n];
				starts = new object[n];
				ends = new object[n];
				for (int i = 0; i < n; i++) {
					members [i] = target.GetType ().GetMember (parms.names [i]) [0];
					starts [i] = Get (members [i]);
					ends [i] = parms.ends [i];
					PlugVector3X plug = ends [i] as PlugVector3X;
					if (plug != null) {
						Vector3 v = (Vector3)starts [i];
						v.x = parms.relatives [i] ? v.x + plug.x : plug.x;
						ends [i] = v;
					}
				}
				if (parms.onStart != null)
					parms.onStart ();
			}

			float Ease (float f)
			{
				switch (parms.ease) {
				case EaseType.EaseOutExpo:
					return f >= 1 ? 1 : 1 - (float)Math.Pow (2, -10 * f);
				case EaseType.EaseOutBack:
					f -= 1;
					return f * f * (2.70158f * f + 1.70158f) + 1;
				case EaseType.EaseOutElastic:
					if (f <= 0 || f >= 1)
						return f;
					return (float)(Math.Pow (2, -10 * f) * Math.Sin ((f - 0.075) * 2 * Math.PI / 0.3)) + 1;
				}
				return f;
			}

			object Get (MemberInfo m)
			{
				FieldInfo field = m as FieldInfo;
				return field != null ? field.GetValue (target) : ((PropertyInfo)m).GetValue (target, null);
			}

			void Set (MemberInfo m, object value)
			{
				FieldInfo field = m as FieldInfo;
				if (field != null)
					field.SetValue (target, value);
				else
					((PropertyInfo)m).SetValue (target, value, null);
			}

			static object Lerp (object a, object b, float f)
			{
				if (a is Vector3) {
					Vector3 v = (Vector3)a;
					return v + ((Vector3)b - v) * f;
				}
				if (a is Color) {
					Color c = (Color)a, d = (Color)b;
					return new Color (c.r + (d.r - c.r) * f, c.g + (d.g - c.g) * f, c.b + (d.b - c.b) * f, c.a + (d.a - c.a) * f);
				}
				Quaternion q = (Quaternion)a, r = (Quaternion)b;
				if (q.x * r.x + q.y * r.y + q.z * r.z + q.w * r.w < 0)
					r = new Quaternion (-r.x, -r.y, -r.z, -r.w);
				Quaternion s = new Quaternion (q.x + (r.x - q.x) * f, q.y + (r.y - q.y) * f, q.z + (r.z - q.z) * f, q.w + (r.w - q.w) * f);
				float m = (float)Math.Sqrt (s.x * s.x + s.y * s.y + s.z * s.z + s.w * s.w);
				return new Quaternion (s.x / m, s.y / m, s.z / m, s.w / m);
			}
		}

		static List<Tween> tweens = new List<Tween> ();
		static GameObject runner;

		public static void To (object target, float duration, TweenParms parms)
		{
			if (!runner) {
				runner = new GameObject ("HOTween");
				runner.AddComponent<Runner> ();
				UnityEngine.Object.DontDestroyOnLoad (runner);
			}
			Tween t = new Tween ();
			t.target = target;
			t.duration = duration;
			t.parms = parms;
			tweens.Add (t);
		}
	}
}
