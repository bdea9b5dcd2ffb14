/*
 * Drives a social panel with four relationship lists (follow, fans, enemy, black), each shown in
 * its own DataGrid with a tab strip, search box, sort dropdown, filter checkbox and page buttons.
 * Switching tabs or changing a tool sends a request through SocialModel, and the Rec_ handlers
 * store each reply in _list_map under the current tab type and render it. _current_type,
 * _current_title and _current_dg track the active tab; OnHide resets them so the next OnShow sees
 * a type change and requests the first page again. Tab switches, page turns and filter clicks
 * share a one-second throttle stored in _last_action_time.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using protobuf;

public class PanelSocial : BasePanel
{
    /// <summary>
    /// Dropdown option that also carries the ESocialSort key, so the selected option can be cast
    /// back from _sort_cmb.options to read the sort sent in requests.
    /// </summary>
    private class SortOptionData : Dropdown.OptionData
    {
        public ESocialSort key = ESocialSort.ONLINE;
    }

    /// <summary>
    /// Time.time of the last throttled action; a new tab, page or filter action is refused until
    /// one second has passed.
    /// </summary>
    private float _last_action_time = 0;
    private ESocialType _current_type = ESocialType.UNDEFINE;
    /// <summary>
    /// Last reply per tab: a rec_get_follow for follow, fans and enemy, a rec_get_blacks for black.
    /// Readers cast by type, so a tab must hold the matching reply class.
    /// </summary>
    private Dictionary<ESocialType, System.Object> _list_map = new Dictionary<ESocialType, System.Object>();
    /// <summary>
    /// Shared option instances; GenSortData hands out these same objects for each tab.
    /// </summary>
    private Dictionary<ESocialSort, SortOptionData> _sort_map = new Dictionary<ESocialSort, SortOptionData>();

    private Transform _current_title = null;
    private DataGrid _current_dg = null;

    //tabs
    private ToggleGroup _tab = null;
    private Button _tab_ex = null;

    //tools
    private Button _find_friend_btn = null;
    private InputField _search_txt = null;
    private Dropdown _sort_cmb = null;
    private Toggle _filter_chk = null;
    private Text _page_txt = null;
    private Button _pre_btn = null;
    private Button _next_btn = null;

    //list follow
    private Transform _follow_title = null;
    private DataGrid _follow_list = null;

    //list fans
    private Transform _fans_title = null;
    private DataGrid _fans_list = null;

    //list enemy
    private Transform _enemy_title = null;
    private DataGrid _enemy_list = null;

    //list black
    private Transform _black_title = null;
    private DataGrid _black_list = null;

    //close
    private Button _close_btn = null;

    public PanelSocial()
    {
        // Registers the prefab and the resources to preload before Init runs.
        SetPanelPrefabPath("UI/Social/PanelSocial");
        AddPreLoadRes("UI/Social/PanelSocial", EResType.UI);
        AddPreLoadRes("Atlas/RoleIcon", EResType.Atlas);
        AddPreLoadRes("Atlas/Social", EResType.Atlas);

        _list_map = new Dictionary<ESocialType, object>();

        _sort_map = new Dictionary<ESocialSort, SortOptionData>();
        // Each option pairs its display text with the key that OnPageBtnClick and the other
        // handlers read back after a cast.
        _sort_map[ESocialSort.ONLINE] = new SortOptionData() { key = ESocialSort.ONLINE, text = "按在线状态" };
        _sort_map[ESocialSort.FOLLOW_TIME] = new SortOptionData() { key = ESocialSort.FOLLOW_TIME, text = "按关注时间" };
        _sort_map[ESocialSort.LEVEL] = new SortOptionData() { key = ESocialSort.LEVEL, text = "按等级" };
        _sort_map[ESocialSort.CUP] = new SortOptionData() { key = ESocialSort.CUP, text = "按奖杯数量" };
    }

    public override void Init()
    {
        //references
        _close_btn = transform.Find("close_btn").GetComponent<Button>();
        _tab = transform.Find("tab").GetComponent<ToggleGroup>();
        _tab_ex = transform.Find("tab_ex").GetComponent<Button>();
        _find_friend_btn = transform.Find("find_friend_btn").GetComponent<Button>();
        _search_txt = transform.Find("search_txt").GetComponent<InputField>();
        _search_txt.gameObject.AddMissingComponent<InputFieldFix>();
        _sort_cmb = transform.Find("sort_cmb").GetComponent<Dropdown>();
        _filter_chk = transform.Find("filter_chk").GetComponent<Toggle>();
        _page_txt = transform.Find("page_txt").GetComponent<Text>();
        _pre_btn = transform.Find("pre_btn").GetComponent<Button>();
        _next_btn = transform.Find("next_btn").GetComponent<Button>();

        _follow_title = transform.Find("follow_title");
        _fans_title = transform.Find("fans_title");
        _enemy_title = transform.Find("enemy_title");
        _black_title = transform.Find("black_title");

        // Each list has a hidden Render template and a content node. A DataGrid is added on the
        // content node and builds rows from the template with the given item class. The list's
        // parent is the container that gets shown or hidden.
        GameObject go = transform.Find("follow_list/Render").gameObject;
        go.TrySetActive(false);
        _follow_list = transform.Find("follow_list/content").gameObject.AddComponent<DataGrid>();
        _follow_list.SetItemRender(go, typeof(FollowItem));
        _follow_list.autoSelectFirst = false;
            
        go = transform.Find("fans_list/Render").gameObject;
        go.TrySetActive(false);
        _fans_list = transform.Find("fans_list/content").gameObject.AddComponent<DataGrid>();
        _fans_list.SetItemRender(go, typeof(FansItem));
        _fans_list.autoSelectFirst = false;
            
        go = transform.Find("enemy_list/Render").gameObject;
        go.TrySetActive(false);
        _enemy_list = transform.Find("enemy_list/content").gameObject.AddComponent<DataGrid>();
        _enemy_list.SetItemRender(go, typeof(EnemyItem));
        _enemy_list.autoSelectFirst = false;
            
        go = transform.Find("black_list/Render").gameObject;
        go.TrySetActive(false);
        _black_list = transform.Find("black_list/content").gameObject.AddComponent<DataGrid>();
        _black_list.SetItemRender(go, typeof(BlackItem));
        _black_list.autoSelectFirst = false;
        
        //init
        _follow_title.gameObject.TrySetActive(false);
        _fans_title.gameObject.TrySetActive(false);
        _enemy_title.gameObject.TrySetActive(false);
        _black_title.gameObject.TrySetActive(false);
        _follow_list.transform.parent.gameObject.TrySetActive(false);
        _fans_list.transform.parent.gameObject.TrySetActive(false);
        _enemy_list.transform.parent.gameObject.TrySetActive(false);
        _black_list.transform.parent.gameObject.TrySetActive(false);
        _search_txt.text = "";
        // Index 0 of whatever option list the dropdown holds; OnSetupShowList replaces the options
        // per tab.
        _sort_cmb.value = 0;
        _filter_chk.isOn = false;

        //功能入口暂时屏蔽
        _filter_chk.gameObject.TrySetActive(false);
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += (GameObject target, PointerEventData eventData) =>
        {
            this.HidePanel();
        };

        //tabs for follow, fans, enemy, black
        for (int i = 0; i < _tab.transform.childCount; ++i)
        {
            // Each tab child's name must parse as an int ESocialType value, because OnTabBtnClick
            // reads the type from the name.
            UGUIClickHandler.Get(_tab.transform.GetChild(i)).onPointerClick += OnTabBtnClick;
        }

        //tools
        _search_txt.gameObject.GetComponent<InputFieldFix>().onEndEdit += OnSearchKeyChanged;
        _sort_cmb.onValueChanged.AddListener(OnSortFunChanged);
        UGUIClickHandler.Get(_find_friend_btn.gameObject).onPointerClick += OnSearchFriendBtnClick;
        UGUIClickHandler.Get(_filter_chk.gameObject).onPointerClick += OnFilterChanged;
        UGUIClickHandler.Get(_pre_btn.gameObject).onPointerClick += OnPageBtnClick;
        // Both page buttons share one handler, which tells them apart by comparing the target with
        // _pre_btn.
        UGUIClickHandler.Get(_next_btn.gameObject).onPointerClick += OnPageBtnClick;

        //items
        _follow_list.onItemSelected = OnSocialItemClick;
        _fans_list.onItemSelected = OnSocialItemClick;
        _enemy_list.onItemSelected = OnSocialItemClick;
        _black_list.onItemSelected = OnSocialItemClick;
    }

    public override void OnShow()
    {
        // Outside battle the hall panel is hidden while this panel is open; OnHide brings it back.
        if (!UIManager.IsBattle())
        {
            UIManager.HidePanelHall();
        }
        
        //setup
        Toggle tg = _tab.transform.GetChild(0).GetComponent<Toggle>();
        tg.isOn = true;
        OnTabBtnClick(tg.gameObject);
    }

    public override void OnHide()
    {
        // Resetting the type and clearing cached replies makes the next show reload from scratch.
        // Rec_get_follow also ignores replies while the type is UNDEFINE.
        _current_type = ESocialType.UNDEFINE;
        _list_map.Clear();
        if (_current_title != null)
        {
            _current_title.gameObject.TrySetActive(false);
            _current_title = null;
        }
        if (_current_dg != null)
        {
            _current_dg.transform.parent.gameObject.TrySetActive(false);
            _current_dg = null;
        }
        if (!UIManager.IsBattle())
        {
            UIManager.BackToPanelHall();
        }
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

    private void OnSocialItemClick(object render_data)
    {
        // Only the UID is read from the row. A rec type other than the two below, or an empty UID,
        // opens nothing.
        if (render_data == null)
        {
            return;
        }
        string _uid = "";
        if (render_data is CRelationsListInf)
        {
            _uid = (render_data as CRelationsListInf).nUID;
        }
        else if (render_data is CBlackListInf)
        {
            _uid = (render_data as CBlackListInf).nUID;
        }

        if (!string.IsNullOrEmpty(_uid))
        {
            // Key 0 is paired with the UID string as the argument to the homepage panel.
            UIManager.PopPanel<PanelPersonalHomePage>(new object[] { new KeyValue<ulong, string>(0, _uid) }, true);
        }
    }
    
    /// <summary>
    /// Builds the sort choices for a tab. Follow gets online then follow time, fans only follow
    /// time, and enemy only online. Black or any other type gets an empty list.
    /// </summary>
    private List<Dropdown.OptionData> GenSortData(ESocialType value)
    {
        List<Dropdown.OptionData> list = new List<Dropdown.OptionData>();

        if (value == ESocialType.FOLLOW)
        {
            list.Add(_sort_map[ESocialSort.ONLINE]);
            list.Add(_sort_map[ESocialSort.FOLLOW_TIME]);
        }
        else if (value == ESocialType.FANS)
        {
            list.Add(_sort_map[ESocialSort.FOLLOW_TIME]);
        }
        else if (value == ESocialType.ENEMY)
        {
            list.Add(_sort_map[ESocialSort.ONLINE]);
        }

        return list;
    }

    /// <summary>
    /// Clears every tab toggle because the black list is reached from an extra dropdown rather than
    /// a tab, then switches the view to the black list.
    /// </summary>
    private void OnTabExItemClick(ItemDropInfo value)
    {
        _tab.SetAllTogglesOff();
        OnSetupShowList(ESocialType.BLACK);
    }

    /// <summary>
    /// Re-renders the cached reply for the current tab without a new request, for example after a
    /// remark or subscription change closes its dialog.
    /// </summary>
    private void RefreshCurrentView()
    {
        if (!_list_map.ContainsKey(_current_type) ||
            _list_map[_current_type] == null)
        {
            return;
        }

        if (_current_type == ESocialType.BLACK)
        {
            UpdateBlackPageView(_list_map[_current_type] as rec_get_blacks);
        }
        else
        {
            UpdateCommonPageView(_list_map[_current_type] as rec_get_follow);
        }
    }

    private void OnPageBtnClick(GameObject target, PointerEventData evt)
    {
        // Throttle: any action within one second of the last one shows a tip and does nothing.
        if (Time.time < _last_action_time + 1)
        {
            TipsManager.Instance.showTips("缓一缓，操作太快了");
            return;
        }
        if (!_list_map.ContainsKey(_current_type) ||
            _list_map[_current_type] == null)
        {
            return;
        }

        // -1 for the previous button, +1 for the next one.
        int type = target == _pre_btn.gameObject ? -1 : 1;
        
        if (_current_type == ESocialType.BLACK)
        {
            rec_get_blacks e = _list_map[_current_type] as rec_get_blacks;
            // Clamps the target page to 1..nTotalPage. Example: nCurPage 3 of 3 with +1 gives
            // min(max(4,1),3) = 3, equal to the current page, so no request goes out. The
            // last-page tip shows instead. Page 1 with -1 gives max(0,1) = 1 and the first-page
            // tip.
            int page = Mathf.Min(Mathf.Max(e.nCurPage + type, 1), e.nTotalPage);
            if (e.nCurPage != page)
            {
                // Only a real request starts the throttle window; a clamped no-op leaves it
                // unchanged.
                _last_action_time = Time.time;
                Singleton<SocialModel>.Instance.Req_get_black(page);
            }
            else
            {
                TipsManager.Instance.showTips(type < 0 && page == 1 ? "已到第一页" : "已到最后一页");
            }
        }
        else
        {
            rec_get_follow e = _list_map[_current_type] as rec_get_follow;
            int page = Mathf.Min(Mathf.Max(e.nCurPage + type, 1), e.nTotalPage);
            if (e.nCurPage != page)
            {
                _last_action_time = Time.time;
                SortOptionData sort_op = _sort_cmb.options[_sort_cmb.value] as SortOptionData;
                // Keeps the current search text, sort key and filter state so the new page matches
                // the view already shown.
                Singleton<SocialModel>.Instance.Req_get_follow((int)_current_type, (int)sort_op.key, page, _search_txt.text, _filter_chk.isOn);
            }
            else
            {
                TipsManager.Instance.showTips(type < 0 && page == 1 ? "已到第一页" : "已到最后一页");
            }
        }
    }

    private void OnSearchFriendBtnClick(GameObject target, PointerEventData evt)
    {
        UIManager.PopPanel<PanelSearchPlayer>();
    }

    private void OnFilterChanged(GameObject target, PointerEventData evt)
    {
        if (Time.time < _last_action_time + 1)
        {
            TipsManager.Instance.showTips("缓一缓，操作太快了");
            // The click has already toggled the checkbox, so flipping it back keeps the box in
            // step with the list that is actually shown.
            _filter_chk.isOn = !_filter_chk.isOn;
            return;
        }
        if (!_list_map.ContainsKey(_current_type) ||
            _list_map[_current_type] == null)
        {
            return;
        }
        else if (_current_type == ESocialType.BLACK)
        {
            return;
        }
        
        _last_action_time = Time.time;
        SortOptionData sort_op = _sort_cmb.options[_sort_cmb.value] as SortOptionData;
        // A filter change starts again from page 1, since the total page count can change.
        Singleton<SocialModel>.Instance.Req_get_follow((int)_current_type, (int)sort_op.key, 1, _search_txt.text, _filter_chk.isOn);
    }

    private void OnSortFunChanged(int value)
    {
        if (!_list_map.ContainsKey(_current_type) ||
            _list_map[_current_type] == null)
        {
            return;
        }
        
        // Reads the sort key from the newly selected option. The request below keeps the current
        // page and is not throttled.
        SortOptionData sort_op = _sort_cmb.options[_sort_cmb.value] as SortOptionData;
        if (_current_type == ESocialType.BLACK)
        {
            return;
        }

        rec_get_follow relations = _list_map[_current_type] as rec_get_follow;
        Singleton<SocialModel>.Instance.Req_get_follow((int)_current_type, (int)sort_op.key, (int)relations.nCurPage, _search_txt.text, _filter_chk.isOn);
    }

    private void OnSearchKeyChanged(string value)
    { 
        if (!_list_map.ContainsKey(_current_type) ||
            _list_map[_current_type] == null)
        {
            return;
        }
        if (_current_type == ESocialType.BLACK)
        {
            return;
        }

        SortOptionData sort_op = _sort_cmb.options[_sort_cmb.value] as SortOptionData;
        // A new search starts from page 1 with the current sort and filter.
        Singleton<SocialModel>.Instance.Req_get_follow((int)_current_type, (int)sort_op.key, 1, _search_txt.text, _filter_chk.isOn);
    }

    private void OnTabBtnClick(GameObject target, PointerEventData evt = null)
    {
        // A null target falls back to FOLLOW; otherwise the toggle's name is parsed as the type,
        // so a name that is not numeric makes int.Parse throw.
        ESocialType tag = target == null ? ESocialType.FOLLOW : (ESocialType)int.Parse(target.GetComponent<Toggle>().name);
        ESocialType tab = _current_type;
        // Only a user click that changes the tab is throttled. Calls from code pass no event, and
        // clicking the active tab passes through untouched.
        if (tab != tag && evt != null)
        {
            if (Time.time < _last_action_time + 1)
            {
                TipsManager.Instance.showTips("缓一缓，操作太快了");

                // The refused click has already switched the toggle, so this finds the toggle
                // whose name matches the previous type and turns it back on.
                for (int i = 0; i < _tab.transform.childCount; ++i)
                {
                    Toggle tg = _tab.transform.GetChild(i).GetComponent<Toggle>();
                    int p = int.Parse(tg.name);
                    if (p == (int)tab)
                    {
                        tg.isOn = true;
                        return;
                    }
                }
                return;
            }
            _last_action_time = Time.time;
        }

        OnSetupShowList(tag);
    }

    private void OnSetupShowList(ESocialType value)
    {
        // Does nothing when the type is unchanged, so clicking the active tab sends no request.
        if (_current_type != value)
        {
            _current_type = value;
            _search_txt.text = "";
            // Resets the tools before the request below, because that request reads search, sort
            // and filter from these controls.
            _sort_cmb.options = GenSortData(_current_type);
            _sort_cmb.value = 0;
            _filter_chk.isOn = false;

            if (_current_title != null)
            {
                _current_title.gameObject.TrySetActive(false);
                _current_title = null;
            }
            if (_current_dg != null)
            {
                _current_dg.transform.parent.gameObject.TrySetActive(false);
                _current_dg = null;
            }

            // Follow is the default branch; the branches below override it for fans, enemy and
            // black.
            _current_title = _follow_title;
            _current_dg = _follow_list;

            if (_current_type == ESocialType.FANS)
            {
                _current_title = _fans_title;
                _current_dg = _fans_list;
                _search_txt.gameObject.TrySetActive(true);
                _sort_cmb.gameObject.TrySetActive(true);
                _filter_chk.gameObject.TrySetActive(false);
            }
            else if (_current_type == ESocialType.ENEMY)
            {
                _current_title = _enemy_title;
                _current_dg = _enemy_list;
                _search_txt.gameObject.TrySetActive(true);
                _sort_cmb.gameObject.TrySetActive(true);
                _filter_chk.gameObject.TrySetActive(false);
            }
            else if (_current_type == ESocialType.BLACK)
            {
                _current_title = _black_title;
                _current_dg = _black_list;
                // The black list has no search, sort or filter, so all three tools are hidden.
                _search_txt.gameObject.TrySetActive(false);
                _sort_cmb.gameObject.TrySetActive(false);
                _filter_chk.gameObject.TrySetActive(false);
            }
            else
            {
                _search_txt.gameObject.TrySetActive(true);
                _sort_cmb.gameObject.TrySetActive(true);
                _filter_chk.gameObject.TrySetActive(true);
            }
            
            // Only the list container is turned on here; the new title is stored in
            // _current_title.
            _current_dg.transform.parent.gameObject.TrySetActive(true);

            //update view and requests
            if (_current_type == ESocialType.BLACK)
            {
                // The black list is paged on its own through Req_get_black, starting from page 1.
                Singleton<SocialModel>.Instance.Req_get_black(1);
            }
            else
            {
                SortOptionData sort_op = _sort_cmb.options[_sort_cmb.value] as SortOptionData;
                Singleton<SocialModel>.Instance.Req_get_follow((int)_current_type, (int)sort_op.key, 1, _search_txt.text, _filter_chk.isOn);
            }
        }
    }

    private void UpdateCommonPageView(rec_get_follow data)
    {
        if (data == null)
        {
            return;
        }
        // Replaces the grid contents with the page's records and shows the page as current/total,
        // for example 2/5.
        _current_dg.Data = data.nRelationList.ToArray();
        _page_txt.text = string.Format("{0}/{1}", data.nCurPage, data.nTotalPage);
    }

    private void UpdateBlackPageView(rec_get_blacks data)
    {
        if (data == null)
        {
            return;
        }
        _current_dg.Data = data.nBlackList.ToArray();
        _page_txt.text = string.Format("{0}/{1}", data.nCurPage, data.nTotalPage);
    }

    //获取指定关系列表回应
    private void Rec_get_follow(rec_get_follow rmo)
    {
        // Replies that arrive after the panel is hidden are dropped, since OnHide has reset the
        // type.
        if (_current_type == ESocialType.UNDEFINE)
        {
            return;
        }
        
        if (_list_map.ContainsKey(_current_type))
        {
            // The reply is stored under the tab that is current when it arrives, not under a type
            // read from the reply, so a reply that lands after a tab switch is shown on the new
            // tab.
            _list_map[_current_type] = rmo;
        }
        else
        {
            _list_map.Add(_current_type, rmo);
        }
        UpdateCommonPageView(_list_map[_current_type] as rec_get_follow);
    }

    //获取列表回应
    private void Rec_get_blacks(rec_get_blacks rmo)
    {
        // Stored under BLACK whatever tab is active, but shown only when the black tab is current.
        if (_list_map.ContainsKey(ESocialType.BLACK))
        {
            _list_map[ESocialType.BLACK] = rmo;
        }
        else
        {
            _list_map.Add(ESocialType.BLACK, rmo);
        }
        if (_current_type == ESocialType.BLACK)
        {
            UpdateBlackPageView(_list_map[ESocialType.BLACK] as rec_get_blacks);
        }
    }

    private void Rec_follow(rec_follow rmo)
    {
        // Needs a success code and a UID cached in SocialModel; otherwise the list is left as it
        // is.
        if (!ProtoBufUtil.CheckNcode(rmo.nCode) ||
            string.IsNullOrEmpty(Singleton<SocialModel>.Instance.cache_uid))
        {
            return;
        }
        if (Singleton<SocialModel>.Instance.cache_opt == ESocialOPT.UNFOLLOW)
        {
            // After an unfollow, reloads the list from the cached follow reply.
            rec_get_follow relations = _list_map.ContainsKey(ESocialType.FOLLOW) ? _list_map[ESocialType.FOLLOW] as rec_get_follow : null;
            if (relations != null && relations.nRelationList != null)
            {
                _last_action_time = Time.time;
                // If the current page held only one record (the one just removed), it steps back a
                // page, with page 1 as the floor. Example: page 3 with one row requests page 2;
                // page 1 with one row requests page 1.
                int page = Mathf.Max(relations.nCurPage + (relations.nRelationList.Count > 1 ? 0 : -1), 1);
                SortOptionData sort_op = _sort_cmb.options[_sort_cmb.value] as SortOptionData;
                // The page comes from the FOLLOW cache, but the request uses the current tab's
                // type, sort, search and filter.
                Singleton<SocialModel>.Instance.Req_get_follow((int)_current_type, (int)sort_op.key, page, _search_txt.text, _filter_chk.isOn);
            }
        }
    }

    //加入黑名单回应
    private void Rec_make_black(rec_make_black rmo)
    {
        if (!ProtoBufUtil.CheckNcode(rmo.nCode))
        {
            return;
        }
        // After removing someone from the black list, reloads the black list on a page that still
        // has rows, using the same step-back rule as Rec_follow.
        if (Singleton<SocialModel>.Instance.cache_opt == ESocialOPT.UNBLACK)
        {
            rec_get_blacks blacks = _list_map.ContainsKey(ESocialType.BLACK) ? _list_map[ESocialType.BLACK] as rec_get_blacks : null;
            if (blacks != null && blacks.nBlackList != null)
            {
                _last_action_time = Time.time;
                int page = Mathf.Max(blacks.nCurPage + (blacks.nBlackList.Count > 1 ? 0 : -1), 1);
                Singleton<SocialModel>.Instance.Req_get_black(page);
            }
        }
    }

    //备注响应
    private void Rec_set_mark(rec_set_mark rmo)
    {
        // Stops on a failed code. On success the remark dialog is closed if open and the cached
        // page is redrawn, without a new request.
        if (!ProtoBufUtil.CheckNcode(rmo.nCode, true))
        {
            return;
        }
        if (UIManager.IsOpen<PanelSocialRemark>())
        {
            UIManager.HidePanel<PanelSocialRemark>();
        }
        RefreshCurrentView();
    }

    //订阅响应
    private void Rec_subscribe(rec_subscribe rmo)
    {
        // Stops on a failed code. On success the subscribe dialog is closed if open and the cached
        // page is redrawn, without a new request.
        if (!ProtoBufUtil.CheckNcode(rmo.nCode, true))
        {
            return;
        }
        if (UIManager.IsOpen<PanelSocialSubscribe>())
        {
            UIManager.HidePanel<PanelSocialSubscribe>();
        }
        RefreshCurrentView();
    }
}
