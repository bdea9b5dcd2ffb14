// Stand-in for DOTween's shortcut extensions (DOLocalMove, DOFillAmount, DOKill …) and the chained settings
// (SetEase, SetLoops, OnStart, OnComplete, Pause). A shortcut's tween has the component as its target.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		static Tweener To(Component target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
		{
			Vector3 from = Vector3.zero;
			return new Tweener(target, duration, () => from = get(), f => set(from + (end - from) * f));
		}

		static Tweener To(Component target, Func<float> get, Action<float> set, float end, float duration)
		{
			float from = 0f;
			return new Tweener(target, duration, () => from = get(), f => set(from + (end - from) * f));
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return To(target, () => target.position, v => target.position = v, endValue, duration);
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			return To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
		{
			return To(target, () => target.localPosition.x, v => { Vector3 p = target.localPosition; p.x = v; target.localPosition = p; }, endValue, duration);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
		{
			return To(target, () => target.localPosition.y, v => { Vector3 p = target.localPosition; p.y = v; target.localPosition = p; }, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return To(target, () => target.localScale, v => target.localScale = v, Vector3.one * endValue, duration);
		}

		/// 每个轴走最短的角度
		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = Vector3.zero, turn = Vector3.zero;
			return new Tweener(target, duration, () =>
			{
				from = target.localEulerAngles;
				turn = new Vector3(Turn(from.x, endValue.x), Turn(from.y, endValue.y), Turn(from.z, endValue.z));
			}, f => target.localEulerAngles = from + turn * f);
		}

		static float Turn(float from, float to)
		{
			float d = (to - from) % 360f;
			return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
		}

		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
		{
			return To(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration);
		}

		public static Tweener DOFillAmount(this Image target, float endValue, float duration)
		{
			return To(target, () => target.fillAmount, v => target.fillAmount = v, endValue, duration);
		}

		/// 停掉以 target 为目标的 tween；complete 为 true 时先跳到结束
		public static void DOKill(this Component target, bool complete = false)
		{
			foreach (Tween t in DOTween.Of(target))
			{
				if (complete && t.m_loops >= 0) t.Goto(t.FullDuration);
				t.Kill();
			}
		}

		public static void DORestart(this Component target, bool includeDelay = true)
		{
			foreach (Tween t in DOTween.Of(target)) t.Restart(includeDelay);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.m_ease = ease; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween { t.m_loops = loops; t.m_loopType = loopType; return t; }
		public static T OnStart<T>(this T t, Action action) where T : Tween { t.m_onStart = action; return t; }
		public static T OnComplete<T>(this T t, Action action) where T : Tween { t.m_onComplete = action; return t; }
		public static T Pause<T>(this T t) where T : Tween { t.m_playing = false; return t; }
	}
}
