using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 界面基类。由UIManager创建(new T())并驱动：
/// ShowPanel时先加载预加载资源和界面预制件，实例化到UIManager给出的层中，
/// 首次加载后依次调用 Init(查找子节点) -> InitEvent(注册事件) -> OnShow(显示，参数在m_params中)；
/// HidePanel调用OnHide，DestroyPanel调用OnDestroy并销毁界面对象。
/// Update由UIManager.Update在界面已初始化且打开时每帧调用一次。
/// 子类中以Rec_开头的协议处理函数在界面显示时注册到NetLayer，隐藏或销毁时注销(隐藏的界面不处理协议)。
/// </summary>
public class BasePanel
{
	public enum EnumPanelTweenType
	{
		None,
		ScaleTween
	}

	protected GameObject m_go;
	protected Transform m_tran;
	protected object[] m_params = new object[0];

	/// <summary>
	/// 切换场景/DestroyAllPanel时不销毁
	/// </summary>
	public bool DontDestroyOnLoad = false;

	string m_prefabPath;
	List<ResourceItem> m_preLoadRes = new List<ResourceItem>();
	bool m_loadNoMask = false;
	bool m_isTextureMask = false;
	EnumPanelTweenType m_tweenType = EnumPanelTweenType.None;
	bool m_enableMouseEvent = true;

	bool m_isInited = false;
	bool m_isOpen = false;
	bool m_loading = false;
	bool m_wantShow = false;
	int m_loadVersion = 0;

	RectTransform m_layer;
	bool m_addMask = false;
	float m_maskAlpha = 0.75f;
	System.Action m_showCallBack;
	RawImage m_mask;

	BasePanel m_parentPanel;
	List<BasePanel> m_childPanels = new List<BasePanel>();
	List<System.Action> m_removeListeners = new List<System.Action>();

	#region 子类重写
	public virtual void Init() { }
	public virtual void InitEvent() { }
	public virtual void OnShow() { }
	public virtual void OnHide() { }
	public virtual void OnBack() { }
	public virtual void OnDestroy() { }
	public virtual void Update() { }
	#endregion

	#region 子类构造时设置
	protected void SetPanelPrefabPath(string path)
	{
		m_prefabPath = path;
	}

	/// <summary>
	/// 添加界面打开前要加载的资源，tag为资源标签(ResourceManager按标签清理资源)
	/// </summary>
	protected void AddPreLoadRes(string path, EResType type, int tag = 0)
	{
		m_preLoadRes.Add(new ResourceItem(path, type, tag, false));
	}

	/// <summary>
	/// 加载界面时不显示加载遮罩
	/// </summary>
	protected void SetPanelLoadNoMask(bool value = true)
	{
		m_loadNoMask = value;
	}

	/// <summary>
	/// 使用截屏模糊图作为界面遮罩
	/// </summary>
	protected void SetTextureMask(bool value)
	{
		m_isTextureMask = value;
	}

	protected void SetPanelPanelTween(EnumPanelTweenType type)
	{
		m_tweenType = type;
	}
	#endregion

	public bool isTextureMask
	{
		get { return m_isTextureMask; }
	}

	public Transform transform
	{
		get { return m_tran; }
	}

	/// <summary>
	/// 界面是否响应点击
	/// </summary>
	public bool EnableMouseEvent
	{
		get { return m_enableMouseEvent; }
		set
		{
			m_enableMouseEvent = value;
			if (m_go != null)
			{
				UIManager.SetClickEvent(m_go, value);
			}
		}
	}

	public bool IsOpen()
	{
		return m_isOpen;
	}

	/// <summary>
	/// 逻辑上已打开：已显示或正在加载待显示(ShowPanel之后、HidePanel之前)
	/// </summary>
	public bool IsLogicOpen()
	{
		return m_wantShow;
	}

	public bool IsInited()
	{
		return m_isInited;
	}

	public void SetParams(params object[] args)
	{
		m_params = args ?? new object[0];
	}

	public bool HasParams()
	{
		return m_params != null && m_params.Length > 0;
	}

