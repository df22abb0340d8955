// Stand-in for the DOTween asset (DG.Tweening, DG.Tweening.Core, DG.Tweening.Plugins.Options), not DOTween itself:
// the DO… shortcuts that the scripts call. The engine stand-in's player loop steps the tweens at the end of each
// frame; a tween starts in the next frame's step, from its target's value then, and moves linearly to its end value
// over its duration (a zero duration lands in that step). A punch shakes around its start and ends there.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
	public enum RotateMode { Fast }

	public enum AxisConstraint { None, X, Y }

	public static class DOTween
	{
		static readonly List<TweenerCore> running = new List<TweenerCore>();
		static readonly List<TweenerCore> made = new List<TweenerCore>();

		internal static void Clear()
		{
			running.Clear();
			made.Clear();
		}

		internal static void Add(TweenerCore tween) => made.Add(tween);

		internal static void Step(float deltaTime)
		{
			List<TweenerCore> starting = made.FindAll(tween => tween.madeInFrame < Time.frame);
			made.RemoveAll(starting.Contains);
			starting.ForEach(tween => tween.Begin());
			running.AddRange(starting);
			running.RemoveAll(tween => tween.Advance(deltaTime));
		}
	}

	public static class ShortcutExtensions
	{
		public static void DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
			Move(target, new Vector3(endValue, 0f, 0f), duration, AxisConstraint.X);

		public static void DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
			Move(target, new Vector3(0f, endValue, 0f), duration, AxisConstraint.Y);

		public static void DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
			Move(target, endValue, duration, AxisConstraint.None);

		public static void DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
			DOTween.Add(new TweenerCore(() => target.localEulerAngles, value => target.localEulerAngles = value, To(endValue), duration, AxisConstraint.None));

		public static void DOScale(this Transform target, Vector3 endValue, float duration) =>
			DOTween.Add(new TweenerCore(() => target.localScale, value => target.localScale = value, To(endValue), duration, AxisConstraint.None));

		/// <summary>Shakes the anchored position by up to punch, vibrato times over the duration, back to where it began.</summary>
		public static void DOPunchAnchorPos(this RectTransform target, Vector2 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false) =>
			DOTween.Add(new TweenerCore(() => new Vector3(target.anchoredPosition.x, target.anchoredPosition.y, 0f),
				value => target.anchoredPosition = new Vector2(value.x, value.y),
				(start, t) => start + new Vector3(punch.x, punch.y, 0f) * ((1f - t) * MathF.Sin(t * vibrato * MathF.PI)), duration, AxisConstraint.None));

		/// <summary>Tweens the image colour's alpha.</summary>
		public static void DOFade(this Image target, float endValue, float duration) =>
			DOTween.Add(new TweenerCore(() => new Vector3(target.color.a, 0f, 0f),
				value => target.color = new Color(target.color.r, target.color.g, target.color.b, value.x), To(new Vector3(endValue, 0f, 0f)), duration, AxisConstraint.X));

		static void Move(Transform target, Vector3 endValue, float duration, AxisConstraint axis) =>
			DOTween.Add(new TweenerCore(() => target.localPosition, value => target.localPosition = value, To(endValue), duration, axis));

		static Func<Vector3, float, Vector3> To(Vector3 endValue) => (start, t) => start * (1f - t) + endValue * t;
	}
}

namespace DG.Tweening.Core
{
	/// <summary>One tween of a vector: its value at each point of its time, from its start value.</summary>
	public sealed class TweenerCore
	{
		readonly Func<Vector3> getter;
		readonly Action<Vector3> setter;
		readonly Func<Vector3, float, Vector3> valueAt;
		readonly float duration;
		readonly VectorOptions options;
		internal readonly int madeInFrame = Time.frame;
		Vector3 startValue;
		float elapsed;

		internal TweenerCore(Func<Vector3> getter, Action<Vector3> setter, Func<Vector3, float, Vector3> valueAt, float duration, AxisConstraint axis)
		{
			this.getter = getter;
			this.setter = setter;
			this.valueAt = valueAt;
			this.duration = duration;
			options = new VectorOptions { axisConstraint = axis };
		}

		internal void Begin() => startValue = getter();

		/// <summary>Writes the value for the time now; true once the tween is over.</summary>
		internal bool Advance(float deltaTime)
		{
			elapsed += deltaTime;
			float t = duration <= 0f ? 1f : Math.Min(1f, elapsed / duration);
			Vector3 value = valueAt(startValue, t);
			Vector3 current = getter();
			if (options.axisConstraint == AxisConstraint.X)
				value = new Vector3(value.x, current.y, current.z);
			else if (options.axisConstraint == AxisConstraint.Y)
				value = new Vector3(current.x, value.y, current.z);
			setter(value);
			return t >= 1f;
		}
	}
}

namespace DG.Tweening.Plugins.Options
{
	/// <summary>Which axis of its target's vector a tween writes; the others keep whatever value they have.</summary>
	public struct VectorOptions
	{
		public AxisConstraint axisConstraint;
	}
}
