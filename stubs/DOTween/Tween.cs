// Stand-in for DOTween's Tween, Tweener and Sequence: a tween is positioned by the time since it started; a Tweener
// writes an eased value between the start value (read when it starts) and its end value, a Sequence drives its
// nested tweens and callbacks on its own timeline. Loops restart or go back and forth (yoyo); -1 loops forever.
using System;
using System.Collections.Generic;
using DG.Tweening.Core.Easing;

namespace DG.Tweening
{
	public abstract class Tween
	{
		internal object m_target;
		internal Ease m_ease = Ease.OutQuad;
		internal int m_loops = 1;
		internal LoopType m_loopType = LoopType.Restart;
		internal Action m_onStart, m_onComplete;
		internal bool m_playing = true, m_killed, m_begun, m_done;
		internal float m_elapsed;	// 顶层 tween 已播放的秒数
		int m_loop;					// 当前所在的第几次循环

		/// 一次循环的时长
		internal abstract float Duration { get; }
		internal float FullDuration { get { return m_loops < 0 ? float.PositiveInfinity : Duration * m_loops; } }

		/// 开始播放时调用（Tweener 在此记下起始值）
		internal virtual void Begin() { }
		/// 把一次循环内 time 秒处的状态写到目标上
		internal abstract void Apply(float time);
		/// 回到起始状态
		internal virtual void Rewind() { m_loop = 0; m_done = false; }
		/// 进入新一次循环
		internal virtual void NewLoop() { }

		/// 跳到开始后 time 秒处，经过开始/结束时调用 OnStart/OnComplete
		internal void Goto(float time)
		{
			if (!m_begun) { m_begun = true; Begin(); m_onStart?.Invoke(); }
			float d = Duration;
			bool end = time >= FullDuration;
			int loop = end ? m_loops - 1 : d > 0f ? (int)(time / d) : 0;
			while (m_loop < loop) { Apply(LoopTime(m_loop, d)); m_loop++; NewLoop(); }
			Apply(LoopTime(loop, end ? d : Math.Min(time - loop * d, d)));
			if (end && !m_done) { m_done = true; m_onComplete?.Invoke(); }
		}

		float LoopTime(int loop, float time) { return m_loopType == LoopType.Yoyo && loop % 2 == 1 ? Duration - time : time; }

		internal void Kill() { m_killed = true; m_playing = false; DOTween.Remove(this); }

		public void Restart(bool includeDelay = true)
		{
			if (m_killed) return;
			Rewind();
			m_elapsed = 0f;
			m_playing = true;
		}
	}

	public class Tweener : Tween
	{
		readonly float m_duration;
		readonly Action m_begin;
		readonly Action<float> m_set;

		/// begin 记下起始值，set 按 0..1 的比例写值
		internal Tweener(object target, float duration, Action begin, Action<float> set)
		{
			m_target = target;
			m_duration = duration;
			m_begin = begin;
			m_set = set;
			DOTween.Add(this);
		}

		internal override float Duration { get { return m_duration; } }
		internal override void Begin() { m_begin(); }
		internal override void Rewind() { if (m_begun) Apply(0f); base.Rewind(); }
		internal override void Apply(float time)
		{
			if (m_target is UnityEngine.Object o && !o) return;
			m_set(m_duration > 0f ? EaseManager.Evaluate(m_ease, time / m_duration) : 1f);
		}
	}

	public sealed class Sequence : Tween
	{
		sealed class Item { public float at; public Tween tween; public Action callback; public bool fired; }
		readonly List<Item> m_items = new List<Item>();

		internal Sequence() { DOTween.Add(this); }

		internal override float Duration
		{
			get
			{
				float d = 0f;
				foreach (Item i in m_items) d = Math.Max(d, i.at + (i.tween != null ? i.tween.FullDuration : 0f));
				return d;
			}
		}

		public Sequence Append(Tween t) { return Insert(Duration, t); }
		public Sequence AppendCallback(Action callback) { m_items.Add(new Item { at = Duration, callback = callback }); return this; }
		public Sequence Insert(float atPosition, Tween t)
		{
			DOTween.Remove(t);	// 由本序列驱动
			m_items.Add(new Item { at = atPosition, tween = t });
			return this;
		}

		internal override void Apply(float time)
		{
			foreach (Item i in m_items.ToArray())
			{
				if (time < i.at) continue;
				if (i.tween == null) { if (!i.fired) { i.fired = true; i.callback?.Invoke(); } }
				else if (!i.tween.m_done) i.tween.Goto(time - i.at);
			}
		}

		internal override void NewLoop() { RewindItems(); }
		internal override void Rewind() { RewindItems(); base.Rewind(); }

		// 倒序复位，使同一目标上最早的 tween 的起始值最后写入
		void RewindItems()
		{
			for (int n = m_items.Count - 1; n >= 0; n--)
			{
				if (m_items[n].tween != null) m_items[n].tween.Rewind();
				m_items[n].fired = false;
			}
		}
	}
}