	public void AddChildPanel(BasePanel panel)
	{
		if (panel != null && panel != this && !m_childPanels.Contains(panel))
		{
			m_childPanels.Add(panel);
		}
	}

	public void SetParent(BasePanel panel)
	{
		m_parentPanel = panel;
	}

	#region 事件
	/// <summary>
	/// 注册GameDispatcher事件，界面销毁时自动注销
	/// (传callback.Invoke：同一回调每次生成的委托相等，注销时能找到)
	/// </summary>
	protected void AddEventListener(string eventName, EventCallback callback)
	{
		GameDispatcher.AddEventListener(eventName, callback.Invoke);
		m_removeListeners.Add(() => GameDispatcher.RemoveEventListener(eventName, callback.Invoke));
	}

	/// <summary>
	/// 带一个字符串参数的事件(可直接传方法名)
	/// </summary>
	protected void AddEventListener(string eventName, EventCallback<string> callback)
	{
		AddEventListener<string>(eventName, callback);
	}

	protected void AddEventListener<T>(string eventName, EventCallback<T> callback)
	{
		GameDispatcher.AddEventListener<T>(eventName, callback.Invoke);
		m_removeListeners.Add(() => GameDispatcher.RemoveEventListener<T>(eventName, callback.Invoke));
	}

	protected void AddEventListener<T1, T2>(string eventName, EventCallback<T1, T2> callback)
	{
		GameDispatcher.AddEventListener<T1, T2>(eventName, callback.Invoke);
		m_removeListeners.Add(() => GameDispatcher.RemoveEventListener<T1, T2>(eventName, callback.Invoke));
	}

	protected void AddEventListener<T1, T2, T3>(string eventName, EventCallback<T1, T2, T3> callback)
	{
		GameDispatcher.AddEventListener<T1, T2, T3>(eventName, callback.Invoke);
		m_removeListeners.Add(() => GameDispatcher.RemoveEventListener<T1, T2, T3>(eventName, callback.Invoke));
	}

	protected void AddEventListener<T1, T2, T3, T4>(string eventName, EventCallback<T1, T2, T3, T4> callback)
	{
		GameDispatcher.AddEventListener<T1, T2, T3, T4>(eventName, callback.Invoke);
		m_removeListeners.Add(() => GameDispatcher.RemoveEventListener<T1, T2, T3, T4>(eventName, callback.Invoke));
	}
	#endregion

	#region 显示/隐藏/销毁
	/// <summary>
	/// 显示界面，未加载时先加载资源。callBack在界面显示(OnShow)之后调用
	/// </summary>
	public void ShowPanel(RectTransform layer, bool addMask = false, System.Action callBack = null, float maskAlpha = 0.75f)
	{
		m_layer = layer;
		m_addMask = addMask;
		m_maskAlpha = maskAlpha;
		m_showCallBack = callBack;
		m_wantShow = true;
		if (m_go != null)
		{
			DoShow();
			return;
		}
		if (m_loading)
		{
			return;
		}
		m_loading = true;
		int version = m_loadVersion;
		bool showMask = !m_loadNoMask;
		if (showMask)
		{
			UIManager.ShowMask("加载中...");
		}
		ResourceManager.LoadMulti(m_preLoadRes.ToArray(), null, () =>
		{
			ResourceManager.LoadUI(m_prefabPath, (go) =>
			{
				if (showMask)
				{
					UIManager.HideMask();
				}
				if (version != m_loadVersion)//加载过程中界面已被销毁
				{
					Object.Destroy(go);
					return;
				}
				OnPanelLoaded(go);
			});
		});
	}

	void OnPanelLoaded(GameObject go)
	{
		m_loading = false;
		m_go = go;
		m_tran = go.transform;
		m_go.name = GetType().Name;
		m_tran.SetParent(m_layer, false);
		Init();
		InitEvent();
		m_isInited = true;
		if (!m_enableMouseEvent)
		{
			UIManager.SetClickEvent(m_go, false);
		}
		if (m_wantShow)
		{
			DoShow();
		}
		else
		{
			m_go.SetActive(false);
		}
	}

