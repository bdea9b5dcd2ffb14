using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// UGUI点击事件：单击(带防连点间隔)、双击，点击时播放按钮音效
/// </summary>
public class UGUIClickHandler : MonoBehaviour, IPointerClickHandler
{
	public delegate void PointerEvetCallBackFunc(GameObject target, PointerEventData eventData);

	const float DOUBLE_CLICK_TIME = 0.3f;

	public PointerEvetCallBackFunc onPointerClick;
	public PointerEvetCallBackFunc onDoublePointerClick;

	string m_sound = AudioConst.btnClick;
	float m_clickInterval = 0f;
	float m_lastClickTime = -1000f;
	float m_lastDoubleTime = -1000f;

	public static UGUIClickHandler Get(GameObject go)
	{
		UGUIClickHandler handler = go.GetComponent<UGUIClickHandler>();
		if (handler == null)
		{
			handler = go.AddComponent<UGUIClickHandler>();
		}
		return handler;
	}

	/// <summary>
	/// sound: 点击音效名
	/// </summary>
	public static UGUIClickHandler Get(GameObject go, string sound)
	{
		UGUIClickHandler handler = Get(go);
		handler.m_sound = sound;
		return handler;
	}

	/// <summary>
	/// clickInterval: 两次点击的最小间隔(秒)，间隔内的点击无效
	/// </summary>
	public static UGUIClickHandler Get(GameObject go, float clickInterval)
	{
		UGUIClickHandler handler = Get(go);
		handler.m_clickInterval = clickInterval;
		return handler;
	}

	public static UGUIClickHandler Get(GameObject go, string sound, float clickInterval)
	{
		UGUIClickHandler handler = Get(go, sound);
		handler.m_clickInterval = clickInterval;
		return handler;
	}

	public static UGUIClickHandler Get(Transform tran)
	{
		return Get(tran.gameObject);
	}

	public static UGUIClickHandler Get(Transform tran, string sound)
	{
		return Get(tran.gameObject, sound);
	}

	public static UGUIClickHandler Get(Transform tran, float clickInterval)
	{
		return Get(tran.gameObject, clickInterval);
	}

	public static UGUIClickHandler Get(Transform tran, string sound, float clickInterval)
	{
		return Get(tran.gameObject, sound, clickInterval);
	}

	public bool IsEmpty()
	{
		return onPointerClick == null && onDoublePointerClick == null;
	}

	public void RemoveAllHandler()
	{
		onPointerClick = null;
		onDoublePointerClick = null;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		float now = Time.time;
		if (now - m_lastClickTime < m_clickInterval)
		{
			return;
		}
		bool isDouble = now - m_lastClickTime <= DOUBLE_CLICK_TIME && m_lastClickTime > m_lastDoubleTime;
		m_lastClickTime = now;
		if (onPointerClick != null)
		{
			PlaySound();
			onPointerClick(gameObject, eventData);
		}
		if (isDouble)
		{
			m_lastDoubleTime = now;
			if (onDoublePointerClick != null)
			{
				PlaySound();
				onDoublePointerClick(gameObject, eventData);
			}
		}
	}

	void PlaySound()
	{
		if (!string.IsNullOrEmpty(m_sound))
		{
			AudioManager.PlayUISound(m_sound);
		}
	}
}
