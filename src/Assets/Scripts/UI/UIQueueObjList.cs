/*
 * Keeps a vertical stack of at most m_maxQueueSize UI objects inside a frame, each living
 * m_staySeconds before removal. Start, or EnsureInit from any public entry, creates the lists and
 * divides the frame height into one slot per allowed item. PushObj appends an object, pushing out
 * the oldest when full, and ShowQueue moves objects to their slots. Update counts expired entries
 * and PopObjs removes that many from the front, where the oldest sit. Removed ItemRender objects
 * go back to a per-type pool that GetGameObjectRender draws from.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIQueueObj : MonoBehaviour 
{
	public int m_maxQueueSize = 5;
	public int m_staySeconds = 3;
	/// <summary>
	/// Horizontal alignment of slots: 0 left, 1 centre, 2 right, all hanging from the frame's top
	/// edge; other values leave anchor and pivot at zero.
	/// </summary>
	public int m_iLayout = 0;

	private List<QueueItem> m_queueObjList;
	private GameObject m_goTopFrame;

	/// <summary>
	/// Reusable objects keyed by ItemRender subtype name; a key exists only once
	/// GetGameObjectRender has asked for that type.
	/// </summary>
	private Dictionary<string, Queue<GameObject>> _object_pool;

	/// <summary>
	/// One position entry per slot, index 0 at the top; QueueSpaceBuild rebuilds it whenever the
	/// size or the frame changes.
	/// </summary>
	private List<ItemPosInfo> m_itemsPosInfo;

	private class QueueItem
	{
		public GameObject m_go;
		public float      m_liveTime;
	}

	private class ItemPosInfo
	{
	  public Vector2 anchor;
	  public Vector2 pivot;
	  public Vector2 anchoredPosition;
	  public Vector2 sizeDelta;
	  public Vector3 localScale;
	}

	public T GetGameObjectRender<T>(GameObject prototype) where T:ItemRender
	{
        Queue<GameObject> obj = null;
		_object_pool.TryGetValue (typeof(T).Name, out obj);
		if (null == obj) {
			obj = new Queue<GameObject> ();
			_object_pool.Add (typeof(T).Name, obj);
		}

		GameObject inst = null;
		// Only an empty pool clones the prototype, and only a fresh clone gets its own Canvas
		// component.
		if (obj.Count == 0) {
			inst = UIHelper.Instantiate (prototype);
			inst.AddComponent<Canvas> ();
		} else {
			inst = obj.Dequeue ();
		}

		if (inst.activeSelf == false) {
			inst.TrySetActive (true);
		}

		return inst.AddMissingComponent<T> ();
	}

	public int maxqueuesize
	{
		set{
			EnsureInit();
			int old = m_maxQueueSize;
			m_maxQueueSize = value;
			//重建间距
			if(old != m_maxQueueSize){
				QueueSpaceBuild();
				if(m_queueObjList.Count > m_maxQueueSize){
					// Shrinking below the current count drops the oldest extras; PopObjs re-lays
					// out the rest itself, so ShowQueue is called only in the other branch.
					PopObjs( m_queueObjList.Count - m_maxQueueSize);
				}else{
					ShowQueue(false);
				}
			}
		}
		get{
			return m_maxQueueSize;
		}
	}

	public GameObject framegameobject
	{
		set{
			EnsureInit();
			m_goTopFrame = value;
			QueueSpaceBuild();
			if(m_queueObjList.Count > m_maxQueueSize){
				PopObjs( m_queueObjList.Count - m_maxQueueSize);
			}else{
				ShowQueue(false);
			}
		}
	}

	public UIQueueObj() {
		// The pool is made here rather than in Start so GetGameObjectRender works before Start has
		// run.
		_object_pool = new Dictionary<string, Queue<GameObject>> ();
	}

	//在场景中放置一个 Canvas . 长宽定制.包含此脚本, 这样串联的控制就这里.
	public void Start()
	{
		// This guard lets EnsureInit run Start early from a property or PushObj; Unity's own later
		// Start call then returns without resetting the list.
		if (null != m_queueObjList) {
			return;
		}
		m_itemsPosInfo = new List<ItemPosInfo> ();
		m_queueObjList = new List<QueueItem>();
		m_goTopFrame = gameObject;

		QueueSpaceBuild();
	}

	private void EnsureInit()
	{
		if (null == m_queueObjList) {
			Start();
		}
	}

	private void QueueSpaceBuild()
	{
		RectTransform transform = m_goTopFrame.GetComponent<RectTransform> ();
		if (null == transform) {
			transform = m_goTopFrame.AddComponent<RectTransform> ();
		}
		float frameheight = transform.sizeDelta.y;

		// Example: a frame 300 high with 5 slots gives 60 per slot, placing slots at y = 0, -60,
		// -120, -180 and -240 from the top.
		float objheight = frameheight / m_maxQueueSize;
		// Surplus entries are trimmed from the end when the size shrinks.
		if (m_itemsPosInfo.Count > m_maxQueueSize) {
			int removeCount = m_itemsPosInfo.Count - m_maxQueueSize;
			m_itemsPosInfo.RemoveRange (m_itemsPosInfo.Count - removeCount, removeCount);
		}

		Vector2 anchor = new Vector2();
		Vector2 pivot = new Vector2();

		if(m_iLayout == 0)
		{
			anchor.x = 0f;
			anchor.y = 1f;
			pivot.x = 0f;
			pivot.y = 1f;
		}
		else if(m_iLayout == 1)
		{
			anchor.x = 0.5f;
			anchor.y = 1f;
			pivot.x = 0.5f;
			pivot.y = 1f;
		}
		else if(m_iLayout == 2)
		{
			anchor.x = 1f;
			anchor.y = 1f;
			pivot.x = 1f;
			pivot.y = 1f;
		}

		// 重建存储信息
		int count = m_itemsPosInfo.Count;
		// Existing entries are updated in place and missing ones appended, so the list ends with
		// exactly m_maxQueueSize entries.
		for (int i = 0; i < m_maxQueueSize; i++) {
			ItemPosInfo info = null;
			if (i < count) {
			  info = m_itemsPosInfo [i];
			} else {
			  info = new ItemPosInfo ();
			}
			info.anchor = anchor;
			info.pivot = pivot;
			info.anchoredPosition = new Vector2 (0f, -(i * objheight));
			info.localScale = new Vector3 (1f, 1f, 1f);;
			if (i >= count) {
				m_itemsPosInfo.Add (info);
			}
		}
	}

	public void PushObj(GameObject go)
	{
		EnsureInit();
		//如果已达到最大个数, 先弹出超限的
		if(m_queueObjList.Count >= m_maxQueueSize)
		{
			//计算超限的个数
			int calcPopCount = m_queueObjList.Count - m_maxQueueSize + 1;
			//强制删除的队列前面的个数
			PopObjs(calcPopCount);
			//重新添加
			QueueItem item = new QueueItem();
			// After the pop the list holds max - 1 items, so the new item takes the last slot,
			// e.g. index 4 with a maximum of 5; ShowQueue(true) positions only this item.
			item.m_go= go;
			item.m_liveTime = m_staySeconds;
			m_queueObjList.Add(item);

			//重新计算一次位置
			ShowQueue(true);

		}else{
			//未超限可以直接添加.
			QueueItem item = new QueueItem();
			item.m_go= go;
			item.m_liveTime = m_staySeconds;
			m_queueObjList.Add(item);

			//重新计算一次位置
			ShowQueue(true);
		}
	}

	public void PushTextInfo(string strInfo, Color textColor, int fontSize = 18)
	{
		GameObject go = new GameObject("Info");
		Text text = MyUtil.CreateText (go.transform, new Vector2 (-80f, 0f), fontSize, textColor);
		text.horizontalOverflow = HorizontalWrapMode.Overflow;
		text.alignment = TextAnchor.MiddleRight;
		text.text = strInfo;

		PushObj (go);
	}

	//弹出
	private void PopObjs(int num)
	{
		while(num > 0)
		{
			// Asking for more than the list holds just stops removing once it is empty; the
			// remaining items are laid out afterwards.
			if(m_queueObjList.Count > 0)
			{
				RecycleGameObject(m_queueObjList[0]);
				m_queueObjList.RemoveAt(0);
			}
			num --;
		}

		ShowQueue(false);
	}

	private void RecycleGameObject(QueueItem item)
	{
		if (null == item || null == item.m_go) {
			return;
		}

		item.m_go.layer = GameSetting.LAYER_VALUE_DEFAULT;
		ItemRender render = item.m_go.GetComponent<ItemRender>();
		if (null != render ) {
			Queue<GameObject> queue;
			_object_pool.TryGetValue(render.GetType().Name, out queue);
            // Pooled only when GetGameObjectRender has made a queue for this render type and that
            // queue holds fewer than 10; otherwise the object is destroyed.
            if (null != queue && queue.Count < 10)
            {
                queue.Enqueue(item.m_go);
            }
            else {
                Destroy(item.m_go);
            }
		} else {
			Destroy (item.m_go);
		}
		// The entry is cleared so it no longer points at a pooled or destroyed object.
		item.m_go = null;
		item.m_liveTime = 0f;
	}

	//重新布局GameObject
	private void ShowQueue(bool bAppend)
	{
		// Full pass: each item takes the slot matching its list index, so after removals
		// everything shifts up one slot per removed item.
		if(!bAppend)
		{
			int i = 0;
			foreach (QueueItem item in m_queueObjList)
			{
				GameObject go = item.m_go;
				go.layer = GameSetting.LAYER_VALUE_UI;
				if (go.activeSelf == false) {
					go.TrySetActive (true);
				}
				if (go.transform.parent != m_goTopFrame.transform) {
					go.transform.SetParent(m_goTopFrame.transform);
				}

				RectTransform trans = go.GetComponent<RectTransform>();
				if (null == trans) {
				  trans = go.AddComponent<RectTransform>();
				}
				ItemPosInfo info = m_itemsPosInfo [i];
				trans.anchorMin = info.anchor;
				trans.anchorMax = info.anchor;
				trans.pivot = info.pivot;
				trans.anchoredPosition = info.anchoredPosition;
				trans.localScale = info.localScale;
				i++;
			}
		}
		else
		{
			//增加了一个. 直接加到上面. 随着不断的增加.删除超限的, 剩下的重新布局. 那么下标是从0开始了.
			int i = m_queueObjList.Count - 1;
			// The append pass moves only the newest item, into slot Count - 1; earlier items keep
			// their slots.
			GameObject go = m_queueObjList [m_queueObjList.Count - 1].m_go;
			ItemPosInfo info = m_itemsPosInfo [i];
			go.layer = GameSetting.LAYER_VALUE_UI;
			if (go.activeSelf == false) {
				go.TrySetActive (true);
			}
			if (go.transform.parent != m_goTopFrame.transform) {
				go.transform.SetParent (m_goTopFrame.transform);
			}
			RectTransform trans = go.AddMissingComponent<RectTransform>();
			trans.anchorMin = info.anchor;
			trans.anchorMax = info.anchor;
			// Assignments are skipped when the value already matches.
			if (trans.pivot != info.pivot) trans.pivot = info.pivot;
			if (trans.anchoredPosition != info.anchoredPosition) trans.anchoredPosition = info.anchoredPosition;
			if (trans.localScale != info.localScale) trans.localScale = info.localScale;
		}
	}
	
	private void Update()
	{
		int overtime = 0;
		if(null != m_queueObjList)
		{
			foreach(QueueItem item in m_queueObjList)
			{
				// Every entry loses the frame time each frame; entries at or below zero are
				// counted, and that many are popped from the front.
				item.m_liveTime -= Time.deltaTime;
				if(item.m_liveTime <= 0f)
				{
					overtime++;
				}
			}	
			
			if(overtime > 0)
			{
				PopObjs(overtime);
			}
		}
	}
}
