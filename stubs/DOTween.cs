// Stand-in for DOTween (DG.Tweening), own code: transform tweens of scale, local position and
// local rotation with delay, ease, loops and OnComplete, played in scaled time from the host's
// frame. Play and Kill are extension methods that do nothing on null, as the game's scripts
// kill tweens they never made. A tween whose object is destroyed stops silently.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear, InOutCubic }
	public enum LoopType { Restart, Yoyo, Incremental }
	public enum RotateMode { Fast }
	public delegate void TweenCallback();

	public class Tween
	{
		internal Transform target;
		internal Func<Vector3> get;
		internal Action<Vector3> set;
		internal Vector3 end;
		internal bool angles;
		internal bool killed;
		internal float duration;
		Vector3 start, change;
		float delay, elapsed;
		int loops = 1, loop;
		bool begun;
		LoopType loopType;
		/// <summary>
		/// A tween never given SetEase runs linear here, while DOTween's default ease is OutQuad.
		/// </summary>
		Ease ease;
		TweenCallback onComplete;

		public Tween SetEase(Ease e) { ease = e; return this; }
		public Tween SetDelay(float d) { delay = d; return this; }
		// -1 loops forever; 0 plays once, as 1.
		public Tween SetLoops(int count, LoopType type = LoopType.Restart) { loops = count == 0 ? 1 : count; loopType = type; return this; }
		public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

		internal void Update(float dt)
		{
			if (killed) return;
			if (target == null) { killed = true; return; }
			if (delay > 0) { delay -= dt; if (delay > 0) return; dt = -delay; delay = 0; }
			if (!begun)
			{
				begun = true;
				start = get();
				change = end - start;
				if (angles) change = new Vector3(Wrap(change.x), Wrap(change.y), Wrap(change.z));
			}
			elapsed += dt;
			while (elapsed >= duration)
			{
				if (loops != -1 && loop + 1 >= loops) { Complete(); return; }
				loop++;
				elapsed -= duration;
				if (loopType == LoopType.Incremental) start += change;
				if (duration <= 0) break;
			}
			Apply(elapsed / duration);
		}

		internal void Complete()
		{
			if (!begun) { begun = true; start = get(); change = end - start; }
			Apply(1);
			killed = true;
			onComplete?.Invoke();
		}

		void Apply(float t)
		{
			if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1 - t;
			if (ease == Ease.InOutCubic) t = t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 3) / 2;
			set(start + change * t);
		}

		static float Wrap(float a) { a %= 360; return a > 180 ? a - 360 : a < -180 ? a + 360 : a; }
	}

	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();

		internal static Tween Add(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration, bool angles = false)
		{
			Tween t = new Tween { target = target, get = get, set = set, end = end, duration = duration, angles = angles };
			tweens.Add(t);
			return t;
		}

		internal static void Update(float dt)
		{
			foreach (Tween t in tweens.ToArray()) t.Update(dt);
			tweens.RemoveAll(t => t.killed);
		}

		internal static void KillAll() { tweens.ForEach(t => t.killed = true); tweens.Clear(); }
	}

	public static class ShortcutExtensions
	{
		public static Tween DOScale(this Transform t, Vector3 endValue, float duration) =>
			DOTween.Add(t, () => t.localScale, v => t.localScale = v, endValue, duration);
		/// <summary>
		/// snapping is ignored here, while in DOTween true rounds the tweened values to whole
		/// numbers.
		/// </summary>
		public static Tween DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
			DOTween.Add(t, () => t.localPosition, v => t.localPosition = v, endValue, duration);
		public static Tween DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
			DOTween.Add(t, () => t.localEulerAngles, v => t.localEulerAngles = v, endValue, duration, true);
	}

	public static class TweenExtensions
	{
		/// <summary>
		/// Empty here, because every tween runs from Add on; in DOTween, Play resumes a paused
		/// tween.
		/// </summary>
		public static void Play(this Tween t) { }
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t == null || t.killed) return;
			if (complete) t.Complete();
			t.killed = true;
		}
	}
}
