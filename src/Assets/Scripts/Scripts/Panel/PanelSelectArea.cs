/*
 * Lets the player pick a game area for free or team mode and enter it. OnShow takes the mode from
 * the first parameter (free by default), pops the team rules once per cache flag, then calls
 * UpdateView. UpdateView filters the area rows for the mode, chooses an automatic area from the
 * player's bean count, and fills the DataGrid with the rows sorted by id, marking that area.
 * Clicking an item or the quick button hides the panel and enters the mode with the area id modulo
 * 100; in team mode, team creation is requested only when the entry check succeeds. UpdateView
 * also reruns whenever the main player's info changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class PanelSelectArea : BasePanel
{
    Button _close_btn;

    Button _quick_btn;

    Image _title_txt;

    DataGrid _area_list;

    Image _avatar;

    Text _name_txt;

    EnumGameMode _mode;

    /// <summary>
    /// Area rows currently shown, after mode filtering; reassigned on every UpdateView.
    /// </summary>
    TDGameArea[] _area_data;

    /// <summary>
    /// Area the quick button enters: null when no row's bean condition is met.
    /// </summary>
    TDGameArea _auto_data;

    GameObject _btn_help;

    Text _txt_bean;

    GameObject _btn_addBean;

    GameObject _go_bean;

    public PanelSelectArea()
    {
        SetPanelPrefabPath("UI/Hall/PanelSelectArea");
        AddPreLoadRes("UI/Hall/PanelSelectArea", EResType.UI);
        AddPreLoadRes("Atlas/Hall", EResType.Atlas);
        AddPreLoadRes("Atlas/Panel", EResType.Atlas);
        SetPanelLoadNoMask(true);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetTextureMask(true);
    }

    public override void Init()
    {
        _quick_btn = m_tran.Find("frame/quick_btn").GetComponent<Button>();

        _title_txt = m_tran.Find("frame/title_txt").GetComponent<Image>();

        // The template row is hidden; the grid clones it for each item with an AreaItem render.
        GameObject render = m_tran.Find("frame/ScrollDataGrid/content/Render").gameObject;
        ExtendFuncHelper.TrySetActive(render, false);
        _area_list = m_tran.Find("frame/ScrollDataGrid/content").gameObject.AddComponent<DataGrid>();
        // No item starts selected, so onItemSelected fires only on a real click.
        _area_list.autoSelectFirst = false;
        _area_list.SetItemRender(render, typeof(AreaItem));
        _area_list.onItemSelected = OnItemClick;

        _name_txt = m_tran.Find("frame/info_canvas/name_txt").GetComponent<Text>();

        _avatar = m_tran.Find("frame/info_canvas/avatar").GetComponent<Image>();

        _btn_help = m_tran.Find("frame/BtnHelp").gameObject;

        _txt_bean = m_tran.Find("frame/Bean/Text").GetComponent<Text>();

        _btn_addBean = m_tran.Find("frame/Bean/BtnAdd").gameObject;

        _close_btn = m_tran.Find("frame/btnClose").GetComponent<Button>();

        _go_bean = m_tran.Find("frame/Bean").gameObject;
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += (GameObject target, PointerEventData eventData) =>
        {
            HidePanel();
        };

        UGUIClickHandler.Get(_quick_btn.gameObject).onPointerClick += OnQuickBtnClick;
        UGUIClickHandler.Get(_btn_help).onPointerClick += OnClickBtnHelp;
        UGUIClickHandler.Get(_btn_addBean).onPointerClick += onClickBtnBeanAddHandler;

        MiniTipsManager.get(_go_bean).miniTipsDataFunc = (go) =>
        {
            return GameConst.GetResMiniTipsData(EnumMoney.bean);
        };

        // Refreshes beans, areas and the automatic choice after changes such as a bean purchase.
        AddEventListener(GameEvent.MAINPLAYER_INFO_CHANGE, () =>
        {
            UpdateView();
        });
    }

    public override void OnShow()
    {
        _mode = (EnumGameMode)EnumGameMode.free;

        if (HasParams())
        {
            _mode = m_params.Length > 0 ? (EnumGameMode)m_params[0] : _mode;
        }
        if (_mode == EnumGameMode.team)
        {
            // A cached flag limits the automatic team rules popup to the first time it is 0; it is
            // then set to 1.
            int pop_times = Singleton<ShareCacheData>.Instance.GetInt(CacheKey.MODE_POP_TEAM_TIMES);
            if (pop_times == 0)
            {
                UIManager.PopPanel<PanelModeRules>(new object[] { EnumGameMode.team }, true, null, LayerType.POP, 0.75f);
                Singleton<ShareCacheData>.Instance.SetInt(CacheKey.MODE_POP_TEAM_TIMES, 1);
            }
        }
        UpdateView();
    }

    public override void OnHide()
    {

    }

    public override void OnBack()
    {

    }

    public override void OnDestroy()
    {

    }

    public override void Update()
    {

    }

    private void onClickBtnBeanAddHandler(GameObject target, PointerEventData evt)
    {
        UIManager.PopPanel<PanelBuyBean>(null, true, null, LayerType.POP, 0.75f);
    }

    private void OnClickBtnHelp(GameObject target, PointerEventData evt)
    {
        // Team mode opens the rules panel; every other mode opens the general help set to free
        // mode.
        if (_mode == EnumGameMode.team)
        {
            UIManager.PopPanel<PanelModeRules>(new object[] { _mode }, true, null, LayerType.POP, 0.75f);
        }
        else
            UIManager.PopPanel<PanelHelp>(new object[] { EnumGameMode.free }, true, null, LayerType.POP, 0.75f);
        
    }

    void OnItemClick(object render_data)
    {
        TDGameArea data = render_data as TDGameArea;
        // Skips the null padding entries and rows with id 0 added or shown as unopened.
        if(data == null || data.id == 0)
        {
            return;
        }
        // Hidden before entering; if the team guide check below fails, the panel stays closed
        // without entering.
        HidePanel();
        if(_mode == EnumGameMode.free)
        {
            // The area index passed on is id modulo 100, e.g. 102 gives 2; the entry check's
            // result is ignored in free mode.
            WorldManager.CheckEnterGameMode(EnumGameMode.free,null,false,"","", false, data.id % 100, 0);
        }
        else if (_mode == EnumGameMode.team)
        {
            if (!GuideManager.CheckTeamGuided())
            {
                return;
            }
            // Team creation is requested only when the entry check returns true.
            if(WorldManager.CheckEnterGameMode(EnumGameMode.team,null,false,"","", true, data.id % 100, 0))
                Singleton<RoomModel>.Instance.ReqCreateTeam(data.id % 100, EnumGameMode.team);
        }
        
    }

    void OnQuickBtnClick(GameObject target, PointerEventData evt)
    {
        if (_auto_data != null)
        {
            
            if (_mode == EnumGameMode.free)
            {
                WorldManager.CheckEnterGameMode(EnumGameMode.free, null, false, "", "", false, _auto_data.id % 100, 0);
            }
            else if (_mode == EnumGameMode.team)
            {               
                if (WorldManager.CheckEnterGameMode(EnumGameMode.team, null, false, "", "", true, _auto_data.id % 100, 0))
                    Singleton<RoomModel>.Instance.ReqCreateTeam(_auto_data.id % 100, EnumGameMode.team);
            }
            
            // Hides whether or not the entry check succeeded.
            HidePanel();
           
        }
        else
        {
            // No affordable area: the tip offers to open the bean purchase panel, or simply closes
            // this panel.
            UIManager.ShowTipPanel("你的金豆太少了，无法立即开始比赛！", () => {
                UIManager.PopPanel<PanelBuyBean>(null, true, null, LayerType.POP, 0.75f);
            }
            , () => {
                HidePanel();
            }, false, true, "兑换金豆", "知道了", 0f, false);
        }
    }
    void UpdateView()
    {
        // Returns until Init has found the widgets, since the info-change event can arrive
        // earlier.
        if(_txt_bean == null)
        {
            return;
        }
        int area_new_level = Configtb_system_param.AreaNewHandLevelLimit;

        _area_data = ConfigManager.GetConfig<Configtb_game>().GetAreasByMode(_mode);
        
        // Row 103 supplies the bean threshold used by the free-mode checks below.
        TDGameArea mid_area = ConfigManager.GetConfig<Configtb_game>().GetLine(103);

        if (_mode == EnumGameMode.free)
        {
            List<TDGameArea> areaList = new List<TDGameArea>();
            // In free mode a missing row 103 aborts the whole refresh, leaving the previous list
            // and automatic choice in place.
            if (mid_area == null)
            {
                return;
            }
            for (int i = 0; i < _area_data.Length; i++)
            {
                // Row 101 is listed only while the player is below the level limit and has fewer
                // beans than row 103's condition, e.g. level 5 of 10 with 3000 of 5000 beans; all
                // other rows are kept.
                if (_area_data[i].id == 101)
                {
                    if (PlayerSystem.playerData.nLevel < area_new_level && PlayerSystem.playerData.nBeans < mid_area.condition)
                    {
                        areaList.Add(_area_data[i]);
                    }
                }
                else
                {
                    areaList.Add(_area_data[i]);
                }
            }
            _area_data = areaList.ToArray();
        }

        int auto_index = -1;
        // The free-mode test comes first, so mid_area is not read in other modes, where it was not
        // null-checked.
        if (_mode == EnumGameMode.free && PlayerSystem.playerData.nLevel < area_new_level && PlayerSystem.playerData.nBeans < mid_area.condition)
        {
            auto_index = 0;
        }
        else
        {
            // Scans from the end for the last row the beans afford, e.g. conditions [0, 5000,
            // 20000] with 8000 beans pick index 1; this uses the config order, not the id sort
            // below.
            for (int i = _area_data.Length - 1; i >= 0; i--)
            {
                if (PlayerSystem.playerData.nBeans >= _area_data[i].condition)
                {
                    auto_index = i;
                    break;
                }
            }
        }
        
        _auto_data = auto_index != -1 ? _area_data[auto_index] : null;


        _txt_bean.text = MyUtil.FomatStringNum(PlayerSystem.playerData.nBeans);

        if(_mode == EnumGameMode.free)
        {
            ExtendFuncHelper.SetSprite(_title_txt, ResourceManager.LoadSprite(AtlasName.Panel, "Tit_mode_free"));
        }
        else if (_mode == EnumGameMode.team)
        {
            ExtendFuncHelper.SetSprite(_title_txt, ResourceManager.LoadSprite(AtlasName.Panel, "Tit_mode_team"));
        }
        else
        {
            ExtendFuncHelper.SetSprite(_title_txt, null);
        }

        _title_txt.SetNativeSize();

        List<TDGameArea> data_list = new List<TDGameArea>(_area_data);

        // Sorting by id affects display only; _auto_data is matched by reference later.
        data_list.Sort((a, b) => { return a.id - b.id; });

        // With fewer than three rows one null entry is appended, which AreaItem shows as an
        // unopened slot.
        if (data_list.Count < 3)
        {
            data_list.Add(null);
        }

        _area_list.Data = data_list.ToArray();

        List<ItemRender> renders = _area_list.ItemRenders;
        for (int i = 0; renders != null && i < renders.Count; i++)
        {
            // Marks the render holding the same row object as _auto_data and scrolls it to the
            // top; all others are unmarked.
            if (_auto_data != null && _auto_data.id != 0 && renders[i].m_renderData == _auto_data)
            {                
                ((AreaItem)renders[i]).SetSelected(true);
                _area_list.ShowItemOnTop(i, false);
            }
            else
            {
                ((AreaItem)renders[i]).SetSelected(false);
            }
        }
    }
}