	void DoShow()
	{
		m_tran.SetParent(m_layer, false);
		if (m_addMask)
		{
			ShowMask();
		}
		else if (m_mask != null)
		{
			m_mask.gameObject.SetActive(false);
		}
		m_tran.SetAsLastSibling();
		m_go.SetActive(true);
		if (m_tweenType == EnumPanelTweenType.ScaleTween)
		{
			m_tran.localScale = Vector3.one * 0.2f;
			TweenScale.Begin(m_go, 0.3f, Vector3.one).method = UITweener.Method.EaseOut;
		}
		else
		{
			m_tran.localScale = Vector3.one;
		}
		m_isOpen = true;
		NetLayer.AddHandler(this);
		OnShow();
		if (m_isOpen && m_showCallBack != null)
		{
			System.Action callBack = m_showCallBack;
			m_showCallBack = null;
			callBack();
		}
	}

	void ShowMask()
	{
		if (m_mask == null)
		{
			GameObject maskGo = new GameObject(GetType().Name + "Mask");
			maskGo.layer = m_go.layer;
			m_mask = maskGo.AddComponent<RawImage>();
			RectTransform rect = m_mask.rectTransform;
			rect.anchorMin = Vector2.zero;
			rect.anchorMax = Vector2.one;
			rect.sizeDelta = Vector2.zero;
		}
		m_mask.rectTransform.SetParent(m_layer, false);
		m_mask.rectTransform.SetAsLastSibling();
		Texture maskTex = UIManager.mask_tex;
		if (m_isTextureMask && maskTex != null && !string.IsNullOrEmpty(maskTex.name))
		{
			m_mask.texture = maskTex;
			m_mask.color = Color.white;
		}
		else
		{
			m_mask.texture = null;
			m_mask.color = new Color(0, 0, 0, m_maskAlpha);
		}
		m_mask.gameObject.SetActive(true);
	}

	/// <summary>
	/// 隐藏界面，tween为true时有缩放动画的界面播放关闭动画后再隐藏
	/// </summary>
	public void HidePanel(bool tween = true)
	{
		m_wantShow = false;
		m_showCallBack = null;
		if (!m_isOpen)
		{
			return;
		}
		m_isOpen = false;
		NetLayer.RemoveHandler(this);
		BasePanel[] children = m_childPanels.ToArray();
		m_childPanels.Clear();
		foreach (BasePanel child in children)
		{
			child.HidePanel(false);
		}
		if (m_parentPanel != null)
		{
			m_parentPanel.m_childPanels.Remove(this);
			m_parentPanel = null;
		}
		if (m_mask != null)
		{
			m_mask.gameObject.SetActive(false);
		}
		OnHide();
		if (m_isOpen || m_go == null)//OnHide中重新打开或销毁了界面
		{
			return;
		}
		if (tween && m_tweenType == EnumPanelTweenType.ScaleTween && m_go.activeInHierarchy)
		{
			GameObject go = m_go;
			TweenScale.Begin(go, 0.2f, Vector3.one * 0.2f).AddOnFinished(() =>
			{
				if (!m_isOpen && m_go == go)
				{
					go.SetActive(false);
				}
			});
		}
		else
		{
			m_go.SetActive(false);
		}
	}

	/// <summary>
	/// 销毁界面对象，界面类实例仍可再次ShowPanel重新加载
	/// </summary>
	public void DestroyPanel()
	{
		m_wantShow = false;
		m_isOpen = false;
		m_loadVersion++;
		m_loading = false;
		if (m_isInited)
		{
			m_isInited = false;
			foreach (System.Action remove in m_removeListeners)
			{
				remove();
			}
			m_removeListeners.Clear();
			NetLayer.RemoveHandler(this);
			OnDestroy();
		}
		if (m_mask != null)
		{
			Object.Destroy(m_mask.gameObject);
			m_mask = null;
		}
		if (m_go != null)
		{
			Object.Destroy(m_go);
		}
		m_go = null;
		m_tran = null;
	}
	#endregion
}
