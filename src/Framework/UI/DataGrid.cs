using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 数据列表：挂在列表的内容节点(ScrollRect的content)上，按Data中的每个数据实例化一个项模板，
/// 给项加上ItemRender子类组件并SetData；点击项(或调用Select)时回调onItemSelected。
/// useLoopItems为true时为循环列表：只创建可见区域内的项，滚动时复用。
/// </summary>
public class DataGrid : MonoBehaviour
{
	public delegate void OnDataGridItemSelect(object renderData);

	/// <summary>
	/// 选中项回调，参数为该项的数据
	/// </summary>
	public OnDataGridItemSelect onItemSelected;
	/// <summary>
	/// 设置数据后自动选中第一项
	/// </summary>
	public bool autoSelectFirst = true;
	/// <summary>
	/// 循环列表，只创建可见的项
	/// </summary>
	public bool useLoopItems = false;
	/// <summary>
	/// 点击项时选中该项
	/// </summary>
	public bool useClickEvent = true;

	const float SCROLL_TWEEN_TIME = 0.3f;

	GameObject m_itemRender;
	Type m_renderType;
	string m_itemClickSound;
	object[] m_data;
	object m_selected;
	List<ItemRender> m_itemRenders = new List<ItemRender>();
	List<ItemRender> m_pool = new List<ItemRender>();
	int m_firstIndex = 0;
	bool m_scrollListened = false;
	Coroutine m_scrollTween;

	/// <summary>
	/// 设置项模板和项的渲染类(ItemRender子类)
	/// </summary>
	public void SetItemRender(GameObject itemRender, Type renderType)
	{
		if (m_renderType != renderType || m_itemRender != itemRender)
		{
			ClearRenders();
		}
		m_itemRender = itemRender;
		m_renderType = renderType;
	}

	/// <summary>
	/// 点击项时的音效
	/// </summary>
	public void SetItemClickSound(string sound)
	{
		m_itemClickSound = sound;
	}

	public object[] Data
	{
		get { return m_data; }
		set
		{
			m_data = value;
			m_firstIndex = 0;
			Refresh();
			// 选中的项还在新数据里时保持选中，不再重选
			if (m_selected != null && m_data != null && Array.IndexOf(m_data, m_selected) >= 0)
				return;
			m_selected = null;
			if (autoSelectFirst && m_data != null && m_data.Length > 0)
			{
				SelectItem(m_data[0]);
			}
		}
	}

	/// <summary>
	/// 当前显示的项
	/// </summary>
	public List<ItemRender> ItemRenders
	{
		get { return m_itemRenders; }
	}

	public void Select(int index)
	{
		if (m_data != null && index >= 0 && index < m_data.Length)
		{
			SelectItem(m_data[index]);
		}
	}

	public void Select(object renderData)
	{
		SelectItem(renderData);
	}

	public void SelectItem(object renderData)
	{
		m_selected = renderData;
		if (onItemSelected != null)
		{
			onItemSelected(renderData);
		}
	}

	/// <summary>
	/// 垂直滚动位置，1为顶部，0为底部
	/// </summary>
	public float verticalPos
	{
		get
		{
			ScrollRect scroll = GetScrollRect();
			return scroll != null ? scroll.verticalNormalizedPosition : 0f;
		}
	}

	/// <summary>
	/// 滚动到离开头pos像素的位置
	/// </summary>
	public void ResetScrollPosition(float pos = 0f)
	{
		StopScrollTween();
		ScrollRect scroll = GetScrollRect();
		if (scroll != null)
		{
			scroll.StopMovement();
		}
		SetScrollOffset(pos);
	}

	/// <summary>
	/// 滚动列表使第index项显示在顶端
	/// </summary>
	public void ShowItemOnTop(int index, bool tween = true)
	{
		StopScrollTween();
		float target = Mathf.Clamp(LineOf(index) * CellLength() + PaddingStart(), 0f, MaxScrollOffset());
		if (tween && gameObject.activeInHierarchy)
		{
			m_scrollTween = StartCoroutine(ScrollTo(target));
		}
		else
		{
			SetScrollOffset(target);
		}
	}

	public void ShowItemOnTop(object renderData)
	{
		if (m_data != null)
		{
			ShowItemOnTop(Array.IndexOf(m_data, renderData));
		}
	}

