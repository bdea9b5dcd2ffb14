// Stand-in for NGUI's UITweener, TweenPosition and TweenScale: a component that, in Update, moves its value from
// `from` to `to` over `duration` seconds (after `delay`), then disables itself and calls its finished callbacks once.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, BounceIn }

	public Method method = Method.Linear;
	public float delay = 0f;
	public float duration = 1f;

	float m_elapsed;
	List<Action> m_onFinished = new List<Action>();

	/// 把 0..1 的进度写到目标上
	protected abstract void OnUpdate(float factor);

	public void SetOnFinished(Action callback) { m_onFinished.Clear(); m_onFinished.Add(callback); }
	public void AddOnFinished(Action callback) { m_onFinished.Add(callback); }

	/// 从头开始播放（Begin 调用）
	protected void Play()
	{
		m_elapsed = 0f;
		enabled = true;
	}

	void Update()
	{
		m_elapsed += Time.deltaTime;
		if (m_elapsed < delay) return;
		float t = duration > 0f ? (m_elapsed - delay) / duration : 1f;
		if (t >= 1f) { Finish(); return; }
		OnUpdate(Ease(t));
	}

	void Finish()
	{
		OnUpdate(1f);
		enabled = false;
		// 回调只调一次；回调里可以再次 Begin 并添加新的回调
		List<Action> callbacks = m_onFinished;
		m_onFinished = new List<Action>();
		foreach (Action a in callbacks) a?.Invoke();
	}

	float Ease(float t)
	{
		switch (method)
		{
			case Method.EaseIn: return 1f - Mathf.Cos(t * Mathf.PI * 0.5f);
			case Method.EaseOut: return Mathf.Sin(t * Mathf.PI * 0.5f);
			case Method.BounceIn: return 1f - Bounce(1f - t);
			default: return t;
		}
	}

	// 落地后弹跳三次，0..1 → 0..1
	static float Bounce(float t)
	{
		const float k = 7.5625f, w = 2.75f;
		if (t < 1f / w) return k * t * t;
		if (t < 2f / w) { t -= 1.5f / w; return k * t * t + 0.75f; }
		if (t < 2.5f / w) { t -= 2.25f / w; return k * t * t + 0.9375f; }
		t -= 2.625f / w;
		return k * t * t + 0.984375f;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public bool worldSpace;

	Vector3 value
	{
		get { return worldSpace ? transform.position : transform.localPosition; }
		set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
	}

	protected override void OnUpdate(float factor) { value = from + (to - from) * factor; }

	/// 让 go 在 duration 秒内从当前位置移到 pos（worldSpace 为 true 时是世界坐标）
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace = false)
	{
		TweenPosition comp = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		comp.worldSpace = worldSpace;
		comp.from = comp.value;
		comp.to = pos;
		comp.duration = duration;
		comp.Play();
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void OnUpdate(float factor) { transform.localScale = from + (to - from) * factor; }

	/// 让 go 在 duration 秒内从当前缩放变到 scale
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
		comp.from = go.transform.localScale;
		comp.to = scale;
		comp.duration = duration;
		comp.Play();
		return comp;
	}
}
