/*
 * Runs a review panel for verification applications. OnShow asks the server for page 1, and
 * Rec_girlauth_gmget stores the reply in _data, wraps each record in a MyCGirlAuthInf in _mylist,
 * and fills the DataGrid, page buttons and counters. Row items raise GIRL_VERIFY_SELECT, which
 * remembers the row and opens the result buttons, and GIRL_VERIFY_BIG_IMG, which shows the
 * enlarged photo. A result button sends one verdict, and Rec_girlauth_gmverify marks the matching
 * rows. Two one-second cooldowns guard the requests: one for searching and mode changes, one for
 * paging.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.Linq;
using protobuf;

/// <summary>
/// Pairs a server record with a local state: 0 until a verify reply names this player, then 1 if
/// that reply's nRet is 0 and 2 otherwise.
/// </summary>
public class MyCGirlAuthInf
{
    public CGirlAuthInf nCGirlAuthInf;
    public int nState;
}

public class PanelGirlVerify : BasePanel{

    /// <summary>
    /// Cooldown timestamp for the page buttons only; search and mode changes use _last_opt_time
    /// instead.
    /// </summary>
    float _last_action_time = 0;
    
    private DataGrid _list_dg;
    private Text _tip_txt;

    private Button _close_btn;


    private Text _page_txt;
    private Button _pre_btn;
    private Button _next_btn;

    private GameObject _btnList;
    private Text _todaynum;
    private Text _allnum;
    private Text _todaysend;
    private Text _allsend;
    private Text _needsend;
    private GameObject _bigImgGo;
    private RawImage _bigImg;
    private InputField _search_txt;
    private Toggle _mode_chk;
    private Text _search_t;

    /// <summary>
    /// Last page reply, null until the first one arrives; OnPageBtnClick edits its nCurPage in
    /// place before asking for the next page.
    /// </summary>
    private rec_girlauth_gmget _data;
    /// <summary>
    /// Set only by the select event; the result buttons are reachable only after that event has
    /// made _btnList visible.
    /// </summary>
    private MyCGirlAuthInf _cur_MyCGirlAuthInf;
    private float _last_opt_time;
    /// <summary>
    /// Reused across replies and cleared each time, so each reply's rows start again with state 0.
    /// </summary>
    private List<MyCGirlAuthInf> _mylist = new List<MyCGirlAuthInf>();

    public PanelGirlVerify()
    {
        SetPanelPrefabPath("UI/Hall/PanelGirlVerify");
        
        AddPreLoadRes("Atlas/RoleIcon", EResType.Atlas);
        AddPreLoadRes("UI/Hall/PanelGirlVerify", EResType.UI);
    }

    public override void Init()
    {
        Transform trans = transform.Find("frame");
        _close_btn = trans.Find("close_btn").GetComponent<Button>();

        // Rows are clones of the hidden Render template driven by GirlVerifyItem; turning off
        // autoSelectFirst means no row is selected until one is clicked.
        _list_dg = trans.Find("list/content").gameObject.AddComponent<DataGrid>();
        GameObject render = trans.Find("list/Render").gameObject;
        render.gameObject.TrySetActive(false);
        _list_dg.SetItemRender(render, typeof(GirlVerifyItem));
        _list_dg.autoSelectFirst = false;
        _tip_txt = trans.Find("tip_txt").GetComponent<Text>();

        _page_txt = trans.Find("page_txt").GetComponent<Text>();
        _pre_btn = trans.Find("pre_btn").GetComponent<Button>();
        _next_btn = trans.Find("next_btn").GetComponent<Button>();
        _btnList = trans.Find("btnlist").gameObject;
        _btnList.TrySetActive(false);
        _todaynum = trans.Find("todaynum").GetComponent<Text>();
        _allnum = trans.Find("allnum").GetComponent<Text>();
        _todaysend = trans.Find("todaysend").GetComponent<Text>();
        _allsend = trans.Find("allsend").GetComponent<Text>();
        _needsend = trans.Find("needsend").GetComponent<Text>();
        _bigImgGo = trans.Find("big_img").gameObject;
        _bigImg = trans.Find("big_img/photo").GetComponent<RawImage>();
        _search_txt = trans.Find("search_txt").GetComponent<InputField>();
        // InputFieldFix supplies the onEndEdit event that InitEvent uses to start a search.
        _search_txt.gameObject.AddMissingComponent<InputFieldFix>();
        _mode_chk = trans.Find("mode_chk").GetComponent<Toggle>();
        _search_t = trans.Find("search_txt/Text").GetComponent<Text>();
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += (target, eventData) =>
        {
            HidePanel();
        };
        UGUIClickHandler.Get(_pre_btn.gameObject).onPointerClick += OnPageBtnClick;
        UGUIClickHandler.Get(_next_btn.gameObject).onPointerClick += OnPageBtnClick;

        UGUIClickHandler.Get(_btnList.transform.Find("no1")).onPointerClick += OnBtnSend;
        UGUIClickHandler.Get(_btnList.transform.Find("no2")).onPointerClick += OnBtnSend;
        UGUIClickHandler.Get(_btnList.transform.Find("no3")).onPointerClick += OnBtnSend;
        UGUIClickHandler.Get(_btnList.transform.Find("no4")).onPointerClick += OnBtnSend;
        UGUIClickHandler.Get(_btnList.transform.Find("no5")).onPointerClick += OnBtnSend;
        // A click on the list's own background reaches OnBtnSend too; there it is told apart by
        // name and only closes the list.
        UGUIClickHandler.Get(_btnList).onPointerClick += OnBtnSend;


        UGUIClickHandler.Get(_bigImgGo).onPointerClick += OnCloseBigImg;
        _search_txt.gameObject.GetComponent<InputFieldFix>().onEndEdit += OnSearchKeyChanged;
        UGUIClickHandler.Get(_mode_chk.gameObject).onPointerClick += OnModeChkClick;

        AddEventListener<MyCGirlAuthInf>("GIRL_VERIFY_SELECT", OnGirlVerify);
        AddEventListener<MyCGirlAuthInf>("GIRL_VERIFY_BIG_IMG", OnGirlVerifyBigImg);
    }

    private void OnModeChkClick(GameObject target, PointerEventData evt)
    {
        // Within a second of the last search, the click is cancelled by inverting isOn, so the box
        // keeps matching the list on screen.
        if (Time.time - _last_opt_time < 1 ) {
            _mode_chk.isOn = !_mode_chk.isOn;
            TipsManager.Instance.showTips("喂喂喂，慢点来啊！");
            return;
        }
        // Repeats the search with the current text so the new mode (type 2 when checked, 1
        // otherwise) takes effect from page 1.
        OnSearchKeyChanged(_search_txt.text);
    }

    private void OnSearchKeyChanged(string value)
    {
        if (Time.time - _last_opt_time < 1)
        {
            TipsManager.Instance.showTips("喂喂喂，慢点来啊！");
            return;
        }

        // Empty text becomes "0". Text that does not parse, such as "abc", also leaves playerId at
        // 0, because TryParse writes 0 on failure.
        if(string.IsNullOrEmpty(value))
        {
            value = "0";
        }
        ulong playerId = 0;
        ulong.TryParse(value, out playerId);

        // Only this path stamps _last_opt_time, so paging does not delay a search.
        _last_opt_time = Time.time;
        NetLayer.Send(new req_girlauth_gmget() { nPage = 1, nType = (_mode_chk.isOn ? 2 : 1), nPlayerID = playerId });
    }

    private void OnBtnSend(GameObject target, PointerEventData evt)
    {
        if(_btnList.name == target.name)
        {
            _btnList.TrySetActive(false);
            return;
        }
        List<CGirlAuthRet> cgirlautithRets = new List<CGirlAuthRet>();
        CGirlAuthRet cgirlautithRet = new CGirlAuthRet();
        cgirlautithRet.nPlayerID = _cur_MyCGirlAuthInf.nCGirlAuthInf.nPlayerID;
        // Buttons no1 to no5 map to nRet 1 to 5, and the request carries a single result for the
        // selected player.
        if(target.name == "no1")
        {
            cgirlautithRet.nRet = 1;
        }
        else if (target.name == "no2")
        {
            cgirlautithRet.nRet = 2;
        }
        else if (target.name == "no3")
        {
            cgirlautithRet.nRet = 3;
        }
        else if (target.name == "no4")
        {
            cgirlautithRet.nRet = 4;
        }
        else if (target.name == "no5")
        {
            cgirlautithRet.nRet = 5;
        }
        cgirlautithRets.Add(cgirlautithRet);

        req_girlauth_gmverify req = new req_girlauth_gmverify();
        req.nRets.AddRange(cgirlautithRets);
        NetLayer.Send(req);
        // The row's state changes only when the verify reply arrives, not here.
        _btnList.TrySetActive(false);
    }

    private void OnCloseBigImg(GameObject target, PointerEventData evt)
    {
        _bigImgGo.TrySetActive(false);
    }

    private void OnGirlVerifyBigImg(MyCGirlAuthInf value)
    {
        _bigImgGo.TrySetActive(true);
        // Loading is asynchronous. The panel opens at once and keeps the previous texture until
        // the callback assigns the new one.
        ResourceManager.LoadCustomRoleIcon(value.nCGirlAuthInf.nPic, res =>
        {
            _bigImg.texture = res.MainAsset as Texture;
        });
    }

    private void OnGirlVerify(MyCGirlAuthInf value)
    {
        _cur_MyCGirlAuthInf = value;
        _btnList.TrySetActive(true);
    }

    private void OnPageBtnClick(GameObject target, PointerEventData evt)
    {

        if (_data == null)
            return;

        // Clicks within one second of the last page request are refused with a tip.
        if (Time.time < _last_action_time + 1)
        {
            TipsManager.Instance.showTips("缓一缓，操作太快了");
            return;
        }

        // The direction is chosen by name. Pressing back on page 1 gives 0, which is clamped to 1
        // below and asks for page 1 again; the top end is not clamped, only the next button is
        // hidden.
        if (target.name == _pre_btn.name)
        {
            _data.nCurPage -= 1;
        }
        else
        {
            _data.nCurPage += 1;
        }

        if (_data.nCurPage <= 1)
        {
            _data.nCurPage = 1;
            _pre_btn.gameObject.TrySetActive(false);
        }
        else
        {
            _pre_btn.gameObject.TrySetActive(true);
        }
        // With nTotalPage 3, moving from page 2 to 3 hides the next button.
        if (_data.nCurPage >= _data.nTotalPage)
        {
            _next_btn.gameObject.TrySetActive(false);
        }
        else
        {
            _next_btn.gameObject.TrySetActive(true);
        }
        NetLayer.Send(new req_girlauth_gmget() { nPage = (int)(_data.nCurPage), nType = (_mode_chk.isOn ? 2 : 1) });

        _last_action_time = Time.time;
    }

    public override void OnShow()
    {
        // Resets the mode and the displayed search text on every show, so the first request always
        // uses type 1.
        _mode_chk.isOn = false;
        _search_t.text = "";
        NetLayer.Send(new req_girlauth_gmget() { nPage = 1, nType = (_mode_chk.isOn ? 2 : 1) });
    }

    public override void OnHide()
    {
        // Empties the grid so old rows are not shown before the next reply.
        _list_dg.Data = new object[0];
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

    /// <summary>
    /// Replaces the whole page view from the reply. A new wrapper is built for each record, so any
    /// earlier verify states are lost.
    /// </summary>
    void Rec_girlauth_gmget (rec_girlauth_gmget rmo)
    {
        _data = rmo;
        _mylist.Clear();
        MyCGirlAuthInf tempInf;
        for (int i = 0; i < rmo.nGirls.Count; i++)
        {
            tempInf = new MyCGirlAuthInf();
            tempInf.nCGirlAuthInf = rmo.nGirls[i];
            _mylist.Add(tempInf);
        }

        // Repeats the clamping from OnPageBtnClick, so the button visibility follows the page the
        // server actually returned.
        if (_data.nCurPage <= 1)
        {
            _data.nCurPage = 1;
            _pre_btn.gameObject.TrySetActive(false);
        }
        else
        {
            _pre_btn.gameObject.TrySetActive(true);
        }
        if (_data.nCurPage >= _data.nTotalPage)
        {
            _next_btn.gameObject.TrySetActive(false);
        }
        else
        {
            _next_btn.gameObject.TrySetActive(true);
        }

        _page_txt.text = _data.nCurPage + "/" + _data.nTotalPage;
        _todaynum.text = "当日通过数:" + _data.nTodayPassCnt;
        _allnum.text = "总通过数:" + _data.nTotalPassCnt;
        _todaysend.text = "当日申请数:" + _data.nTodaySubmitCnt;
        _allsend.text = "总申请数:" + _data.nTotalSubmitCnt;
        _needsend.text = "当日未处理:" + _data.nTotalCnt;

        // Scrolls to the top before the new rows are assigned.
        _list_dg.ResetScrollPosition(0);
        _list_dg.Data = _mylist.ToArray();
        // The empty tip shows only when the reply holds no records.
        _tip_txt.gameObject.TrySetActive(rmo.nGirls.Count == 0);
    }

    void Rec_girlauth_gmverify (rec_girlauth_gmverify rmo)
    {
        // A failed code leaves every row unchanged.
        if (!ProtoBufUtil.CheckNcode(rmo.nCode))
            return;

        Driver.SendLogServer(3949, "妹纸认证通过");

        // For each result, the first row with the same player id gets state 1 when nRet is 0, else
        // 2; ids not on the current page are ignored.
        for (int i = 0; i < rmo.nRets.Count;i++ )
        {
            for (int j = 0; j < _mylist.Count; j++)
            {
                if(rmo.nRets[i].nPlayerID == _mylist[j].nCGirlAuthInf.nPlayerID)
                {
                    _mylist[j].nState = rmo.nRets[i].nRet == 0 ? 1 : 2;
                    break;
                }
            }
        }
        // Assigning a fresh array makes the grid redraw with the updated states.
        _list_dg.Data = _mylist.ToArray();
    }    
}
