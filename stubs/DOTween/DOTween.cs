/*
 * Stand-in for the DOTween tweening library (DG.Tweening), written from the game's calls: tweens
 * and sequences that really move values with the engine's frames. Sequences place tweens one after
 * another (Append) or together (Join); OnComplete runs once, after the last loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T value);

	/// <summary>
	/// Only three eases exist here, and Eased treats every ease other than Linear, Unset included,
	/// as OutQuad; the library offers many more curves.
	/// </summary>
	public enum Ease { Unset, Linear, OutQuad }
	/// <summary>
	/// LoopType has only Restart here, while the library also offers Yoyo and Incremental; the
	/// SetLoops overload below drops the type.
	/// </summary>
	public enum LoopType { Restart }

	public abstract class Tween
	{
		internal float m_Delay, m_Duration, m_Elapsed;
		internal int m_Loops = 1;
		internal Ease m_Ease = Ease.OutQuad;
		internal TweenCallback m_OnComplete;
		internal bool m_Completed;

		internal float FullDuration => m_Loops < 0 ? float.PositiveInfinity : m_Delay + m_Duration * m_Loops;

		/// <summary>Sets the tween's values at time t from its start, delay included.</summary>
		internal void Goto(float t)
		{
			if (t < m_Delay) return;
			float p = t - m_Delay;
			int loop = m_Duration > 0 ? (int)(p / m_Duration) : 0;
			float local = p - loop * m_Duration;
			if (m_Loops >= 0 && loop >= m_Loops) { loop = m_Loops - 1; local = m_Duration; }
			Apply(loop, local);
		}

		internal abstract void Apply(int loop, float time);

		internal float Eased(float time)
		{
			float x = m_Duration > 0 ? Math.Clamp(time / m_Duration, 0f, 1f) : 1f;
			return m_Ease == Ease.Linear ? x : x * (2 - x);
		}

		internal void Complete()
		{
			m_Completed = true;
			if (m_OnComplete == null) return;
			try { m_OnComplete(); }
			catch (Exception e) { Engine.Log.Add("exception: " + e.GetType().Name + ": " + e.Message); }
		}

		/// <summary>
		/// Kill only takes the tween off the running list; the library's Kill(true) form, which
		/// completes the tween first, is not offered.
		/// </summary>
		public void Kill() => DOTween.s_Running.Remove(this);
	}

	public abstract class Tweener : Tween { }

	sealed class ValueTweener<T> : Tweener
	{
		readonly DOGetter<T> m_Getter;
		readonly DOSetter<T> m_Setter;
		readonly T m_End;
		readonly Func<T, T, float, T> m_Lerp;
		T m_Start;
		bool m_HasStart;

		public ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp)
		{
			m_Getter = getter; m_Setter = setter; m_End = end; m_Duration = duration; m_Lerp = lerp;
		}

		internal override void Apply(int loop, float time)
		{
			if (!m_HasStart) { m_Start = m_Getter(); m_HasStart = true; }
			m_Setter(m_Lerp(m_Start, m_End, Eased(time)));
		}
	}

	sealed class PunchTweener : Tweener
	{
		readonly Transform m_Target;
		readonly Vector3 m_Punch;
		Vector3 m_Start;
		bool m_HasStart;

		public PunchTweener(Transform target, Vector3 punch, float duration) { m_Target = target; m_Punch = punch; m_Duration = duration; m_Ease = Ease.Linear; }

		internal override void Apply(int loop, float time)
		{
			if (!m_HasStart) { m_Start = m_Target.localScale; m_HasStart = true; }
			float x = Eased(time);
			m_Target.localScale = x >= 1f ? m_Start : m_Start + m_Punch * (float)(Math.Sin(x * Math.PI) * (1 - x));
		}
	}

	public sealed class Sequence : Tween
	{
		readonly List<(float start, Tween tween)> m_Items = new List<(float, Tween)>();
		float m_LastStart;
		int m_Loop = -1;

		internal Sequence() { m_Ease = Ease.Linear; }

		public Sequence Append(Tween t)
		{
			DOTween.s_Running.Remove(t);
			m_LastStart = m_Duration;
			m_Items.Add((m_Duration, t));
			m_Duration += t.FullDuration;
			return this;
		}

		public Sequence Join(Tween t)
		{
			DOTween.s_Running.Remove(t);
			m_Items.Add((m_LastStart, t));
			m_Duration = Math.Max(m_Duration, m_LastStart + t.FullDuration);
			return this;
		}

		public Sequence AppendInterval(float interval)
		{
			m_LastStart = m_Duration;
			m_Duration += interval;
			return this;
		}

		internal override void Apply(int loop, float time)
		{
			if (loop != m_Loop)
			{
				m_Loop = loop;
				foreach (var item in m_Items) item.tween.m_Completed = false;
			}
			foreach (var (start, tween) in m_Items.ToList())
			{
				float local = time - start;
				if (local < 0) continue;
				tween.Goto(Math.Min(local, tween.FullDuration));
				if (local >= tween.FullDuration && !tween.m_Completed) tween.Complete();
			}
		}
	}

	public static class DOTween
	{
		internal static readonly List<Tween> s_Running = new List<Tween>();

		static T Start<T>(T t) where T : Tween { s_Running.Add(t); return t; }

		public static Sequence Sequence() => Start(new Sequence());
		public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) =>
			Start(new ValueTweener<int>(getter, setter, endValue, duration, (a, b, x) => (int)Math.Round(a + (b - a) * x)));
		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
			Start(new ValueTweener<float>(getter, setter, endValue, duration, (a, b, x) => a + (b - a) * x));
		public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) =>
			Start(new ValueTweener<Color>(getter, setter, endValue, duration, (a, b, x) =>
				new Color(a.r + (b.r - a.r) * x, a.g + (b.g - a.g) * x, a.b + (b.b - a.b) * x, a.a + (b.a - a.a) * x)));

		internal static Tweener Punch(Transform target, Vector3 punch, float duration) => Start(new PunchTweener(target, punch, duration));

		/// <summary>The engine's part: moves every running tween on by one frame.</summary>
		internal static void Tick(float deltaTime)
		{
			foreach (var t in s_Running.ToList())
			{
				if (!s_Running.Contains(t)) continue;
				t.m_Elapsed += deltaTime;
				t.Goto(t.m_Elapsed);
				if (t.m_Elapsed >= t.FullDuration)
				{
					s_Running.Remove(t);
					t.Complete();
				}
			}
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.m_OnComplete = action; return t; }
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.m_Ease = ease; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.m_Delay = delay; return t; }
		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.m_Loops = loops; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween => t.SetLoops(loops);
	}

	public static class ShortcutExtensions
	{
		/// <summary>
		/// vibrato and elasticity are ignored. The stub makes one linear sine swell that fades back
		/// to the start scale, while the library shakes back and forth vibrato times. With punch
		/// 0.5 and 0.2 s, the scale peaks about 0.29 above start near 0.07 s.
		/// </summary>
		public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1) =>
			DOTween.Punch(target, punch, duration);
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
			Vector3Tween(() => target.localPosition, v => target.localPosition = v, endValue, duration);
		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) =>
			DOTween.To(() => target.localPosition.x, x => target.localPosition = new Vector3(x, target.localPosition.y, target.localPosition.z), endValue, duration);
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
			DOTween.To(() => target.localPosition.y, y => target.localPosition = new Vector3(target.localPosition.x, y, target.localPosition.z), endValue, duration);
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
			Vector3Tween(() => target.localScale, v => target.localScale = v, endValue, duration);

		static Tweener Vector3Tween(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 end, float duration)
		{
			var t = new ValueTweener<Vector3>(getter, setter, end, duration, Vector3.Lerp);
			DOTween.s_Running.Add(t);
			return t;
		}
	}
}
