/*
 * Shows short text messages that slide from a given point toward an edge of a parent rect, then
 * destroys them. Init must be called first to set the parent and create the list. PushSlideText
 * builds a hidden Text, sizes it to the parent's width or height, works out a speed that covers
 * the distance in aliveTime seconds, and queues it. Update moves at most WINDOW_SIZE front
 * entries, staggering them. It also removes up to WINDOW_SIZE expired entries from the front each
 * frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISlideText:MonoBehaviour
{
	public enum SLIDE_DIRC
	{
		TOP = 1,
		BOTTOM = 2,
		LEFT = 3,
		RIGHT = 4,
	}

	private class SlideTextInfo
	{
		public GameObject m_goText;
		public float m_aliveTime;
		public float m_fMoveSpeed;
		public SLIDE_DIRC m_direction;
	}

	/// <summary>
	/// Upper bound on both the entries moved and the entries removed per frame.
	/// </summary>
	private const int WINDOW_SIZE = 5;
	private Transform m_Parent;

	private List<SlideTextInfo> m_queueText;
	
	public void Init(Transform parent)
	{
		m_Parent = parent;
		m_queueText = new List<SlideTextInfo>();
	}

	public void PushSlideText(string text, SLIDE_DIRC direction, float xPos, float yPos, Color textColor, int fontSize = 18, float aliveTime = 1f /*1秒钟*/)
	{
		//create
		Text ui = MyUtil.CreateText (m_Parent, Vector2.zero, fontSize, textColor);
		GameObject go = ui.gameObject;

		if (null == go)
		{
			return;
		}
		go.name = "slidetext";

		//先隐藏起来。不然他会出现闪一下。
		go.TrySetActive(false);
		
		RectTransform trans = go.AddMissingComponent<RectTransform>();
		trans.localPosition = new Vector3(xPos, yPos, 0);

		Vector3 scale = trans.localScale;
		scale.x = 1f;
		scale.y = 1f;
		scale.z = 1f;
		trans.localScale = scale;
		// Vertical slides span the parent's width, horizontal ones its height.
		if (direction == SLIDE_DIRC.TOP || direction == SLIDE_DIRC.BOTTOM) {
			Vector2 size = trans.sizeDelta;
			size.x = m_Parent.gameObject.AddMissingComponent<RectTransform>().rect.width;
			trans.sizeDelta = size;
		} else {
			Vector2 size = trans.sizeDelta;
			size.y = m_Parent.gameObject.AddMissingComponent<RectTransform>().rect.height;
			trans.sizeDelta = size;
		}
		ui.alignment = TextAnchor.MiddleCenter;
		ui.text = text;
		
		//插入队列
    	SlideTextInfo textInfo = new SlideTextInfo();
    	textInfo.m_goText = go;
    	textInfo.m_aliveTime = aliveTime;

    	//计算速度
    	if(direction == SLIDE_DIRC.TOP)
    	{
    		//Y外减去内y值 / 存活时间
    		float fOffset = m_Parent.gameObject.AddMissingComponent<RectTransform>().rect.height / 2 - yPos;
    		// Example: parent height 400, yPos 50, TOP, aliveTime 1 gives (200 - 50) / 1 = 150
    		// units per second upward; BOTTOM from the same point gives -250.
    		textInfo.m_fMoveSpeed = fOffset / aliveTime;
    	}else if(direction == SLIDE_DIRC.BOTTOM)
    	{
    		float fOffset = -m_Parent.gameObject.AddMissingComponent<RectTransform>().rect.height / 2 - yPos;
    		textInfo.m_fMoveSpeed = fOffset / aliveTime;
    	}else if(direction == SLIDE_DIRC.LEFT)
    	{
    		float fOffset = -m_Parent.gameObject.AddMissingComponent<RectTransform>().rect.width / 2 - xPos;
    		textInfo.m_fMoveSpeed = fOffset / aliveTime;
    	}else if(direction == SLIDE_DIRC.RIGHT)
    	{
    		float fOffset = m_Parent.gameObject.AddMissingComponent<RectTransform>().rect.width / 2 - xPos;
    		textInfo.m_fMoveSpeed = fOffset / aliveTime;
		}
		textInfo.m_direction = direction;
    	
   		m_queueText.Add(textInfo);
	}

	void Update()
	{
		if (m_queueText == null) {
			return;
		}

		// 移动前面的文本
		for (int i = 0; i < WINDOW_SIZE && i < m_queueText.Count; i++) {
			var info = m_queueText [i];
			// Only entries this loop reaches count down their time and become visible; later ones
			// wait hidden.
			info.m_aliveTime -= Time.deltaTime;
			info.m_goText.TrySetActive (true);
			Transform trans = info.m_goText.AddMissingComponent<Transform>();
			if (info.m_direction == SLIDE_DIRC.TOP || info.m_direction == SLIDE_DIRC.BOTTOM) {
				float y = info.m_fMoveSpeed * Time.deltaTime;
				Vector3 pos = trans.localPosition;
				pos.y = pos.y + y;
				trans.localPosition = pos;
			} else if(info.m_direction == SLIDE_DIRC.LEFT || info.m_direction == SLIDE_DIRC.RIGHT) {
				float x = info.m_fMoveSpeed * Time.deltaTime;
				Vector3 pos = trans.localPosition;
				pos.x = pos.x + x;
				trans.localPosition = pos;
			}
			if (i + 1 >= m_queueText.Count) {
				break;
			}

			var info2 = m_queueText[i + 1];
			// The next entry moves only when its remaining time exceeds this one's by at least 1
			// s, so messages pushed together leave one after another.
			if (info2.m_aliveTime - info.m_aliveTime < 1f) {
				break;
			}
		}

		int madeDisappearNum = 0;
		// 移除队列前面已经消失的消息，每帧最多5个。
		while (madeDisappearNum < WINDOW_SIZE) {
			if (m_queueText.Count > 0) {
				var info = m_queueText [0];
				// 已经消失的那么抛出
				if (info.m_aliveTime > 0f) {
					break;
				}
				info.m_goText.TrySetActive (false);
				info.m_goText.transform.SetParent (null);
				GameObject.Destroy (info.m_goText);
				m_queueText.RemoveAt (0);
			} else {
				// With an empty list this is always true, so the loop ends.
				if (madeDisappearNum >= m_queueText.Count) {
					return;
				}
			}

			madeDisappearNum++;
		}
	}
}