	#region 项的创建与刷新
	void Refresh()
	{
		int count = m_data != null ? m_data.Length : 0;
		int first = 0;
		int last = count;
		if (IsLoop())
		{
			UpdateContentSize(count);
			int visible = Mathf.CeilToInt(ViewLength() / CellLength() + 1) * PerLine();
			first = Mathf.Clamp(Mathf.FloorToInt((ScrollOffset() - PaddingStart()) / CellLength()), 0, Mathf.Max(0, LineOf(count - 1))) * PerLine();
			last = Mathf.Min(count, first + visible);
			m_firstIndex = first;
		}
		int need = Mathf.Max(0, last - first);
		while (m_itemRenders.Count > need)
		{
			ItemRender render = m_itemRenders[m_itemRenders.Count - 1];
			m_itemRenders.RemoveAt(m_itemRenders.Count - 1);
			render.gameObject.SetActive(false);
			m_pool.Add(render);
		}
		for (int i = 0; i < need; i++)
		{
			ItemRender render;
			if (i < m_itemRenders.Count)
			{
				render = m_itemRenders[i];
			}
			else
			{
				render = GetRender();
				m_itemRenders.Add(render);
			}
			render.transform.SetAsLastSibling();
			if (IsLoop())
			{
				PlaceItem(render, first + i);
			}
			render.SetData(m_data[first + i]);
		}
	}

	ItemRender GetRender()
	{
		ItemRender render;
		if (m_pool.Count > 0)
		{
			render = m_pool[m_pool.Count - 1];
			m_pool.RemoveAt(m_pool.Count - 1);
			render.gameObject.SetActive(true);
			return render;
		}
		// 先在根节点激活，保证Awake在SetData之前执行(列表节点可能未激活)
		GameObject go = Instantiate(m_itemRender);
		go.name = m_itemRender.name;
		go.SetActive(true);
		render = go.GetComponent(m_renderType) as ItemRender;
		if (render == null)
		{
			render = go.AddComponent(m_renderType) as ItemRender;
		}
		render.m_owner = this;
		go.transform.SetParent(transform, false);
		if (useClickEvent)
		{
			UGUIClickHandler handler = string.IsNullOrEmpty(m_itemClickSound) ? UGUIClickHandler.Get(go) : UGUIClickHandler.Get(go, m_itemClickSound);
			handler.onPointerClick += OnItemClick;
		}
		return render;
	}

	void ClearRenders()
	{
		foreach (ItemRender render in m_itemRenders)
		{
			Destroy(render.gameObject);
		}
		foreach (ItemRender render in m_pool)
		{
			Destroy(render.gameObject);
		}
		m_itemRenders.Clear();
		m_pool.Clear();
	}

	void OnItemClick(GameObject target, PointerEventData eventData)
	{
		ItemRender render = target.GetComponent<ItemRender>();
		if (render != null)
		{
			SelectItem(render.m_renderData);
		}
	}
	#endregion

	#region 滚动与循环列表布局
	ScrollRect GetScrollRect()
	{
		ScrollRect scroll = GetComponentInParent<ScrollRect>();
		if (scroll != null && !m_scrollListened)
		{
			m_scrollListened = true;
			scroll.onValueChanged.AddListener(OnScrollChanged);
		}
		return scroll;
	}

	void OnScrollChanged(Vector2 pos)
	{
		if (!IsLoop() || m_data == null)
		{
			return;
		}
		int first = Mathf.Clamp(Mathf.FloorToInt((ScrollOffset() - PaddingStart()) / CellLength()), 0, Mathf.Max(0, LineOf(m_data.Length - 1))) * PerLine();
		if (first != m_firstIndex)
		{
			Refresh();
		}
	}

	bool IsVertical()
	{
		ScrollRect scroll = GetScrollRect();
		return scroll == null || scroll.vertical;
	}

	/// <summary>
	/// 能算出项尺寸和可见区域时才按循环列表处理
	/// </summary>
	bool IsLoop()
	{
		return useLoopItems && CellLength() > 0f && ViewLength() > 0f;
	}

	Vector2 CellSize()
	{
		GridLayoutGroup grid = GetComponent<GridLayoutGroup>();
		if (grid != null)
		{
			return grid.cellSize + grid.spacing;
		}
		RectTransform rect = m_itemRender != null ? m_itemRender.transform as RectTransform : null;
		return rect != null ? rect.rect.size : Vector2.zero;
	}

