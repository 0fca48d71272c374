// Small working replacement for DOTween (DG.Tweening): not DOTween itself. Sequences (Append, Join,
// SetLoops with Yoyo), DOScale, DORotate and Rigidbody2D.DOMove run on the engine's frames, from the
// value at their start to the end value over the duration; a tween whose target is destroyed ends.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum LoopType { Restart, Yoyo }

	public enum RotateMode { Fast }

	public class Tween
	{
		internal float duration, elapsed;
		internal int loops = 1;
		internal LoopType loopType;
		bool started;

		internal virtual bool Alive { get { return true; } }
		internal virtual void Begin() { }
		/// <summary>Shows the tween at that time within one loop.</summary>
		internal virtual void Goto(float time) { }

		/// <summary>Moves on by one frame; false once it has finished.</summary>
		internal bool Advance(float dt)
		{
			if (!Alive)
				return false;
			if (!started)
			{
				started = true;
				Begin();
			}
			elapsed += dt;
			float t = Math.Min(elapsed, duration * loops);
			int cycle = duration <= 0 ? 0 : Math.Min((int)(t / duration), loops - 1);
			float local = t - cycle * duration;
			Goto(loopType == LoopType.Yoyo && cycle % 2 == 1 ? duration - local : local);
			return elapsed < duration * loops;
		}
	}

	public class Tweener : Tween
	{
		internal Component target;
		internal Action capture;
		internal Action<float> apply;

		internal override bool Alive { get { return target != null; } }
		internal override void Begin() { capture(); }
		/// <summary>
		/// Values move linearly from start to end, while DOTween's default ease is OutQuad.
		/// </summary>
		internal override void Goto(float time) { apply(duration <= 0 ? 1 : time / duration); }
	}

	public class Sequence : Tween
	{
		readonly List<KeyValuePair<float, Tween>> parts = new List<KeyValuePair<float, Tween>>();
		float lastStart;

		public Sequence Append(Tween t)
		{
			lastStart = duration;
			return Join(t);
		}

		public Sequence Join(Tween t)
		{
			DOTween.active.Remove(t);
			parts.Add(new KeyValuePair<float, Tween>(lastStart, t));
			duration = Math.Max(duration, lastStart + t.duration);
			return this;
		}

		/// <summary>
		/// A loop count below one ends the sequence on its first advance, whereas DOTween treats -1
		/// as endless looping.
		/// </summary>
		public Sequence SetLoops(int loops, LoopType loopType)
		{
			this.loops = loops;
			this.loopType = loopType;
			return this;
		}

		internal override bool Alive { get { return parts.TrueForAll(p => p.Value.Alive); } }
		internal override void Begin() { parts.ForEach(p => p.Value.Begin()); }
		internal override void Goto(float time) { parts.ForEach(p => p.Value.Goto(Math.Max(0, Math.Min(time - p.Key, p.Value.duration)))); }
	}

	public static class DOTween
	{
		internal static readonly List<Tween> active = new List<Tween>();

		static DOTween()
		{
			Engine.frameCallbacks.Add(() => active.RemoveAll(t => !t.Advance(Engine.deltaTime)));
		}

		public static Sequence Sequence() { return Add(new Sequence()); }

		internal static T Add<T>(T tween) where T : Tween
		{
			active.Add(tween);
			return tween;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = target.localScale;
			return DOTween.Add(new Tweener { target = target, duration = duration, capture = () => from = target.localScale,
				apply = p => target.localScale = Vector3.Lerp(from, endValue, p) });
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			Quaternion from = target.rotation;
			return DOTween.Add(new Tweener { target = target, duration = duration, capture = () => from = target.rotation,
				apply = p => target.rotation = Quaternion.Slerp(from, Quaternion.Euler(endValue), p) });
		}

		/// <summary>
		/// snapping is ignored and the transform is set directly; DOTween rounds to whole numbers
		/// when snapping is true and moves the body with Rigidbody2D.MovePosition.
		/// </summary>
		public static Tweener DOMove(this Rigidbody2D target, Vector2 endValue, float duration, bool snapping = false)
		{
			Vector3 from = target.transform.position;
			return DOTween.Add(new Tweener { target = target, duration = duration, capture = () => from = target.transform.position,
				apply = p => target.transform.position = Vector3.Lerp(from, new Vector3(endValue.x, endValue.y, from.z), p) });
		}
	}
}
