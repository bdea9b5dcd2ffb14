// Stand-in for DOTween's DG.Tweening.DOTween (the tween manager), Ease, LoopType and EaseManager: every playing tween
// is advanced once a frame by Time.deltaTime from UnityEngine.EngineLoop.AfterUpdate; finished tweens are killed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear, OutQuad, InBack, OutBack }

	public enum LoopType { Restart, Yoyo }

	public static class DOTween
	{
		static readonly List<Tween> s_tweens = new List<Tween>();

		static DOTween() { EngineLoop.AfterUpdate += Update; }

		public static Sequence Sequence() { return new Sequence(); }

		/// 有正在播放的 tween 作用于 target（或 target 这个 GameObject 上的组件）时为 true
		public static bool IsTweening(object target)
		{
			foreach (Tween t in s_tweens)
				if (t.m_playing && (ReferenceEquals(t.m_target, target) || t.m_target is Component c && ReferenceEquals(c.gameObject, target))) return true;
			return false;
		}

		internal static void Add(Tween t) { s_tweens.Add(t); }
		internal static void Remove(Tween t) { s_tweens.Remove(t); }
		internal static List<Tween> Of(object target) { return s_tweens.FindAll(t => ReferenceEquals(t.m_target, target)); }

		static void Update()
		{
			float dt = Time.deltaTime;
			foreach (Tween t in s_tweens.ToArray())
			{
				if (t.m_killed || !t.m_playing) continue;
				if (t.m_target is UnityEngine.Object o && !o) { t.Kill(); continue; }	// 目标已销毁
				try
				{
					t.m_elapsed += dt;
					t.Goto(t.m_elapsed);
					if (t.m_done) t.Kill();
				}
				catch (Exception e) { Debug.LogException(e); }
			}
		}
	}
}

namespace DG.Tweening.Core.Easing
{
	static class EaseManager
	{
		const float Back = 1.70158f;

		/// t 为 0..1 的进度，返回缓动后的比例
		internal static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.InBack: return t * t * ((Back + 1f) * t - Back);
				case Ease.OutBack: t -= 1f; return t * t * ((Back + 1f) * t + Back) + 1f;
				default: return t * (2f - t);	// OutQuad（默认）
			}
		}
	}
}

// the game imports this namespace (PanelTeamRoom.cs) without using anything from it
namespace DG.Tweening.Plugins.Options { static class NamespaceUse { } }
