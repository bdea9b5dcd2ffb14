/*
 * Builds the whole UGUI stack at startup and then acts as a static registry and router for panels.
 * Init creates the event system, an orthographic UI camera, a scaled root canvas and a fixed stack
 * of full-screen layers, so it must run before any other call, because every layer field is null
 * until then. Panels are created lazily, one instance per type name, stored in both m_panelDic and
 * m_panelLoopList, and shown on a chosen layer. Several kinds of panel (content, tip, mask, mini
 * tip, loading, TV) each keep a single slot field, so showing a new one first hides the previous
 * holder. Update, called externally each frame, ticks open panels and the mask timeout.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class UIManager {
	/// <summary>
	/// Seconds before a mask shown by ShowMask is force-hidden by Update; Update subtracts
	/// Time.deltaTime from m_clearWatchDog each frame.
	/// </summary>
	const float CLEAR_MAX_TIME = 8f;
	public static Camera m_uiCamera;

	public static Vector2 m_resolution;
	public static RectTransform m_rootCanvas;
	static RectTransform m_rootLayer;
	static RectTransform m_contentLayer;
	static RectTransform m_contentPopLayer;
	static RectTransform m_tvLayer;	
	static RectTransform m_popLayer;
	static RectTransform m_chatLayer;
	static RectTransform m_labaLayer;
	public static RectTransform m_guideLayer;
	static RectTransform m_tipLayer;
	public static RectTransform m_loadingLayer;
	public static RectTransform m_antiAddictionLayer;

	static BasePanel m_contentPanel;
	static BasePanel m_tvPanel;
	static BasePanel m_labaPanel;
	static BasePanel m_tipPanel;
	static BasePanel m_maskPanel;
	static BasePanel m_miniTipPanel;
	static PanelLoading m_loadingPanel;
	static PanelLoadingWithProBar m_loadingWithProBar;
	/// <summary>
	/// Keyed by the panel class's Type.Name, so each name holds exactly one panel instance, reused
	/// on every later show until a destroy call removes it.
	/// </summary>
	static Dictionary<string, BasePanel> m_panelDic = new Dictionary<string, BasePanel>();//界面列表
    /// <summary>
    /// Holds the same instances as m_panelDic in list form, so Update can iterate them by index;
    /// code that adds to the dictionary adds here too.
    /// </summary>
    static List<BasePanel> m_panelLoopList= new List<BasePanel>();//界面循环列表，用于多个界面同时刷新
	static int m_openDay;
	/// <summary>
	/// Seconds between checks of the calendar day in Update; m_fCalcOtherDayDelta accumulates frame
	/// time toward it.
	/// </summary>
	static float CALC_ORTHER_DAY_DELTA = 5f;
	static float m_fCalcOtherDayDelta = 0f; 
	
	static Texture m_mask_tex;
	/// <summary>
	/// Remaining seconds before the mask is force-cleared; 0 means the countdown is idle.
	/// </summary>
	static float m_clearWatchDog = 0;
	/// <summary>
	/// Number of outstanding ShowMask calls; the mask panel hides only when HideMask brings this
	/// back to 0.
	/// </summary>
	static int	m_count = 0;

	static RectTransform m_tranDropList;
	static RectTransform m_tranDropListNormal;
	static RectTransform m_tranDropListEx;
	static RectTransform m_droplist_arrow;
	/// <summary>
	/// Created once together with the first drop-list frame, along with m_gridLayoutGroup and
	/// m_droplist_arrow, and then reused by later calls.
	/// </summary>
	static DataGrid m_dataGridDropList;
	static GridLayoutGroup m_gridLayoutGroup;
	static System.Action<ItemDropInfo> m_dropListClickCallBack;
	/// <summary>
	/// Array last shown in the drop list, compared by reference so that showing the same array
	/// again closes the list instead.
	/// </summary>
	static ItemDropInfo[] m_lastItemDropInfos;

	public enum Direction {
		Up,
		Down,
		Left,
		Right,
		UpLeft,
		UpRight,
		DownLeft,
		DownRight
	}


	/// <summary>
	/// The UI reference size is fixed at 1280x720 here; the canvas scaler and the windowed branch
	/// of fullScreen both use it.
	/// </summary>
	public static void Init() {
		int width = 1280;
		int height = 720;
		m_resolution = new Vector2(width, height);
		GameObject eventObj = new GameObject("EventSystem");
		eventObj.AddComponent<StandaloneInputModule>();
		eventObj.AddComponent<TouchInputModule>();
		// Adding an input module makes Unity add the EventSystem it requires, which is why
		// GetComponent finds one here without an explicit AddComponent.
		EventSystem eventSystem = eventObj.GetComponent<EventSystem>();
		// Turns off keyboard and gamepad navigation between selectables, so only pointer and touch
		// input drive the UI.
		eventSystem.sendNavigationEvents = false;		
		GameObject.DontDestroyOnLoad(eventObj);

		m_uiCamera = new GameObject("UICamera").AddComponent<Camera>();
		// The camera renders only the UI layers from GameSetting, keeping world objects out of the
		// UI pass.
		m_uiCamera.cullingMask = GameSetting.LAYER_MASK_UI;
		m_uiCamera.orthographic = true;
		initUICameraSize(m_uiCamera);

		// A negative near plane lets the orthographic camera see UI elements on both sides of its
		// position, since the canvas sits at plane distance 0.
		m_uiCamera.nearClipPlane = -100;
		m_uiCamera.farClipPlane = 100;
		m_uiCamera.depth = 10f;
		m_uiCamera.useOcclusionCulling = false;		
		m_uiCamera.backgroundColor = Color.black;
		// Clearing only depth keeps whatever lower-depth cameras drew, so the UI draws on top of
		// the scene instead of over a black background.
		m_uiCamera.clearFlags = CameraClearFlags.Depth;
		GameObject.DontDestroyOnLoad(m_uiCamera.gameObject);
	
		GameObject mCanvasGO = new GameObject("UGUIRootCanvas");	
		mCanvasGO.layer = LayerMask.NameToLayer("UI");
		Canvas canvas = mCanvasGO.AddComponent<Canvas>();
		canvas.renderMode = RenderMode.ScreenSpaceCamera;
		canvas.worldCamera = m_uiCamera;
		canvas.pixelPerfect = false;
		// With planeDistance 0 the canvas sits at the camera's own position, inside the near and
		// far range set above.
		canvas.planeDistance = 0;
		CanvasScaler scaler = mCanvasGO.AddComponent<CanvasScaler>();
		scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
		// Canvas scaling is computed against the 1280x720 reference stored in m_resolution.
		scaler.referenceResolution = m_resolution; 
		scaler.screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
		mCanvasGO.AddComponent<GraphicRaycaster>();
		GameObject.DontDestroyOnLoad(mCanvasGO);
		m_rootCanvas = mCanvasGO.GetRectTransform();

		// Layers are created in this order, root first and loading last; GetLayer maps LayerType
		// values to these fields.
		m_rootLayer = AddLayer("rootLayer");
		m_contentLayer = AddLayer("contentLayer");
		m_contentPopLayer = AddLayer ("contentPopLayer");
		m_popLayer  = AddLayer("popLayer");
		m_tvLayer = AddLayer("tvLayer");
		m_chatLayer = AddLayer("chatLayer");		
		m_labaLayer = AddLayer("labaLayer");
		m_tipLayer = AddLayer("tipLayer");
		m_guideLayer = AddLayer("guideLayer");
		m_antiAddictionLayer = AddLayer("antiaddiction");
		m_loadingLayer = AddLayer("loadingLayer");

		// Day of the month at startup, later compared against the current day in Update.
		m_openDay = TimeUtil.GetNowTime().Day;
		m_fCalcOtherDayDelta = 0f;
		UISystem.Init();
	}

    /// <summary>
    /// Opens the rule panel on the POP layer with a mask, passing ruleTarget as its only parameter.
    /// </summary>
    public static void PopRulePanel(string ruleTarget)
    {
        UIManager.PopPanel<PanelRuleBase>(new object[1] { ruleTarget }, true);
	}

	public static bool fullScreen{
		set{
			if (value == true) {
				// True switches to full screen at the monitor's current resolution; false returns
				// to a 1280x720 window.
				Resolution reso = Screen.currentResolution;
				Screen.SetResolution (reso.width, Screen.currentResolution.height,true);
			} else {
				Screen.SetResolution((int)m_resolution.x, (int)m_resolution.y,false);
			}
		}
		get{
			return Screen.fullScreen;
		}
	}
	
	/// <summary>
	/// Returns null for any LayerType without a case here, or for every value before Init has run.
	/// </summary>
	public static RectTransform GetLayer(LayerType value){
		RectTransform layer = null;
		switch (value) {
			case LayerType.Root:
					layer = m_rootLayer;
					break;
			case LayerType.Content:
					layer = m_contentLayer;
					break;
			case LayerType.ContentPop:
					layer = m_contentPopLayer;
					break;
			case LayerType.TV:
					layer = m_tvLayer;
					break;
			case LayerType.Chat:
					layer = m_chatLayer;
					break;
			case LayerType.Laba:
					layer = m_labaLayer;
					break;
			case LayerType.Tip:
					layer = m_tipLayer;
					break;
			case LayerType.POP:
					layer = m_popLayer;
					break;
			case LayerType.Loading:
					layer = m_loadingLayer;
					break;
            case LayerType.AnitAddiction:
                    layer = UIManager.m_antiAddictionLayer;
                    break;
            case LayerType.Guide:
                    layer = UIManager.m_guideLayer;
                    break;
		}
		return layer;
	}

	/// <summary>
	/// Width-to-height ratios below 1.5 get a larger size so the view grows taller on narrower
	/// screens; for example 4:3 gives 1.333 and a size of 15 / 1.333 = 11.25, while 16:9 gives
	/// 1.778 and a size of 10. At exactly 1.5 both formulas give 10, so the size changes without a
	/// jump.
	/// </summary>
	public static void initUICameraSize(Camera m_camera){
		float Ratio = System.Convert.ToSingle (Screen.width) / System.Convert.ToSingle( Screen.height);  
		if (Ratio < 1.5) {
			m_camera.orthographicSize = 15.0f / (Ratio);
		} else {
			m_camera.orthographicSize = 10;
		}
	}
	
	/// <summary>
	/// Each layer stretches over the whole canvas: anchors run from 0 to 1 and sizeDelta is zero,
	/// so it always matches the canvas size.
	/// </summary>
	static RectTransform AddLayer(string name){
		GameObject obj = new GameObject(name);
		obj.AddComponent<CanvasRenderer>();
		RectTransform rect = obj.AddComponent<RectTransform>();
		rect.anchorMin = Vector2.zero;
		rect.anchorMax = Vector2.one;
		rect.sizeDelta = Vector2.zero;	
		rect.SetUILocation(m_rootCanvas);
		return rect;
	}

	#region 界面栈管理
	public static bool GotoPanel(string panelKeyName, string gameRule = null)
	{
		string [] cmdAry = panelKeyName.Split ('#');
		string mainKey = cmdAry[0];
		return false;
	}

	//设置相机响应点击
	public static void SetClickEvent(GameObject go,bool enableClick ){
		// Adds a CanvasGroup only if the object lacks one; with blocksRaycasts false, clicks pass
		// through the object and all its children.
		var canvasgroup = go.AddMissingComponent<CanvasGroup>();
		canvasgroup.blocksRaycasts = enableClick;
	}

	/// <summary>
	/// Hides only open panels whose transform is a direct child of the given layer, which defaults
	/// to POP; panels nested deeper are left alone.
	/// </summary>
	public static void HideAllPanel(LayerType layer = LayerType.POP)
	{
		RectTransform popLayer = GetLayer (layer);
		foreach (var item in m_panelDic) {
			if (item.Value != null && item.Value.IsOpen () && item.Value.transform != null && item.Value.transform.parent == popLayer)
				item.Value.HidePanel (false);
		}
	}

	/// <summary>
	/// Does nothing when the panel was never created or has been destroyed.
	/// </summary>
	public static void HidePanel<T>() where T : BasePanel , new()
	{
		T panel = GetPanel<T> ();
		if (panel != null) {
			panel.HidePanel (false);
		}
	}

	public static void HidePanel(string panelName)
	{
		BasePanel panel = GetPanel (panelName);
		if (panel != null) {
			panel.HidePanel (false);
		}
	}

	/// <summary>
	/// Shows T as the single content panel on the content layer and returns it, replacing whatever
	/// content panel was shown before.
	/// </summary>
	public static T ShowPanel<T>(params object[] @params) where T : BasePanel , new()
	{
		// Drops the cached blurred screenshot, so the next texture-mask popup captures the screen
		// again with this new content panel visible.
		InvalidMask ();	
		// The two early returns apply only when TypeFilter gives 1 or -1; on either, the panel is
		// not created or shown and the caller gets null.
		int judgeType = TypeFilter (typeof(T));
		if (judgeType == 1) {	//panel在此类型中已被隐藏，则不显示
			return default(T);
		} else if (judgeType == -1) {//panel已在此类型中显示，则直接返回
			return default(T);
		}
		string panelName = typeof(T).Name;
		if (!m_panelDic.ContainsKey (panelName)) {
			m_panelDic.Add (panelName,new T());
			m_panelLoopList.Add (m_panelDic[panelName]);
		}
		// If T is already the content panel it is hidden and shown again, which is how new params
		// reach an open content panel.
		if (m_contentPanel != null) {
			m_contentPanel.HidePanel(false);
		}
		m_contentPanel = m_panelDic [panelName];
		T panel = (m_panelDic [panelName] as T);
		panel.SetParams (@params);
		panel.ShowPanel (m_contentLayer);
		return panel;
	}

	/// <summary>
	/// Unlike the generic overload, an already open panel is left as it is, the params are ignored,
	/// and the panel is not added to m_panelDic.
	/// </summary>
	public static void ShowPanel(BasePanel panel, object[] @params = null)
	{
		if (panel.IsOpen ()) {
			return;
		}
		if (m_contentPanel != null) {
			m_contentPanel.HidePanel(false);
		}
		m_contentPanel = panel;
		m_contentPanel.SetParams (@params);
		m_contentPanel.ShowPanel (m_contentLayer);
	}

	/// <summary>
	/// Shows T on the root layer without params; it does not touch the content slot.
	/// </summary>
	public static void PopRootPanel<T>() where T : BasePanel, new()
	{
		string panelName = typeof(T).Name;
		if (!m_panelDic.ContainsKey(panelName))
		{
			m_panelDic.Add(panelName, new T());
			m_panelLoopList.Add(m_panelDic[panelName]);
		}
		// A second call while the panel is open does nothing.
		if (m_panelDic[panelName].IsOpen())
		{
			return;
		}
		m_panelDic[panelName].ShowPanel(m_rootLayer);
	}

	//全屏界面
	public static T PopPanel<T>(object[] @params = null, bool addMask = false, BasePanel parentPanel = null, LayerType layer = LayerType.POP, float maskAlpha = 0.75f) where T : BasePanel , new()
	{
		// Shows T on a layer, POP by default, without hiding any other panel, so several popups
		// can be open at once.
		string panelName = typeof(T).Name;
		if (!m_panelDic.ContainsKey (panelName)) {
			m_panelDic.Add (panelName,new T());
			m_panelLoopList.Add (m_panelDic[panelName]);
		}
		BasePanel panel = m_panelDic [panelName];
		// The blurred screenshot must exist before ShowPanel runs, so the panel can use it as its
		// backdrop.
		if (panel.isTextureMask) {
			SetupTextureMask ();
		}
		panel.SetParams (@params);	
		panel.ShowPanel (GetLayer(layer), addMask,null,maskAlpha);
		// Links the popup to a parent in both directions: the parent records the child and the
		// child records the parent.
		if (parentPanel != null) {
			parentPanel.AddChildPanel(panel);
			panel.SetParent(parentPanel);
		}
		return panel as T;
	}
    /// <summary>
    /// Builds the blurred screenshot behind texture-mask panels, and only when an open content
    /// panel exists to capture.
    /// </summary>
    static void SetupTextureMask()
    {
        if (m_contentPanel==null || !m_contentPanel.IsOpen())
        {
            return;
        }
        // The social record panel is switched to its small frame before the capture, so the
        // screenshot shows that frame.
        if(IsOpen<PanelSocialRecord>()){		
            GetPanel<PanelSocialRecord>().ShowFrameType(PanelSocialRecord.EnumFrameType.minFrame);	   
        }
        // A non-empty texture name marks the cached blur as current; InvalidMask clears the name
        // to force a new capture.
        if (m_mask_tex != null && !string.IsNullOrEmpty(m_mask_tex.name))
        {
            return;
        }
        // Captures the UI camera over the full screen, so the screenshot holds UI only, since this
        // camera renders UI layers alone.
        Texture texture = MyUtil.CaptureCamera(m_uiCamera, new Rect(0, 0, Screen.width, Screen.height));//截图保存为PNG
        if (m_mask_tex == null)
        {
            // The target texture is allocated once at the screen size of the first capture and
            // reused afterwards.
            m_mask_tex = new Texture2D(texture.width, texture.height, TextureFormat.RGB24, false);
        }
        m_mask_tex.name = m_uiCamera.name + "_capure_blur";
        MyUtil.BlurTexture(texture, m_mask_tex);
        // The raw capture is destroyed once its blurred copy is written into m_mask_tex.
        GameObject.DestroyObject(texture);
    }

    /// <summary>
    /// Marks the cached blur as out of date without freeing the texture; nothing happens if no
    /// capture was made yet.
    /// </summary>
    public static void InvalidMask()
    {
        if (m_mask_tex == null)
        {
            return;
        }
        m_mask_tex.name = string.Empty;
    }
	/// <summary>
	/// Hides every open panel on the POP layer whose GameObject name is not in exceptArray.
	/// </summary>
	public static void HidePopPanelExcept(List<string> exceptArray){
		RectTransform popLayer = GetLayer (LayerType.POP);
		int len = popLayer.childCount;
		Transform panelFrame;
		string panelName;
		for (int i = 0; i < len; i++) {
			panelFrame = popLayer.GetChild (i);
			panelName = panelFrame.gameObject.name;
			// A child's GameObject name is looked up as a panel key, so this only finds panels
			// whose object carries their type name.
			if (exceptArray.IndexOf(panelName)==-1 && IsOpen (panelName)) {				
				GetPanel (panelName).HidePanel (false);				
			}
		}
	}
	
	/// <summary>
	/// Closes the help, setting, rank and matching panels when they are open; every other panel
	/// stays as it is.
	/// </summary>
	public static void HideOtherPanelInBattle(){
		if (IsOpen<PanelHelp> ()) {
			GetPanel<PanelHelp> ().HidePanel (false);
		}
		if (IsOpen<PanelSetting> ()) {
			GetPanel<PanelSetting> ().HidePanel (false);
		}
		if (IsOpen<PanelRank> ()) {
			GetPanel<PanelRank> ().HidePanel (false);
		}
		if (IsOpen<PanelMatching>()){
			GetPanel<PanelMatching> ().HidePanel (false);
		}
	}

	//聊天面板
	public static T PopChatPanel<T>(object[] @params = null, bool addMask = false, BasePanel parentPanel = null) where T : BasePanel , new()
	{
		// Same flow as PopPanel, but always on the chat layer and without the texture-mask step or
		// a mask alpha.
		string panelName = typeof(T).Name;
		if (!m_panelDic.ContainsKey (panelName)) {
			m_panelDic.Add (panelName,new T());
			m_panelLoopList.Add (m_panelDic[panelName]);
		}
		BasePanel panel = m_panelDic [panelName];
		panel.SetParams (@params);		
		panel.ShowPanel (m_chatLayer, addMask);
		if (parentPanel != null) {
			parentPanel.AddChildPanel(panel);
			panel.SetParent(parentPanel);
		}
		return panel as T;
	}

	public static void ShowNoThisFunc (){
		bool isMobilePlatform = Driver.isMobilePlatform;
	}

	//小提示面板
	public static PanelMiniTip ShowMiniTipPanel(MiniTipsData message = null, Vector2 pos = default(Vector2)){
		// Only one mini tip is shown at a time. A null message closes the current tip, and the
		// return value is then the previous tip (now hidden) or null.
		string panelName = typeof(PanelMiniTip).Name;
		if (!m_panelDic.ContainsKey (panelName)) {
			m_panelDic.Add (panelName,new PanelMiniTip());
			m_panelLoopList.Add (m_panelDic[panelName]);
		}
		// Hiding here before the null check already closes the old tip, so the null-message branch
		// below has nothing more to close.
		if (m_miniTipPanel != null) {//同时只显示一个tip面板
			m_miniTipPanel.HidePanel(false);	
		}
		if (message == null) {
			if (m_miniTipPanel != null) {
				m_miniTipPanel.HidePanel(false);
			}
		} else {
			m_miniTipPanel = m_panelDic [panelName];
			m_miniTipPanel.SetParams (message, pos);
			m_miniTipPanel.ShowPanel (m_tipLayer);
		}
		return (m_miniTipPanel as PanelMiniTip);
	}

	/// <summary>
	/// Wraps one fly effect in a one-element array and passes it to the array overload.
	/// </summary>
	public static PanelResFly ShowResFlyPanel(EnumMoney moneyType, 
	                                          Vector3 toPos,
	                                          Vector3 fromPos = default(Vector3),
	                                          EnumAmountType numType = EnumAmountType.middle,
	                                          int num = 0)
	{		
		VoResInfo voRes = new VoResInfo ();
		voRes.aountType = numType;
		voRes.fromPos = fromPos;
		voRes.moneyType = moneyType;
		voRes.toPos = toPos;
		voRes.num = num;
		return ShowResFlyPanel (new VoResInfo[]{voRes});
	}

	//资源飞行面板		
	public static PanelResFly ShowResFlyPanel( VoResInfo[] resAry)
	{
		// The fly panel lives on the tip layer and handles a batch of resources per call.
		string panelName = typeof(PanelResFly).Name;
		if (!m_panelDic.ContainsKey (panelName)) {
			m_panelDic.Add (panelName,new PanelResFly());
			m_panelLoopList.Add (m_panelDic[panelName]);
		}
		BasePanel panel = m_panelDic [panelName];		
		//金币飞行效果		
		panel.SetParams (resAry);
		// An open panel plays the new batch on top of any running effects instead of being
		// reopened; SetParams above still runs in both cases.
		if (panel.IsOpen()) {
			(panel as PanelResFly).showBatchFlyEffect (resAry);
		} else {			
			panel.ShowPanel (m_tipLayer);
		}
		return panel as PanelResFly;
	}

	//获取物品飞行面板
	public static PanelGetItemTips ShowGetItemPanel(EnumMoney type = EnumMoney.none, int num = 1)
	{						
		VoGetItem voItem = new VoGetItem ();
		voItem.moneyType = type;
		voItem.num = num;
		return UIManager.ShowGetItemPanel (new VoGetItem[]{ voItem });
	}

	/// <summary>
	/// Same open-or-append flow as ShowResFlyPanel, but a new panel is shown with a mask.
	/// </summary>
	public static PanelGetItemTips ShowGetItemPanel( VoGetItem[] voAry)
	{
		string panelName = typeof(PanelGetItemTips).Name;
		if (!m_panelDic.ContainsKey (panelName)) {
			m_panelDic.Add (panelName,new PanelGetItemTips());
			m_panelLoopList.Add (m_panelDic[panelName]);
		}
		BasePanel panel = m_panelDic [panelName];
		//获取道具效果				
		panel.SetParams (voAry);
		if (panel.IsOpen()) {
			(panel as PanelGetItemTips).showBatchGetEffect (voAry);
		} else {
			panel.ShowPanel (m_tipLayer, true);
		}
		return panel as PanelGetItemTips;
	}
	/// <summary>
	/// Same flow as ShowGetItemPanel, for the gift variant of the item tips panel.
	/// </summary>
	public static PanelGetGiftItemTips ShowGetGiftItemPanel(VoGetItem[] voAry)
	{
		string panelName = typeof(PanelGetGiftItemTips).Name;
		if (!m_panelDic.ContainsKey(panelName))
		{
			m_panelDic.Add(panelName, new PanelGetGiftItemTips());
			m_panelLoopList.Add(m_panelDic[panelName]);
		}
		BasePanel panel = m_panelDic[panelName];
		//获取道具效果				
		panel.SetParams(voAry);
		if (panel.IsOpen())
		{
			(panel as PanelGetGiftItemTips).showBatchGetEffect(voAry);
		}
		else
		{
			panel.ShowPanel(m_tipLayer, true);
		}
		return panel as PanelGetGiftItemTips;
	}
	//显示聊天表情面板
	public static PanelFaceShow ShowFaceShowPanel(int faceId, Vector3 pos = default(Vector3), float showTime = 3f)
	{				
		VoFaceInfo voface = new VoFaceInfo ();
		voface.faceId = faceId;
		voface.pos = pos;
		voface.showTime = showTime;
		return UIManager.ShowFaceShowPanel (new VoFaceInfo[]{ voface });
	}

	//显示聊天表情面板
	public static PanelFaceShow ShowFaceShowPanel( VoFaceInfo[] faceAry)
	{
		// Same open-or-append flow for chat face effects; each VoFaceInfo carries its face id,
		// position and show time.
		string panelName = typeof(PanelFaceShow).Name;
		if (!m_panelDic.ContainsKey (panelName)) {
			m_panelDic.Add (panelName,new PanelFaceShow());
			m_panelLoopList.Add (m_panelDic[panelName]);
		}
		BasePanel panel = m_panelDic [panelName];
		panel.SetParams (faceAry);
		// While the face panel is open, new faces are passed to showBatchFaceEffect rather than
		// reshowing the panel.
		if (panel.IsOpen()) {
			(panel as PanelFaceShow).showBatchFaceEffect (faceAry);
		} else {
			panel.ShowPanel (m_tipLayer);
		}
		return panel as PanelFaceShow;
	}

	//提示面板
    public static PanelTip ShowTipPanel(string message, System.Action onOk = null, System.Action onCancel = null, bool showCloseBtn = true, bool showCancel = false, string okLabel = null, string cancelLabel = null, float countDownSec = 0, bool secRight = false)
    {
		// A null or empty message returns null before anything is created or hidden, so an open
		// tip stays on screen.
		if (string.IsNullOrEmpty (message))
			return null;
		string panelName = typeof(PanelTip).Name;
		if (!m_panelDic.ContainsKey (panelName)) {
			m_panelDic.Add (panelName,new PanelTip());
			m_panelLoopList.Add (m_panelDic[panelName]);
		}
		// PanelTip and PanelTipMulText share the m_tipPanel slot, so showing either one hides
		// whichever tip is current.
		if (m_tipPanel != null) {
			m_tipPanel.HidePanel(false);
		}
		var param = new TipPanelParams ();
		param.message = message;
		param.onOk = onOk;
		param.onCancel = onCancel;
		param.showCancel = showCancel;
		param.showCloseBtn = showCloseBtn;
		param.okLabel = okLabel;
		param.cancelLabel = cancelLabel;
		param.countDownSec = countDownSec;
		param.secRight = secRight;
		m_tipPanel = m_panelDic [panelName];
		// Texture-mask tips capture the blurred screen before showing, as PopPanel does.
		if (m_tipPanel.isTextureMask) {
			SetupTextureMask ();
		}
		m_tipPanel.SetParams (param);
		m_tipPanel.ShowPanel (m_tipLayer, true);
		return m_tipPanel as PanelTip;
	}
    /// <summary>
    /// Like ShowTipPanel without the empty-message check, the texture-mask step, secRight or a
    /// return value.
    /// </summary>
    public static void ShowTipMulTextPanel(string message, System.Action onOk = null, System.Action onCancel = null, bool showCloseBtn = true, bool showCancel = false, string okLabel = null, string cancelLabel = null, float countDownSec = 0f)
    {
            string panelName = typeof(PanelTipMulText).Name;
            if (!m_panelDic.ContainsKey(panelName))
            {
                m_panelDic.Add(panelName, new PanelTipMulText());
                m_panelLoopList.Add(m_panelDic[panelName]);
            }
            if (m_tipPanel != null)
            {
                m_tipPanel.HidePanel(false);
            }
            TipMulTextPanelParams param = new TipMulTextPanelParams();
            param.message = message;
            param.onOk = onOk;
            param.onCancel = onCancel;
            param.showCancel = showCancel;
            param.showCloseBtn = showCloseBtn;
            param.okLabel = okLabel;
            param.cancelLabel = cancelLabel;
            param.countDownSec = countDownSec;
            m_tipPanel = m_panelDic[panelName];
            m_tipPanel.SetParams(param);
            m_tipPanel.ShowPanel(m_tipLayer, true);
    }

    /// <summary>
    /// Hides whichever tip panel last filled the shared slot.
    /// </summary>
    public static void HideTipPanel()
    {
        if (m_tipPanel != null)
        {
            m_tipPanel.HidePanel(false);
        }
    }

	//遮罩面板
	public static void ShowMask(string message, float clearTime = CLEAR_MAX_TIME)
    {
		// Masks nest: each call adds 1 to m_count and restarts the timeout at clearTime, 8 seconds
		// by default.
		string panelName = typeof(PanelMask).Name;
		if (!m_panelDic.ContainsKey (panelName)) {
			m_panelDic.Add (panelName,new PanelMask ());
			m_panelLoopList.Add (m_panelDic[panelName]);
		}
		if (m_maskPanel != null) {
			m_maskPanel.HidePanel(false);
		}
		m_count ++;
		// If HideMask is not called in time, Update force-clears the mask once this countdown
		// reaches 0.
		m_clearWatchDog = clearTime;
		m_maskPanel = m_panelDic [panelName];
		m_maskPanel.SetParams (message);
		m_maskPanel.ShowPanel (m_tipLayer, true);

	}

	public static void HideMask(){
		m_clearWatchDog = CLEAR_MAX_TIME;
		// The counter never goes below 0. For example, after two ShowMask calls, the first
		// HideMask leaves 1 and the mask stays; the second leaves 0 and hides it.
		m_count = Mathf.Max (0,--m_count);
		if (m_count == 0 && m_maskPanel != null) {
						m_maskPanel.HidePanel (false);
		}
	}

	/// <summary>
	/// resources must not be null, because ToArray is called on it; callBack is passed to the panel
	/// with the array.
	/// </summary>
	public static void ShowLoading(List<ResourceItem> resources, System.Action callBack = null)
	{
		string panelName = typeof(PanelLoading).Name;
		if (!m_panelDic.ContainsKey (panelName)) {
			m_panelDic.Add (panelName,new PanelLoading());
			m_panelLoopList.Add (m_panelDic[panelName]);
		}
		if (m_loadingPanel != null) {
			m_loadingPanel.HidePanel(false);
		}
		m_loadingPanel = m_panelDic [panelName] as PanelLoading;
		// Marked to survive DestroyAllPanel, so the loading screen outlives a full panel purge.
		m_loadingPanel.DontDestroyOnLoad = true;
		m_loadingPanel.SetParams (resources.ToArray (), callBack);
		m_loadingPanel.ShowPanel (m_loadingLayer);
	}

	/// <summary>
	/// Same as ShowLoading for the progress-bar panel, which also survives DestroyAllPanel.
	/// </summary>
	public static void ShowLoadingWithProBar(List<ResourceItem> resoruces, System.Action callBack = null)
	{
		string panelName = typeof(PanelLoadingWithProBar).Name;
		if (!m_panelDic.ContainsKey (panelName)) {
			m_panelDic.Add (panelName,new PanelLoadingWithProBar());
			m_panelLoopList.Add (m_panelDic[panelName]);
		}
		if (m_loadingWithProBar != null) {
			m_loadingWithProBar.HidePanel(false);
		}
		m_loadingWithProBar = m_panelDic [panelName] as PanelLoadingWithProBar;
		m_loadingWithProBar.DontDestroyOnLoad = true;
		m_loadingWithProBar.SetParams (resoruces.ToArray (), callBack);
		// Passes a mask alpha of 1f, where PopPanel's default is 0.75f.
		m_loadingWithProBar.ShowPanel (m_loadingLayer, true, null, 1f);
	}

    /// <summary>
    /// The drop-list resources load once: 0 means not started, 1 loading, 2 loaded.
    /// </summary>
    static int m_dropListPreloadState = 0;//0:no start, 1:loading, 2:loaded
	
	/// <summary>
	/// Opens the list above the target: the offset is half the target's height upward, so a 50-high
	/// target gives (0, 25) with an Up pivot.
	/// </summary>
	public static void ShowDropListUp(ItemDropInfo[] list, System.Action<ItemDropInfo> callBack, UnityEngine.Transform parent, GameObject targetGameObject, float itemWidth = 90, float itemHeight = 50, bool bNormal = true)
    {
		RectTransform targetRect = targetGameObject.GetComponent<RectTransform>();
		ShowDropList(list, callBack, parent, targetRect, new Vector2(0f, targetRect.sizeDelta.y * 0.5f), Direction.Up, itemWidth, itemHeight, bNormal);
	}
	
	/// <summary>
	/// Opens the list below the target, offset half its height downward with a Down pivot.
	/// </summary>
	public static void ShowDropList(ItemDropInfo[] list, System.Action<ItemDropInfo> callBack, UnityEngine.Transform parent, GameObject targetGameObject, float itemWidth = 90, float itemHeight = 50, bool bNormal = true)
	{
		RectTransform targetRect = targetGameObject.GetComponent<RectTransform>();
		ShowDropList(list, callBack, parent, targetRect, new Vector2(0f, targetRect.sizeDelta.y * -0.5f), Direction.Down, itemWidth, itemHeight, bNormal);
	}
	
	public static void ShowDropList(ItemDropInfo[] list, System.Action<ItemDropInfo> callBack, UnityEngine.Transform parent, Transform posTarget, Vector2 offset, Direction dir = Direction.Down, float itemWidth = 90, float itemHeight = 50, bool bNormal = true, bool isTween = false) {

		// The first call starts the load and shows the list from the load callback with that
		// call's arguments.
		if (m_dropListPreloadState == 0) {
			m_dropListPreloadState = 1;
			List<ResourceItem> resources = new List<ResourceItem> {
                new ResourceItem("UI/Common/DropList/DropList", EResType.Atlas, 1, false),
                new ResourceItem("UI/Common/DropList/DropListEx", EResType.Atlas, 1, false),
                new ResourceItem("UI/Common/DropList/ItemDropListRender", EResType.Atlas, 1, false),
				new ResourceItem("UI/Common/DropList/ItemDropListRenderEx", EResType.Atlas, 1, false)
			};

			ResourceItem[] aryRes = resources.ToArray ();
			ResourceManager.LoadMulti (aryRes, null, ()=>{
				m_dropListPreloadState = 2;
				ShowDropListFunc (list, callBack, parent, posTarget,offset,dir,itemWidth,itemHeight,bNormal,isTween);
			});
		} else if (m_dropListPreloadState != 1) {
			ShowDropListFunc (list, callBack, parent, posTarget,offset,dir,itemWidth,itemHeight,bNormal,isTween);
		}
	}
	static void ShowDropListFunc(ItemDropInfo[] list, System.Action<ItemDropInfo> callBack, UnityEngine.Transform parent, Transform posTarget, Vector2 offset, Direction dir = Direction.Down, float itemWidth = 90, float itemHeight = 50, bool bNormal = true, bool isTween = false)
	{
		// An empty list closes the drop list. Passing the same array instance as the one shown
		// also closes it, so a second tap on the same control acts as a toggle.
		if (list.Length == 0 || list == m_lastItemDropInfos)
		{
			HideDropList();
			return;
		}
		// Normal and Ex frames are cached separately; bNormal picks which one this call uses.
		m_lastItemDropInfos = list;
		if (bNormal)
		{
			m_tranDropList = m_tranDropListNormal;
		}
		else
		{
			m_tranDropList = m_tranDropListEx;
		}
		// First use of a frame loads its prefab, finds the Frame child and wires up the grid,
		// arrow and click handling.
		if (m_tranDropList == null)
		{
			if (bNormal)
			{
				m_tranDropListNormal = ResourceManager.LoadUI("UI/Common/DropList/DropList").transform.Find("Frame").gameObject.GetComponent<RectTransform>();
				m_tranDropList = m_tranDropListNormal;
			}
			else
			{
				m_tranDropListEx = ResourceManager.LoadUI("UI/Common/DropList/DropListEx").transform.Find("Frame").gameObject.GetComponent<RectTransform>();
				m_tranDropList = m_tranDropListEx;
			}
			
			m_droplist_arrow = m_tranDropList.Find ("dir_arrow") as RectTransform;
            // The frame's parent carries the sorting component that RebuildAll refreshes at the
            // end of each show.
            SortingOrderRenderer renderer = m_tranDropList.parent.gameObject.AddMissingComponent<SortingOrderRenderer>();
			m_gridLayoutGroup = m_tranDropList.GetComponent<GridLayoutGroup>();
			// Rows come from a DataGrid on the frame; autoSelectFirst is off, so filling it does
			// not fire a selection.
			m_dataGridDropList = m_tranDropList.gameObject.AddComponent<DataGrid>();
			m_dataGridDropList.autoSelectFirst = false;
			if (bNormal)
			{
				m_dataGridDropList.SetItemRender(ResourceManager.LoadUIRef("UI/Common/DropList/ItemDropListRender"), typeof(ItemDropListRender));
			}
			else
			{
				m_dataGridDropList.SetItemRender(ResourceManager.LoadUIRef("UI/Common/DropList/ItemDropListRenderEx"), typeof(ItemDropListRender));
			}
			m_dataGridDropList.onItemSelected = OnItemSelected;
			// A click on the frame's parent closes the list; item clicks go through OnItemSelected
			// instead.
			UGUIClickHandler.Get(m_tranDropList.parent).onPointerClick += (target, evt) => 
			{
				HideDropList();
			};
		}

		// With no parent given, the list is placed on the tip layer; false keeps its local
		// transform values instead of keeping its world position.
		m_tranDropList.parent.SetParent(parent != null ? parent : m_tipLayer, false);
		m_tranDropList.SetAsLastSibling();
		m_tranDropList.parent.gameObject.TrySetActive(true);
		// Width is the item width plus horizontal padding, and height is the vertical padding
		// only. For example, itemWidth 90 and padding of 5 on every side give (100, 10).
		m_tranDropList.sizeDelta = new Vector2(itemWidth, 0) + new Vector2(m_gridLayoutGroup.padding.left + m_gridLayoutGroup.padding.right, m_gridLayoutGroup.padding.top + m_gridLayoutGroup.padding.bottom);
		
		m_gridLayoutGroup.cellSize = new Vector2(itemWidth, itemHeight);
		// The pivot picks which corner or edge sits at the target, so the list grows away from it;
		// Up pivots on the bottom edge, Down on the top edge.
		switch (dir)
		{
			case Direction.Up:
				m_tranDropList.pivot = new Vector2(0.5f, 0f);
				break;
			case Direction.UpLeft:
				m_tranDropList.pivot = new Vector2(0f, 0f);
				break;
			case Direction.UpRight:
				m_tranDropList.pivot = new Vector2(1f, 0f);
				break;
			case Direction.Down:
				m_tranDropList.pivot = new Vector2(0.5f, 1f);
				break;
			case Direction.DownLeft:
				m_tranDropList.pivot = new Vector2(0f, 1f);
				break;
			case Direction.DownRight:
				m_tranDropList.pivot = new Vector2(1f, 1f);
				break;
			// Left and Right use top pivots like DownRight and DownLeft; the arrow step below adds
			// their sideways shift.
			case Direction.Left:
				m_tranDropList.pivot = new Vector2(1f, 1f);
				break;
			case Direction.Right:
				m_tranDropList.pivot = new Vector2(0f, 1f);
				break;
		}
		
		// The arrow shows only for Left and Right and is hidden for every other direction.
		if (m_droplist_arrow != null)
        {
			m_droplist_arrow.gameObject.TrySetActive(dir == Direction.Left || dir == Direction.Right);
            if (dir == Direction.Left)
            {
                // Moves the list 15 to the left and lowers it by the arrow's own y, so the arrow
                // lines up with the target; the arrow sits near the right edge, at 100 / 2 - 5 =
                // 45 for a 100-wide list.
                offset += new Vector2(-15, -m_droplist_arrow.anchoredPosition.y);
				m_droplist_arrow.localScale = new Vector3(1f, 1f, 1f);
				m_droplist_arrow.anchoredPosition = new Vector2(m_tranDropList.sizeDelta.x / 2f - 5f, m_droplist_arrow.anchoredPosition.y);
			}
            else if (dir == Direction.Right)
            {
                offset += new Vector2(15, -m_droplist_arrow.anchoredPosition.y);
				// Right mirrors Left: the shift is +15, the arrow is flipped by an x scale of -1
				// and placed at -45 for a 100-wide list.
				m_droplist_arrow.localScale = new Vector3(-1f, 1f, 1f);
				m_droplist_arrow.anchoredPosition = new Vector2(-(m_tranDropList.sizeDelta.x / 2f - 5f), m_droplist_arrow.anchoredPosition.y);
			}
		}
		
		// The list starts at the target's world position and the offset is then added in anchored
		// units, so the offset respects the pivot set above.
		m_tranDropList.position = posTarget.position;
		m_tranDropList.anchoredPosition += offset;
		// When isTween is true, the list scales up from 0.2 to full size over 0.3 seconds with
		// ease-out.
		if (isTween)
		{
			m_tranDropList.localScale = Vector3.one * 0.2f;
			var twn = TweenScale.Begin(m_tranDropList.gameObject, 0.3f, Vector3.one);
			twn.method = UITweener.Method.EaseOut;
		}
		// Each show replaces the callback, so only the callback from the last call runs on
		// selection.
		m_dropListClickCallBack = callBack;
		m_dataGridDropList.Data = m_lastItemDropInfos;

		SortingOrderRenderer.RebuildAll();
	}
	
	/// <summary>
	/// Clearing m_lastItemDropInfos lets the same array open the list again next time instead of
	/// toggling it shut.
	/// </summary>
	public static void HideDropList()
	{
		m_lastItemDropInfos = null;
		if (m_tranDropList != null && (m_tranDropList.parent != null))
		{
			m_tranDropList.parent.gameObject.TrySetActive(false);
		}
	}

	#endregion

	/// <summary>
	/// Closes the list before the callback runs, so a callback that opens a new drop list is not
	/// hidden straight after.
	/// </summary>
	static void OnItemSelected(object renderData)
	{
		HideDropList();
		if (m_dropListClickCallBack != null)
		{
			m_dropListClickCallBack(renderData as ItemDropInfo);
		}
	}
	/// <summary>
	/// Passes a back action to the current content panel; nothing happens if none is set.
	/// </summary>
	public static void BackPanel(){
	   if (m_contentPanel != null) {	       
	       m_contentPanel.OnBack();
	   }
    }
	//ui基本方法
	//是否创建了界面类型
	public static bool HasPanel<T>() where T : BasePanel , new()
	{
		// True once a panel of this type has been created, even if it is hidden, until a destroy
		// call removes it.
		string panelName = typeof(T).Name;
		return m_panelDic.ContainsKey (panelName);
	}
	//判断界面是否已显示
	public static bool IsOpen<T>() where T : BasePanel , new() 
	{
		// Panels never created count as closed.
		string panelName = typeof(T).Name;
		if (m_panelDic.ContainsKey (panelName)) {
			return m_panelDic[panelName].IsOpen();
		}
		return false;
	}

	public static bool IsOpen(string panelName) 
	{
		if (m_panelDic.ContainsKey (panelName)) {
			return m_panelDic[panelName].IsOpen();
		}
		return false;
	}

	/// <summary>
	/// False when the panel was never created; otherwise the panel's own IsInited result.
	/// </summary>
	public static bool IsInited<T>() where T : BasePanel , new() 
	{
		string panelName = typeof(T).Name;
		if (m_panelDic.ContainsKey (panelName)) {
			return m_panelDic[panelName].IsInited();
		}
		return false;
	}
	//获取uipanel
	public static T GetPanel<T>() where T : BasePanel , new() 
	{
		// Returns null for types never created or already destroyed, so callers check the result
		// before use.
		string panelName = typeof(T).Name;
		if (m_panelDic.ContainsKey (panelName)) {
			return m_panelDic[panelName] as T;
		}
		return null;
	}

	public static BasePanel GetPanel(string panelName) 
	{
		if (m_panelDic.ContainsKey (panelName)) {
			return m_panelDic[panelName];
		}
		return null;
	}
	
	/// <summary>
	/// Battle entry: the play count is updated, screen rotation locked, every panel not marked
	/// DontDestroyOnLoad destroyed, the music switched, then the battle panel shown.
	/// </summary>
	public static void enterBattle(){   
		//reset play number+1
        PlayerSystem.SetEnterBattleNum();
		DeviceInductor.instance.LockScreenRotate (true);
		HideDropList();
		DestroyAllPanel();
		AudioManager.StopBgMusic ();
		AudioManager.PlayBgMusic("fight");
		UIManager.ShowPanel<PanelBattle>();
		// After DestroyAllPanel, a hall panel is still found here only if it was marked
		// DontDestroyOnLoad.
		PanelHall panel = GetPanel<PanelHall>();
		if (panel != null)
		{
			panel.HidePanel(false);
		}
	}
	public static bool IsBattle(){
		if (IsOpen<PanelBattle> ()) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Full-screen chat means the private chat is open, or the hall chat is open and reports
	/// full-screen mode.
	/// </summary>
	public static bool IsFullScreenChat(){
		bool isFull = IsOpen<PanelPrivateChat> ();
		if (!isFull) {
			isFull = IsOpen<PanelHallChat> () && GetPanel<PanelHallChat> ().IsFullScreenMode ();
		}
		return isFull;
	}
	/// <summary>
	/// Does nothing unless the battle panel is open; otherwise it updates counters, unlocks
	/// rotation and sends "ui_settle_end", with the result array when one is given.
	/// </summary>
	public static void ExitBttle(VoResInfo[] voResInfo = null){
		if (!IsBattle ()) {
			return;
		}
		PlayerSystem.SetExitBattleNum();
		WorldManager.ClearMandateCallTimes ();
		DeviceInductor.instance.LockScreenRotate (false);
		if (voResInfo != null) {
			GameDispatcher.Dispatch<VoResInfo[]>("ui_settle_end", voResInfo);
		} else {
			GameDispatcher.Dispatch("ui_settle_end");
		}
	}

	/// <summary>
	/// Closes the drop list, then the hall and hall-battle panels if they are open.
	/// </summary>
	public static void HidePanelHall(){
		HideDropList();
		if (IsOpen<PanelHall> ()) {
			GetPanel<PanelHall> ().HidePanel (false);
		}
		if (IsOpen<PanelHallBattle> ()) {
			GetPanel<PanelHallBattle> ().HidePanel (false);
		}
	}

	public static void BackToPanelHall(){
		HideDropList();
		// The hall opens on the ContentPop layer, while the hall-battle panel becomes the content
		// panel on the layer below it.
		UIManager.PopPanel<PanelHall>(null, false, null, LayerType.ContentPop);
		UIManager.ShowPanel<PanelHallBattle>();
		AudioManager.SetListener (null);
		// The hall music restarts only when a different track is playing, so returning from
		// another hall screen does not cut it off.
		if (AudioManager.GetBGMusicName() != "Hall_1") {
			AudioManager.StopBgMusic ();
			AudioManager.PlayBgMusic("Hall_1");
		}
	}

	/// <summary>
	/// The web build reloads the game through the platform call and returns. A PC build with the
	/// SDK enabled quits. Every other case falls through to the in-client logout below.
	/// </summary>
	public static void BackToLogin(){
        if (Driver.m_platform == EnumPlatform.web)
        {
            PlatformAPI.Call("reloadGame", SdkManager.ConvertGameServerID());
            return;
        }
        else if (Driver.m_platform == EnumPlatform.pc){
			if (SdkManager.Enable) {
				Application.Quit ();
				return;
			}
		}

        // 断开连接  
        Singleton<LoginModel>.Instance.DisConnect(false);//断开连接
        //消息历史存储 清除聊天 数据
        Singleton<ChatModel>.Instance.SaveData(false);//消息历史存储
        // Chat history is saved before it is cleared; doing these in the other order would store
        // empty history.
        Singleton<ChatModel>.Instance.Clear(0);//清除聊天数据

        //数据处理
        WorldManager.singleton.clearGameData(true);		
		// Panels are purged and unused resources collected before the next screen is shown.
		DestroyAllPanel ();
		ResourceManager.GarbageCollect ();
		// The login panel is shown only when Driver.show_login is set; otherwise the background is
		// shown and auto-login runs.
		if (Driver.show_login) {
			ShowPanel<PanelLogin>();
		} else {
			PopRootPanel<PanelBackground>();
			Driver.singleton.AutoLogin (true, 0);
		}
	}
	//销毁无关心的界面
	public static void DestroyAllPanel(){
		// Clears the TV queue, the drop list and the corner boxes before the panels themselves are
		// destroyed.
		ClearTV ();
		HideDropList();
		PanelCornerBox.ClearBox ();
		// A dictionary cannot change during foreach, so panels that must survive are kept aside,
		// the dictionary is cleared, and they are added back.
		List<KeyValue<string, BasePanel>> except = new List<KeyValue<string, BasePanel>>();
		foreach (var item in m_panelDic)
        {
			if(item.Value.DontDestroyOnLoad){
				except.Add(new KeyValue<string, BasePanel> (item.Key, item.Value));
				continue;
			}
			item.Value.DestroyPanel ();		
		}
		// The loop list is rebuilt from the survivors too, so Update stops ticking destroyed
		// panels.
		m_panelDic.Clear ();
		m_panelLoopList.Clear ();
		foreach (var item in except) {
			m_panelDic.Add(item.key, item.value);
			m_panelLoopList.Add(item.value);
		}
		// The content slot is cleared even if the content panel survived, so the next ShowPanel
		// will not hide it first.
		m_contentPanel = null;
		AudioManager.Clear ();
	}
	//销毁已被关闭的界面
	public static void DestroyUnusedPanel(){
		// Destroys closed panels and collects their keys, then removes the keys in a second pass,
		// because removing during the foreach would throw.
		List<string> deleteList = new List<string>();
		foreach (var item in m_panelDic) {
			if(!item.Value.IsOpen()){
				deleteList.Add(item.Key);	
				item.Value.DestroyPanel();
			}
		}
		for (int i = 0; i < deleteList.Count; i++) {
			m_panelDic.Remove(deleteList[i]);
		}
		deleteList.Clear ();
	}

	/// <summary>
	/// Must be called every frame. It checks the day about every 5 seconds, counts down the mask
	/// timeout, and calls Update on panels that are both initialised and open.
	/// </summary>
	public static void Update(){
		m_fCalcOtherDayDelta += Time.deltaTime;
		int nowDay;
		if (m_fCalcOtherDayDelta > CALC_ORTHER_DAY_DELTA) {
			nowDay = TimeUtil.GetNowTime().Day;
			if(nowDay != m_openDay){
				m_openDay = nowDay;
			}
			m_fCalcOtherDayDelta = 0f;
		}
		//控制遮罩超时
		if (m_clearWatchDog > 0) {
			// HideMask sets the countdown back to CLEAR_MAX_TIME, so after a timeout this branch
			// runs again every 8 seconds; with m_count already 0, each run only hides the mask
			// panel again.
			m_clearWatchDog -= Time.deltaTime;
			if (m_clearWatchDog <= 0) {
				m_clearWatchDog = 0;				
				m_count = 0;
				HideMask ();
			}
		}
        // The count is read on every pass, so a panel added during an Update is ticked in the same
        // frame.
        for (int i = 0; i < m_panelLoopList.Count;i++){
            if (m_panelLoopList[i].IsInited () && m_panelLoopList [i].IsOpen ()) {
				 m_panelLoopList[i].Update();
			}
	    }
    }

	/// <summary>
	/// Setting this replaces the content slot without hiding the old panel or showing the new one.
	/// </summary>
	public static BasePanel CurContentPanel{
		get{ return m_contentPanel;}
		set{m_contentPanel = value;}
	}

	private static int TypeFilter (System.Type type)
	{
		return 0;
	}
	
	/// <summary>
	/// The blurred screenshot from the last texture-mask capture, or null before any capture.
	/// </summary>
	public static Texture mask_tex{
		get{return m_mask_tex;}
	}

	#region TV
	/// <summary>
	/// The message joins PanelTv's static queue before any other check, so it is queued even when
	/// the panel is already open and the method returns early.
	/// </summary>
	public static void ShowTv(string message, bool isTopTV = false)
	{
		PanelTv.AddMsg(message, isTopTV);
		string panelName = typeof(PanelTv).Name;
		if (!m_panelDic.ContainsKey(panelName))
		{
			m_panelDic.Add(panelName, new PanelTv());
			m_panelLoopList.Add(m_panelDic[panelName]);
			// Marked on creation, so the TV panel survives DestroyAllPanel.
			m_panelDic[panelName].DontDestroyOnLoad = true;
		}
		if (m_panelDic[panelName].IsOpen())
			return;
		if (m_tvPanel != null)
		{
			m_tvPanel.HidePanel(false);
		}
		m_tvPanel = m_panelDic[panelName];
			m_tvPanel.ShowPanel(m_tvLayer);
			
	}

	/// <summary>
	/// Queues every message in order, then opens the TV panel the same way as the single-message
	/// overload.
	/// </summary>
	public static void ShowTv(List<string> message, bool isTopTV = false)
	{
		int len = message.Count;
		for (int i = 0; i < len; i++)
		{
			PanelTv.AddMsg(message[i], isTopTV);
		}
		string panelName = typeof(PanelTv).Name;
		if (!m_panelDic.ContainsKey(panelName))
		{
			m_panelDic.Add(panelName, new PanelTv());
			m_panelLoopList.Add(m_panelDic[panelName]);
			m_panelDic[panelName].DontDestroyOnLoad = true;
		}
		if (m_panelDic[panelName].IsOpen())
			return;
		if (m_tvPanel != null)
		{
			m_tvPanel.HidePanel(false);
		}
		m_tvPanel = m_panelDic[panelName];
			m_tvPanel.ShowPanel(m_tvLayer);
		
	}

	//光标停止滚动
	public static void ClearTV()
    {
		// Empties the static message queue and hides the TV panel; the panel instance stays
		// registered.
		PanelTv.ClearTv();
		if (m_tvPanel != null)
        {
			m_tvPanel.HidePanel(false);
		}		
	}

    #endregion
}