	float CellLength()
	{
		Vector2 size = CellSize();
		return IsVertical() ? size.y : size.x;
	}

	int PerLine()
	{
		GridLayoutGroup grid = GetComponent<GridLayoutGroup>();
		if (grid != null && (grid.constraint == GridLayoutGroup.Constraint.FixedColumnCount && IsVertical()
			|| grid.constraint == GridLayoutGroup.Constraint.FixedRowCount && !IsVertical()))
		{
			return Mathf.Max(1, grid.constraintCount);
		}
		return 1;
	}

	int LineOf(int index)
	{
		return Mathf.Max(0, index) / PerLine();
	}

	float PaddingStart()
	{
		GridLayoutGroup grid = GetComponent<GridLayoutGroup>();
		if (grid == null)
		{
			return 0f;
		}
		return IsVertical() ? grid.padding.top : grid.padding.left;
	}

	float ViewLength()
	{
		ScrollRect scroll = GetScrollRect();
		if (scroll == null)
		{
			return 0f;
		}
		RectTransform view = scroll.viewport != null ? scroll.viewport : scroll.transform as RectTransform;
		return IsVertical() ? view.rect.height : view.rect.width;
	}

	float ContentLength(int count)
	{
		return PaddingStart() * 2 + Mathf.CeilToInt(count / (float)PerLine()) * CellLength();
	}

	float MaxScrollOffset()
	{
		RectTransform content = transform as RectTransform;
		float length = ContentLength(m_data != null ? m_data.Length : 0);
		if (content != null)
		{
			length = Mathf.Max(length, IsVertical() ? content.rect.height : content.rect.width);
		}
		return Mathf.Max(0f, length - ViewLength());
	}

	float ScrollOffset()
	{
		RectTransform content = transform as RectTransform;
		if (content == null)
		{
			return 0f;
		}
		return IsVertical() ? content.anchoredPosition.y : -content.anchoredPosition.x;
	}

	void SetScrollOffset(float offset)
	{
		RectTransform content = transform as RectTransform;
		if (content == null)
		{
			return;
		}
		Vector2 pos = content.anchoredPosition;
		if (IsVertical())
		{
			pos.y = offset;
		}
		else
		{
			pos.x = -offset;
		}
		content.anchoredPosition = pos;
		OnScrollChanged(pos);
	}

	void UpdateContentSize(int count)
	{
		RectTransform content = transform as RectTransform;
		GridLayoutGroup grid = GetComponent<GridLayoutGroup>();
		if (grid != null)
		{
			grid.enabled = false;// 循环列表自己摆放项
		}
		content.SetSizeWithCurrentAnchors(IsVertical() ? RectTransform.Axis.Vertical : RectTransform.Axis.Horizontal, ContentLength(count));
	}

	void PlaceItem(ItemRender render, int index)
	{
		RectTransform rect = render.transform as RectTransform;
		if (rect == null)
		{
			return;
		}
		Vector2 cell = CellSize();
		GridLayoutGroup grid = GetComponent<GridLayoutGroup>();
		float left = grid != null ? grid.padding.left : 0f;
		float top = grid != null ? grid.padding.top : 0f;
		int line = LineOf(index);
		int column = index - line * PerLine();
		rect.anchorMin = new Vector2(0f, 1f);
		rect.anchorMax = new Vector2(0f, 1f);
		rect.pivot = new Vector2(0f, 1f);
		if (IsVertical())
		{
			rect.anchoredPosition = new Vector2(left + column * cell.x, -(top + line * cell.y));
		}
		else
		{
			rect.anchoredPosition = new Vector2(left + line * cell.x, -(top + column * cell.y));
		}
	}

	IEnumerator ScrollTo(float target)
	{
		float start = ScrollOffset();
		float time = 0f;
		while (time < SCROLL_TWEEN_TIME)
		{
			time += Time.deltaTime;
			SetScrollOffset(Mathf.Lerp(start, target, time / SCROLL_TWEEN_TIME));
			yield return null;
		}
		m_scrollTween = null;
	}

	void StopScrollTween()
	{
		if (m_scrollTween != null)
		{
			StopCoroutine(m_scrollTween);
			m_scrollTween = null;
		}
	}
	#endregion
}
