/*
 * Lets the player pick a room tier for one game mode. OnShow reads the mode and three button
 * positions from its parameters, filters the mode's areas from config by the player's level and
 * beans, and picks a quick-play default. UpdateView then fills the DataGrid, and ShowListTween
 * animates a mode button and the list into view. Clicking an item or the quick button enters the
 * game with the area id modulo 100, and in team mode it also requests a team. Clicking the
 * background plays the animation in reverse and closes the panel after 0.4 s.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 选择场次简化版界面<br/>
/// 主要用于微信平台<br/>
/// </summary>
public class PanelSelectAreaMini : BasePanel
{
    #region 脚本工具生成的代码
    private Button _back_btn;
    private Button _quick_btn;
    private DataGrid _area_list;
    #endregion

    /// <summary>单个场次item</summary>
    public class AreaItemMini : ItemRender
    {
        private Image _face_img;
        private Text _desc_txt;
        private IconText _desc_txt2;
        private Image _mark_img;
        private Text _charge_txt;

        public TDGameArea data { get { return m_renderData as TDGameArea; } }

        public override void Awake()
        {
            _face_img = transform.Find("face").GetComponent<Image>();
            _desc_txt = transform.Find("desc_txt").GetComponent<Text>();
            _charge_txt = transform.Find("charge_txt").GetComponent<Text>();
            _desc_txt2 = GameObjectHelper.GetComponent<IconText>(transform.Find("desc_txt2").gameObject);

            _mark_img = transform.Find("Mark").GetComponent<Image>();

            UGUIUpDownHandler.Get(gameObject).onPointerDown += OnDownHandler;
            UGUIUpDownHandler.Get(gameObject).onPointerUp += OnUpHandler;
        }

        protected override void OnSetData(object data)
        {
            TDGameArea _data = this.data;
            // Locked case: shows the unopened sprite and hides the three texts. UpdateView pads
            // short lists with null, and that padding ends up here.
            if (_data == null || _data.id == 0) //锁定
            {
                ExtendFuncHelper.SetSprite(_face_img, ResourceManager.LoadSprite("Hall", "G_unopen"));
                _face_img.SetNativeSize();
                ExtendFuncHelper.TrySetActive(_desc_txt.gameObject, false);
                ExtendFuncHelper.TrySetActive(_desc_txt2.gameObject, false);
                ExtendFuncHelper.TrySetActive(_charge_txt.gameObject, false);
                return;
            }

            // The sprite tier is id % 100, plus one for type-2 areas. For example, id 101 gives 1
            // (new), id 102 gives 2 (junior) and id 103 gives 3 (high); a type-2 id ending in 00
            // gives 1.
            int jieCi = 0;
            if (_data.type == 2) jieCi = 1; //新手场接次为0

            if (_data.id % 100 + jieCi == 1) ExtendFuncHelper.SetSprite(_face_img, ResourceManager.LoadSprite("Hall", "G_new"));
            else if (_data.id % 100 + jieCi == 2) ExtendFuncHelper.SetSprite(_face_img, ResourceManager.LoadSprite("Hall", "G_junior"));
            else ExtendFuncHelper.SetSprite(_face_img, ResourceManager.LoadSprite("Hall", "G_high"));
            _face_img.SetNativeSize();

            ExtendFuncHelper.TrySetActive(_desc_txt.gameObject, true);
            ExtendFuncHelper.TrySetActive(_desc_txt2.gameObject, true);

            _desc_txt.text = _data.ante.ToString();
            // The requirement line is the bean icon markup, then the condition formatted by
            // MyUtil.FomatStringNum, then the suffix text.
            _desc_txt2.text = StringUtility.Contact("{@@@,icon_bean}", MyUtil.FomatStringNum(_data.condition), "以上");
            _charge_txt.text = _data.charge + "";
        }

        /// <summary>
        /// Releasing always sets the scale back to 0.8, the size the list tween leaves items at,
        /// even on locked items.
        /// </summary>
        private void OnUpHandler(GameObject target, PointerEventData evt)
        {
            this.transform.localScale = Vector3.one * 0.8f;
        }

        private void OnDownHandler(GameObject target, PointerEventData evt)
        {
            // Locked items do not shrink when pressed.
            if (data == null || data.id == 0) return;
            this.transform.localScale = Vector3.one * 0.9f;
        }

        //显示选中或者未选中
        public void SetSelected(bool value)
        {
            // Toggles the Mark child. UpdateView sets it true only for the quick-play default.
            ExtendFuncHelper.TrySetActive(_mark_img.gameObject, value);
        }
    }

    #region 属性
    /// <summary>
    /// _area_data holds the filtered areas in config order. _auto_data is the quick-play default,
    /// and it is null when the player's beans meet no area's condition.
    /// </summary>
    private EnumGameMode _mode;
    private TDGameArea[] _area_data;
    private TDGameArea _auto_data;
    private GameObject _btn_help;

    private GameObject m_btnFree;//自由场按钮
    private GameObject m_btnTeam;//组队场按钮
    private GameObject m_btnStage;//比赛场按钮
    private GameObject m_goBg;//背景

    private GameObject m_goGridContent; //grid容器

    /// <summary>
    /// Positions of the three hall mode buttons, read from OnShow parameters 1 to 3. When a show
    /// leaves a parameter out, the value from the previous show is kept.
    /// </summary>
    private Vector3 m_posBtnFree = new Vector3();
    private Vector3 m_posBtnTeam = new Vector3();
    private Vector3 m_posBtnStage = new Vector3();

    /// <summary>
    /// The buttons tween to the team button's position shifted 11.5 units down on y.
    /// </summary>
    private Vector3 m_offsetPos = new Vector3(0, -11.5f, 0);
    private Vector3 m_endPos = new Vector3(); //移动的目标位置

    #endregion

    #region 函数

    //构造函数（资源预加载）
    public PanelSelectAreaMini()
    {
        SetPanelPrefabPath("UI/Hall/PanelSelectAreaMini");
        AddPreLoadRes("UI/Hall/PanelSelectAreaMini", EResType.UI);
        AddPreLoadRes("Atlas/Hall", EResType.Atlas);
        SetPanelLoadNoMask(true);
    }

    //初始化引用组件的第一次出现 
    public override void Init()
    {
        _back_btn = m_tran.Find("back_btn").GetComponent<Button>();
        // The back button stays hidden, so the panel is left through the background click instead.
        ExtendFuncHelper.TrySetActive(_back_btn.gameObject, false);
        _quick_btn = m_tran.Find("quick_btn").GetComponent<Button>();
        // The Render child is a template: it is deactivated and handed to a DataGrid that is added
        // at runtime.
        GameObject _area_data_render = m_tran.Find("ScrollDataGrid/content/Render").gameObject;
        ExtendFuncHelper.TrySetActive(_area_data_render, false);
        _area_list = m_tran.Find("ScrollDataGrid/content").gameObject.AddComponent<DataGrid>();
        _area_list.autoSelectFirst = false;
        _area_list.SetItemRender(_area_data_render, typeof(AreaItemMini));
        _area_list.onItemSelected = this.OnItemClick;

        _btn_help = m_tran.Find("BtnHelp").gameObject;

        m_btnFree = m_tran.Find("BtnFree").gameObject;
        m_btnTeam = m_tran.Find("BtnTeam").gameObject;
        m_btnStage = m_tran.Find("BtnStage").gameObject;
        m_goGridContent = m_tran.Find("ScrollDataGrid").gameObject;
        m_goBg = m_tran.Find("Bg").gameObject;
    }

    //初始化所有UI元素绑定事件 
    public override void InitEvent()
    {
        UGUIClickHandler.Get(_back_btn.gameObject).onPointerClick += delegate (GameObject target, PointerEventData eventData)
        {
            this.HidePanel();
        };

        UGUIClickHandler.Get(_quick_btn.gameObject).onPointerClick += this.OnQuickBtnClick;
        UGUIClickHandler.Get(_btn_help).onPointerClick += this.OnClickBtnHelp;

        // A background click collapses the list, and ShowListTween(false) then closes the panel.
        UGUIClickHandler.Get(m_goBg, "soundModeClose").onPointerClick += delegate (GameObject target, PointerEventData eventData)
        {
            ShowListTween(false);
        };
    }

    //每次从后台切换到显示状态调用
    public override void OnShow()
    {
        _mode = EnumGameMode.free; //默认自由场

        // Parameters are [mode, free button position, team button position, stage button
        // position]. m_endPos is recomputed only here, so a show without parameters reuses the
        // last value.
        if (HasParams())
        {
            _mode = m_params.Length > 0 ? (EnumGameMode)m_params[0] : _mode;

            if (m_params.Length > 1)
            {
                m_posBtnFree = (Vector3)m_params[1];
            }

            if (m_params.Length > 2)
            {
                m_posBtnTeam = (Vector3)m_params[2];
            }

            if (m_params.Length > 3)
            {
                m_posBtnStage = (Vector3)m_params[3];
            }

            m_endPos = m_posBtnTeam + m_offsetPos;
        }

        int limitBattle = Configtb_system_param.AreaNewHandLevelLimit; //获取体验初级场的前置等级条件
        TDGameArea[] agas = ConfigManager.GetConfig<Configtb_game>().GetAreasByMode(_mode);
        // Row 103's bean condition decides whether the player is still limited to the new-player
        // areas.
        TDGameArea newHand = ConfigManager.GetConfig<Configtb_game>().GetLine(103); //获得新手的场次数据
        if (_mode == EnumGameMode.free) //是否为自由场
        {
            List<TDGameArea> mList = new List<TDGameArea>();
            // Without row 103, OnShow stops here, so the list and the tween from the previous show
            // are not refreshed.
            if (newHand == null) return; //新手场数据不存在则返回,避免空引用
            for (int i = 0; i < agas.Length; i++)  //牌场名
            {
                bool condition1 = PlayerSystem.playerData.nLevel < limitBattle;  //对比体验初级场等级前置
                bool condition2 = PlayerSystem.playerData.nBeans < newHand.condition; //对比体验初级场条件
                // A player who is below both the level limit and row 103's condition keeps only
                // areas 101 and 102. Anyone else keeps every area except 101.
                if (condition1 && condition2) //未达到体验初级场条件时强制创建新手场
                {
                    if (agas[i].id == 101 || agas[i].id == 102) mList.Add(agas[i]);
                }
                else
                {
                    if (agas[i].id != 101) mList.Add(agas[i]);
                }
            }
            _area_data = mList.ToArray();
        }
        else _area_data = agas;

        int index = -1;
        // newHand is dereferenced only in free mode, where a null row has already returned,
        // because && stops at the mode test.
        if (_mode == EnumGameMode.free && PlayerSystem.playerData.nLevel < limitBattle && PlayerSystem.playerData.nBeans < newHand.condition)
        {
            // For a restricted player the default is the first kept area, whichever of 101 and 102
            // comes first in config order.
            index = 0;
        }
        else
        {
            // Both branches accept beans at or above the condition, so the scan picks the last
            // affordable area in config order. For example, 5000 beans against conditions [1000,
            // 3000, 10000] picks index 1, and fewer than 1000 beans leaves index at -1.
            for (int i = _area_data.Length - 1; i >= 0; i--) //选择金豆足够的最高场次
            {
                if (PlayerSystem.playerData.nBeans > _area_data[i].condition)
                {
                    index = i;
                    break;
                }
                else if (PlayerSystem.playerData.nBeans >= _area_data[i].condition)
                {
                    index = i;
                    break;
                }
            }
        }

        // A null default makes the quick button show the low-bean tip.
        _auto_data = index == -1 ? null : _area_data[index];

        UpdateView();

        ShowListTween();
    }

    /// <summary>
    /// 移动场次和选择的的tween动画
    /// </summary>
    private void ShowListTween(bool isShow = true)
    {
        // Showing: one button is placed at the team position and tweened over 0.4 s to m_endPos,
        // and meanwhile the list is re-enabled with its item animation.
        if (isShow)
        {

            showAreaItemEffect(false); //隐藏
            modeBtnShow(false); //隐藏模式按钮

            ExtendFuncHelper.TrySetActive(m_btnStage, false);
            if (_mode == EnumGameMode.free)
            {
                ExtendFuncHelper.TrySetActive(m_btnFree, true);
                ExtendFuncHelper.TrySetActive(m_btnTeam, false);

                // Free mode uses the free button but starts it from the team button's position, so
                // the button for either mode slides from the same place.
                m_btnFree.transform.position = m_posBtnTeam;
                TweenPosition.Begin(m_btnFree, 0.4f, m_endPos, true).method = UITweener.Method.EaseOut;
            }
            else
            {
                m_btnTeam.transform.position = m_posBtnTeam;

                ExtendFuncHelper.TrySetActive(m_btnFree, false);
                ExtendFuncHelper.TrySetActive(m_btnTeam, true);

                TweenPosition.Begin(m_btnTeam, 0.4f, m_endPos, true).method = UITweener.Method.EaseOut;
            }

            showAreaItemEffect(true); //显示
            ExtendFuncHelper.TrySetActive(m_goBg, true); //显示背景

        }
        else
        {
            // Collapsing: all three buttons start at m_endPos with alpha 1 and tween over 0.4 s
            // back to their stored positions.
            ExtendFuncHelper.TrySetActive(m_goBg, false); //隐藏背景

            showAreaItemEffect(false); //隐藏

            MyUtil.SetGoAlpha(m_btnFree, 1f);
            MyUtil.SetGoAlpha(m_btnTeam, 1f);

            ExtendFuncHelper.TrySetActive(m_btnFree, true);
            ExtendFuncHelper.TrySetActive(m_btnTeam, true);
            ExtendFuncHelper.TrySetActive(m_btnStage, true);

            m_btnFree.transform.position = m_endPos;
            m_btnTeam.transform.position = m_endPos;
            m_btnStage.transform.position = m_endPos;

            TweenPosition.Begin(m_btnFree, 0.4f, m_posBtnFree, true).method = UITweener.Method.EaseOut;
            TweenPosition.Begin(m_btnTeam, 0.4f, m_posBtnTeam, true).method = UITweener.Method.EaseOut;
            TweenPosition.Begin(m_btnStage, 0.4f, m_posBtnStage, true).method = UITweener.Method.EaseOut;

            // The 0.4 s delay matches the tweens. After it, the hall's mode buttons return and the
            // panel closes if it is still open.
            TimerManager.SetTimeOut(0.4f, () =>
            {
                modeBtnShow(true); //显示模式按钮

                if (IsOpen()) HidePanel(); //关闭自己
            });
        }

    }

    /// <summary>
    /// 场次item显示或隐藏动画方法
    /// </summary>
    /// <param name="isShow">Is show.</param>
    private void showAreaItemEffect(bool isShow = false)
    {
        // The grid root is toggled first, and only a show animates the items.
        ExtendFuncHelper.TrySetActive(m_goGridContent, isShow);

        //场次item列表动画
        if (isShow)
        {
            var _items = _area_list.ItemRenders;
            var _num = _items.Count;
            for (int i = 0; i < _num; i++)
            {
                // Each item starts at scale 0.2 and grows to 0.8 over 0.2*(i+1) seconds. Item 0
                // takes 0.2 s and item 2 takes 0.6 s, so later items finish later.
                _items[i].gameObject.transform.localScale = Vector3.one * 0.2f;
                TweenScale.Begin(_items[i].gameObject, 0.2f * i + 0.2f, Vector3.one * 0.8f).method = UITweener.Method.EaseOut;
            }
        }
    }

    /// <summary>
    /// 显示或隐藏模式按钮
    /// </summary>
    /// <param name="isShow">Is show.</param>
    private void modeBtnShow(bool isShow = false)
    {
        // The hall's mode buttons are toggled through a GameDispatcher event, not a direct
        // reference.
        GameDispatcher.Dispatch<bool>("ui_show_hall_mode_btn", isShow);
    }

    //每次界面从显示状态转到后台时调用
    public override void OnHide()
    {
        // On hide, the mode buttons are restored and PanelResInfo is closed. Outside battle, the
        // game returns to the hall if it is not already open.
        modeBtnShow(true); //显示模式按钮
        UIManager.HidePanel<PanelResInfo>();
        //返回到大厅界面
        if (!UIManager.IsBattle() && !UIManager.IsOpen<PanelHall>()) UIManager.BackToPanelHall();
    }

    //每次界面响应返回键时调用
    public override void OnBack()
    { }

    //每次窗口丢弃前调用
    public override void OnDestroy()
    {
    }

    //更新函数
    public override void Update()
    { }

    //点击帮助按钮
    private void OnClickBtnHelp(GameObject target, PointerEventData evt)
    {
        // Team mode opens PanelModeRules with the mode; every other mode opens PanelHelp on its
        // free page.
        if (_mode == EnumGameMode.team)
        {
            UIManager.PopPanel<PanelModeRules>(new object[] { _mode }, true);
        }
        else if (_mode == EnumGameMode.free)
        {
            UIManager.PopPanel<PanelHelp>(new object[] { EnumGameMode.free }, true);
        }
        else
        {
            UIManager.PopPanel<PanelHelp>(new object[] { EnumGameMode.free }, true);
        }
    }

    //当点击_area_list单个item的处理函数
    private void OnItemClick(object render_data)
    {
        var data = render_data as TDGameArea;
        // Locked and padding items carry null or id 0 and are ignored.
        if (data == null || data.id == 0) return;

        // The panel hides before entering. The level passed on is id % 100, so id 102 gives 2.
        this.HidePanel();

        if (_mode == EnumGameMode.free)
        {
            WorldManager.CheckEnterGameMode(EnumGameMode.free, null, false, "", "", false, data.id % 100, 0);
        }
        else if (_mode == EnumGameMode.team)
        {
            // Team entry requires CheckTeamGuided to pass, and a team is requested only when
            // CheckEnterGameMode returns true.
            if (!GuideManager.CheckTeamGuided()) return;

            if (WorldManager.CheckEnterGameMode(EnumGameMode.team, null, false, "", "", true, data.id % 100))
            {
                Singleton<RoomModel>.Instance.ReqCreateTeam(data.id % 100, EnumGameMode.team);
            }
        }
    }

    //快速匹配按钮点击事件
    private void OnQuickBtnClick(GameObject target, PointerEventData evt)
    {
        // Quick play enters the default picked in OnShow with the same calls as an item click, but
        // without the team guide check.
        if (_auto_data != null)
        {
            if (_mode == EnumGameMode.free) //自由场
            {
                WorldManager.CheckEnterGameMode(EnumGameMode.free, null, false, "", "", false, _auto_data.id % 100, 0);
            }
            else if (_mode == EnumGameMode.team) //组队场
            {
                if (WorldManager.CheckEnterGameMode(EnumGameMode.team, null, false, "", "", true, _auto_data.id % 100)) Singleton<RoomModel>.Instance.ReqCreateTeam(_auto_data.id % 100, EnumGameMode.team);
            }
        }
        //金豆余额不足，提示后关闭界面
        else
        {
            // With no affordable area, a tip is shown, and its OK callback hides the panel.
            string text = "你的金豆太少了，无法立即开始比赛！";
            Action okCallBack = () =>
            {
                HidePanel();
            };
            UIManager.ShowTipPanel(text, okCallBack, null, false, true, "明天再来");
        }
    }

    //更新显示
    private void UpdateView()
    {
        // The sort works on a copy, so _area_data keeps the config order that OnShow's default
        // scan used.
        List<TDGameArea> _gdata = new List<TDGameArea>(_area_data);
        _gdata.Sort((TDGameArea a, TDGameArea b) =>
        {
            return a.id - b.id;
        });
        // One null is appended when fewer than three areas remain, giving a locked slot. Two areas
        // show as three items, and one area shows as two.
        if (_gdata.Count < 3) { _gdata.Add(null); }

        _area_list.Data = _gdata.ToArray();

        var _renders = _area_list.ItemRenders;
        for (int i = 0; _renders != null && i < _renders.Count; i++)
        {
            // Items are matched by reference, which works because _gdata holds the same objects as
            // _area_data. The default item is marked and scrolled to the top.
            if (_auto_data != null && _auto_data.id != 0 && _renders[i].m_renderData == _auto_data)
            {
                ((AreaItemMini)_renders[i]).SetSelected(true);
                // 显示在顶端
                _area_list.ShowItemOnTop(i);
            }
            else
            {
                ((AreaItemMini)_renders[i]).SetSelected(false);
            }
        }
    }

    #endregion
}
