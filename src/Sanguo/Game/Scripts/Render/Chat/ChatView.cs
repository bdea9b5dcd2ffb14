/*
 * Shows a scrolling list of chat messages with the newest at index 0 and at the top of the
 * content; each row sits at a y offset equal to the summed heights of the rows before it.
 * SetItemRender must be called first to supply the row prototype and the ChatViewRender type to
 * add. ReShowAllItems keeps up to 30 entries but instances only the first 10. The rest stay as
 * ChatMsgItemVO placeholders until the normalized scroll position goes above 1 and
 * ShowNextGroupItems creates the next batch. AddItem recycles the oldest row once the list is
 * full, Update toggles rows by their distance from the viewport, and LateUpdate eases a new
 * message into view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChatView : MonoBehaviour 
{
	private ScrollRect m_scrollView; 
	private RectTransform m_rectScrollView;
	private RectTransform m_rectContent;
	
	/// <summary>
	/// When the content sits more than 40 units below 0, AddItem keeps the current view instead of
	/// jumping to the new message.
	/// </summary>
	private const float LOCK_HEIGHT = 40.0f;
	    
	/// <summary>
	/// Upper bound on entries; AddItem drops the oldest beyond it.
	/// </summary>
	private int max_show = 30; // 最大显示条目
	
	private readonly List<ChatMsgItemVO> m_list = new List<ChatMsgItemVO>();

	/// <summary>
	/// Fraction of the viewport height used by ShouldItemShow; SetItemShowParameter only accepts
	/// values strictly between 0 and 1.
	/// </summary>
	private float item_show_parameter = 0.5f;
	
	/// <summary>
	/// Batch size for rows instanced at once.
	/// </summary>
	private const float INSTANCE_COUNT_PER_TIME = 10;

	private void Awake()
	{
		m_rectContent = ExtendFuncHelper.GetRectTransform(gameObject);
		m_rectScrollView = ExtendFuncHelper.GetRectTransform(m_rectContent.parent.gameObject);
		m_scrollView = m_rectScrollView.GetComponent<ScrollRect>();
	}
	
	private float m_lastPosY;
	
	private float m_contentHeight;//内容高度
	
	private float m_currentVelocity;

	private bool m_beginTweenToTop;

	private void Update()
	{
		// Visibility is recomputed only on frames where the content has moved.
		if (m_rectContent.anchoredPosition.y == m_lastPosY)
		{
			return;
		}
		
		// A drop in y of less than 20 units since the last frame cancels the pending ease to 0.
		if (m_lastPosY - m_rectContent.anchoredPosition.y > 0 && m_lastPosY - m_rectContent.anchoredPosition.y < 20)
		{
			m_beginTweenToTop = false;
		}
		m_lastPosY = m_rectContent.anchoredPosition.y;

		if(!gameObject.activeInHierarchy)
		{
			return;
		}

		for (int i = 0; i < m_list.Count; i++)
		{
			if (m_list[i].instanced == false)
			{
				continue;
			}
			
			RectTransform itemRect = m_list[i].rect;
			if (itemRect == null)
			{
				continue;
			}
			// Rows that ShowNextGroupItems created inactive become visible here once they are in
			// range.
			bool isShow = ShouldItemShow(itemRect);
			if (isShow != itemRect.gameObject.activeSelf)
			{
				ExtendFuncHelper.TrySetActive(itemRect.gameObject, isShow);
			}
		}

		if (m_scrollView.verticalNormalizedPosition > 1) //往下拉
		{
			ShowNextGroupItems();
		}
	}

	private void LateUpdate()
	{
		// Easing stops when y is near 0, when no ease is pending, or when the whole content fits
		// inside the viewport.
		if (Mathf.Abs(m_rectContent.anchoredPosition.y) < 0.001f || !m_beginTweenToTop || m_rectContent.rect.height <= m_rectScrollView.rect.height)
		{
			m_beginTweenToTop = false;
			return;
		}
		
		Vector2 pos = m_rectContent.anchoredPosition;
		// SmoothDamp uses the ScrollRect's elasticity as its smooth time and unscaled time, so it
		// still runs when timeScale is 0.
		pos.y = Mathf.SmoothDamp(pos.y, 0, ref m_currentVelocity, m_scrollView.elasticity, float.PositiveInfinity, Time.unscaledDeltaTime);
		m_rectContent.anchoredPosition = pos;
	}
	
	public void AddItem(CDChatMsg item)
	{
		ChatViewRender itemRender = null;
		
		// At capacity the oldest entry is removed. If it had a row, that row is reactivated, moved
		// to y 0 and refilled; otherwise a new row is created below.
		if (m_list.Count >= max_show)
		{
			ChatMsgItemVO deleteItem = m_list[m_list.Count - 1];
			
			m_list.RemoveAt(m_list.Count - 1);
			
			if (deleteItem.instanced)
			{
				itemRender = deleteItem.rect.GetComponent<ChatViewRender>();
				// The old height is subtracted before SetData, because SetData recomputes
				// item_height for the new message.
				m_contentHeight -= itemRender.item_height;
				
				ExtendFuncHelper.TrySetActive(itemRender.gameObject, true);
			
				itemRender.rect_trans.SetParent(m_rectContent, false);
			
				itemRender.rect_trans.anchoredPosition = new Vector2(itemRender.rect_trans.anchoredPosition.x, 0);
				itemRender.SetData(item);
			}
		}
		if (itemRender == null)
		{
			itemRender = CreateChatItem(item, true);
		}
		
		m_contentHeight += itemRender.item_height;
		
		m_rectContent.sizeDelta = new Vector2(m_rectContent.sizeDelta.x, m_contentHeight);
		
		Vector2 pos = m_rectContent.anchoredPosition;
		
		// If the user has scrolled away, the content shifts by the new row's height so the visible
		// rows stay put. Otherwise it starts at minus that height and LateUpdate eases it to 0.
		if (m_rectContent.anchoredPosition.y < -LOCK_HEIGHT) 
		{
			m_rectContent.anchoredPosition = new Vector2(pos.x, pos.y - itemRender.item_height);
		}
		else
		{
			m_rectContent.anchoredPosition = new Vector2(pos.x, -itemRender.item_height);
			m_beginTweenToTop = true;
		}
		
		float newHeight = itemRender.item_height;
		// Existing rows are pushed down by the new row's height: for a new row of 100 and rows of
		// 106 and 80, they move to 100 and 206. Placeholders have itemHeight 0 and add nothing.
		for (int i = 0; i < m_list.Count; i++)
		{
			if (m_list[i].rect != null)
			{
				m_list[i].rect.anchoredPosition = new Vector2(m_list[i].rect.anchoredPosition.x, newHeight);
			}
			newHeight += m_list[i].itemHeight;
		}
		
		m_list.Insert(0, new ChatMsgItemVO { data = item, instanced = true, rect = itemRender.rect_trans, itemHeight = itemRender.item_height });
	}
	
	
	public void ReShowAllItems(CDChatMsg[] items)
	{
		this.Clear();
		// Entries from index 10 on are stored as data only.
		for (int i = 0; i < max_show && i < items.Length; i++)
		{
			if (i >= INSTANCE_COUNT_PER_TIME)
			{
				m_list.Add(new ChatMsgItemVO { data = items[i], instanced = false });
				continue; 
			}
			ChatViewRender itemRender = CreateChatItem(items[i], true);
			
			itemRender.rect_trans.anchoredPosition = new Vector2(itemRender.rect_trans.anchoredPosition.x, m_contentHeight);
			m_contentHeight += itemRender.item_height;
			
			m_list.Add(new ChatMsgItemVO { data = items[i], instanced = true, rect = itemRender.rect_trans , itemHeight = itemRender.item_height});
		}
		
		m_rectContent.sizeDelta = new Vector2(m_rectContent.sizeDelta.x, m_contentHeight);
	}

	private void ShowNextGroupItems()
	{
		// Rows are instanced in order, so an instanced last entry means nothing is left to create.
		if (m_list.Count == 0 || m_list[m_list.Count - 1].instanced == true)
		{
			return;
		}
		int pos = -1;
		for (int i = 0; i < m_list.Count; i++)
		{
			if (m_list[i].instanced == true)
			{
				continue;
			}
			if (pos == -1)
			{
				pos = i;
			}
			// Creates up to 10 rows from the first placeholder on, inactive, each appended at the
			// current content height.
			if (i < pos + INSTANCE_COUNT_PER_TIME)
			{
				ChatViewRender itemRender = CreateChatItem(m_list[i].data, false);
				itemRender.rect_trans.anchoredPosition = new Vector2(itemRender.rect_trans.anchoredPosition.x, m_contentHeight);
				m_contentHeight += itemRender.item_height;
				m_list[i].instanced = true;
				m_list[i].rect = itemRender.rect_trans;
				m_list[i].itemHeight = itemRender.item_height;
			}
		}
		if (pos != -1)
		{
			m_rectContent.sizeDelta = new Vector2(m_rectContent.sizeDelta.x, m_contentHeight);
		}
	}
	
	private bool ShouldItemShow(RectTransform itemRect)
	{
		if (itemRect == null)
		{
			return false;
		}
		Vector3 pos = m_rectScrollView.InverseTransformPoint(itemRect.position);
		// Example: with a viewport of 600, parameter 0.5 and a row of 100, the row shows while its
		// y in the scroll view's space is within ±400.
		return Mathf.Abs(pos.y) < item_show_parameter * m_rectScrollView.rect.height + itemRect.rect.height;
	}

	public void SetItemShowParameter(float parameter)
	{
		if (parameter > 0 && parameter < 1)
		{
			item_show_parameter = parameter;
		}
	}
	
	private ChatViewRender CreateChatItem(CDChatMsg item, bool goActive)
	{		
		// The clone is activated before AddComponent so the render's Awake runs and finds its
		// children before SetData computes item_height.
		GameObject go  = UIHelper.Instantiate(_render_prototype);
		
		ExtendFuncHelper.TrySetActive(go, true);
	
		RectTransform rect_trans = go.GetComponent<RectTransform>();
		
		ChatViewRender itemRender = go.AddComponent(_render_type) as ChatViewRender;
		rect_trans.SetParent(m_rectContent, false);
		itemRender.SetData(item);
		
		ExtendFuncHelper.TrySetActive(go, goActive);
		
		return itemRender;
	}

	public void ResetToTop()
	{
		// Sets the normalized vertical position to 0.
		m_scrollView.verticalNormalizedPosition = 0;
	}

	public void Clear()
	{
		for (int i = 0; i < m_list.Count; i++)
		{
			if (m_list[i].rect != null)
			{
				// Placeholders have no rect and nothing to destroy.
				GameObject.Destroy(m_list[i].rect.gameObject);
			}
		}
		m_list.Clear();
		m_contentHeight = 0;
		m_currentVelocity = 0;
		m_beginTweenToTop = false;
		// Clear can run before Awake has cached m_rectContent.
		if (m_rectContent != null)
		{
			m_rectContent.sizeDelta = new Vector2(m_rectContent.sizeDelta.x, m_contentHeight);
		}
	}
	
	private GameObject _render_prototype;
	private Type _render_type;
	
	public void SetItemRender(GameObject prototype,Type type)
	{
		_render_prototype = prototype;
		_render_type = type;
	}
}

public class ChatMsgItemVO
{
	/// <summary>
	/// False while only the data is kept; rect stays null and itemHeight stays 0 until
	/// ShowNextGroupItems creates the row.
	/// </summary>
	public bool instanced;
	public RectTransform rect;
	public float itemHeight;
	public CDChatMsg data;
}
