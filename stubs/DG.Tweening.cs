// A small working replacement for DOTween: linear local moves along one axis, run by the frame
// loop, with the state that the yield instructions in src/DG/Tweening read.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public class Tween
	{
		internal Transform target;
		internal AxisConstraint axis;
		internal float from, to, duration;
		bool complete;

		public bool active { get; internal set; } = true;
		public bool playedOnce { get; private set; }

		/// <summary>Elapsed time in the loop.</summary>
		public float position { get; private set; }

		public bool IsComplete() { return complete; }
		public int CompletedLoops() { return complete ? 1 : 0; }

		/// <summary>Starts at the first update, from the value the axis has then, and moves on by the
		/// scaled frame time at each update.</summary>
		internal void Update(float deltaTime)
		{
			if (target == null) { active = false; return; }
			if (!playedOnce)
			{
				playedOnce = true;
				from = axis == AxisConstraint.X ? target.localPosition.x : target.localPosition.y;
			}
			position += deltaTime;
			if (position >= duration)
			{
				position = duration;
				complete = true;
				active = false;
			}
			float value = FloatPlugin.Evaluate(from, to, position, duration);
			Vector3 p = target.localPosition;
			if (axis == AxisConstraint.X) p.x = value; else p.y = value;
			target.localPosition = p;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tween DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return TweenManager.Add(new Tween { target = target, axis = AxisConstraint.X, to = endValue, duration = duration });
		}

		public static Tween DOLocalMoveY(this Transform target, float endValue, float duration)
		{
			return TweenManager.Add(new Tween { target = target, axis = AxisConstraint.Y, to = endValue, duration = duration });
		}
	}
}

namespace DG.Tweening.Core
{
	/// <summary>The live tweens, updated once a frame with the scaled frame time.</summary>
	public static class TweenManager
	{
		static readonly List<Tween> tweens = new List<Tween>();

		internal static Tween Add(Tween t)
		{
			tweens.Add(t);
			return t;
		}

		internal static void Update(float deltaTime)
		{
			foreach (Tween t in tweens.ToArray())
			{
				t.Update(deltaTime);
				if (!t.active) tweens.Remove(t);
			}
		}

		internal static void Clear() { tweens.Clear(); }
	}
}

namespace DG.Tweening.Plugins.Core
{
	/// <summary>Linear interpolation of a float over a duration.</summary>
	public static class FloatPlugin
	{
		public static float Evaluate(float from, float to, float elapsed, float duration)
		{
			return duration <= 0 ? to : from + (to - from) * (elapsed / duration);
		}
	}
}

namespace DG.Tweening.Plugins.Options
{
	/// <summary>The axis a move tween drives.</summary>
	public enum AxisConstraint { X, Y }
}
