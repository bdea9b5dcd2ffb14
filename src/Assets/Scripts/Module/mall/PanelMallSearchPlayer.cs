/*
 * Lets the player pick a recipient for a mall gift. Names can be searched through a paged follow
 * list from SocialModel, or, when mode_chk is on, one player can be looked up by numeric ID.
 * Req_get_follow and Req_find_friends send the requests, and the Rec_get_follow and
 * Rec_find_friends replies fill the MallSearchPlayerItem grid and the page controls. The last
 * follow reply is kept in _follow, whose page fields the page buttons change and resend. A
 * SELECT_GIFT event carrying a CFriendInf asks for confirmation, then buys the CDShopItem given as
 * the panel's first parameter for that player's UID.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Security.Cryptography;
using System;
using System.Linq;
using DG.Tweening;
using protobuf;

public class PanelMallSearchPlayer : BasePanel
{
	/// <summary>
	/// Time of the last page request, used by OnPageBtnClick to allow one request per second.
	/// </summary>
	private float _last_action_time = 0f;
	private InputField _search_txt;
	private Toggle _mode_chk;
	private DataGrid _list_dg;
	private Text _tip_txt;
	private Button _close_btn;
	private Text _page_txt;
	private Button _pre_btn;
	private Button _next_btn;
	/// <summary>
	/// Last follow reply; the page buttons read and change its nCurPage and nTotalPage.
	/// </summary>
	private rec_get_follow _follow;
    /// <summary>
    /// Time of the last mode switch or search; OnModeChkClick rejects switches within one second of
    /// it.
    /// </summary>
    private float _last_opt_time = 0;


	public PanelMallSearchPlayer()
	{
		SetPanelPrefabPath("UI/Mall/PanelMallSearchPlayer");

		AddPreLoadRes("Atlas/RoleIcon", EResType.Atlas);
		AddPreLoadRes("UI/Mall/PanelMallSearchPlayer", EResType.UI);
	}
	
	public override void Init()
	{
        Transform frame = transform.Find("frame");
		_close_btn = frame.Find("close_btn").GetComponent<Button>();
		_list_dg = frame.Find("list/content").gameObject.AddComponent<DataGrid>();
		GameObject list_render = frame.Find("list/Render").gameObject;
		list_render.gameObject.TrySetActive(false);
		_list_dg.SetItemRender(list_render, typeof(MallSearchPlayerItem));
		_list_dg.autoSelectFirst = false;
		_tip_txt = frame.Find("tip_txt").GetComponent<Text>();
		_search_txt = frame.Find("search_txt").GetComponent<InputField>();
        // The InputFieldFix added here raises the onEndEdit that drives searching.
        _search_txt.gameObject.AddMissingComponent<InputFieldFix>();
        _mode_chk = frame.Find("mode_chk").GetComponent<Toggle>();
		_page_txt = frame.Find("page_txt").GetComponent<Text>();
		_pre_btn = frame.Find("pre_btn").GetComponent<Button>();
		_next_btn = frame.Find("next_btn").GetComponent<Button>();
	}
	
	public override void InitEvent()
	{
        UGUIClickHandler.Get(_mode_chk.gameObject).onPointerClick += OnModeChkClick;
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick +=(GameObject target, PointerEventData eventData)=> { HidePanel(); };
        this.AddEventListener<CFriendInf>("SELECT_GIFT", OnSetItemRender);
        UGUIClickHandler.Get(_pre_btn.gameObject).onPointerClick += OnPageBtnClick;
        UGUIClickHandler.Get(_next_btn.gameObject).onPointerClick += OnPageBtnClick;
        _search_txt.gameObject.GetComponent<InputFieldFix>().onEndEdit += OnSearchKeyChanged;
    }

    private void OnSetItemRender(CFriendInf data)
    {
        // Requires the panel's first parameter to be a CDShopItem.
        CDShopItem shop = m_params[0] as CDShopItem;
        // The currency icon follows shop.data.nType, and any type not listed keeps the coin icon.
        string icon = "{@@,icon_coin}";
        if (shop.data.nType == 2)
        {
            icon = "{@@,icon_bean}";
        }
        else if (shop.data.nType == 3)
        {
            icon = "{@@,icon_flower}";
        }
        else if (shop.data.nType == 5)
        {
            icon = "{@@,icon_medal}";
        }
        else if (shop.data.nType == 7)
        {
            icon = "{@@,icon_diamond}";
        }
        // The price is ceil(cost * GetSellOff()); for example, cost 99 at 0.8 gives 79.2, shown as
        // 80. The gift and player names are shown in color.
        UIManager.ShowTipPanel(string.Format("赠送【{1}】给【{2}】\n需要花费{0}，确定赠送？", Mathf.CeilToInt(shop.info.cost * PlayerSystem.GetSellOff()) + icon, MyUtil.FomatStringColor(shop.info.name, "#ee5c63"), MyUtil.FomatStringColor(data.nName, "#ee5c63")), () =>
        {
            // Buys by shop code for the chosen UID, then closes the panel.
            Singleton<MallModel>.Instance.ReqBuyItem(shop.code, data.nUID);
            HidePanel();
        }, null, true, true, "确定赠送", "我再想想");
    }

	private void OnPageBtnClick(GameObject target, PointerEventData evt)
	{
        // ID mode has no paging, so the page is reset to 1 and both buttons are hidden.
        if (_mode_chk.isOn)
        {
            _follow.nCurPage = 1;
            _pre_btn.gameObject.TrySetActive(false);
            _next_btn.gameObject.TrySetActive(false);
            return;
        }
		if (Time.time < _last_action_time + 1f)
		{
            TipsManager.Instance.showTips("缓一缓，操作太快了");
			return;
		}
		// The buttons are told apart by name, so they need distinct names.
		if (target.name == _pre_btn.name)
		{
			_follow.nCurPage -= 1;
		}
		else
		{
			_follow.nCurPage += 1;
		}
		// Clamps at 1; pressing previous on page 1 gives 0, which is set back to 1 before page 1
		// is requested again.
		if (_follow.nCurPage <= 1)
		{
			_follow.nCurPage = 1;
			_pre_btn.gameObject.TrySetActive(false);
		}
		else
		{
			_pre_btn.gameObject.TrySetActive(true);
		}
		if (_follow.nCurPage >= _follow.nTotalPage)
		{
			_next_btn.gameObject.TrySetActive(false);
		}
		else
		{
			_next_btn.gameObject.TrySetActive(true);
		}
        // Sends the untrimmed search text, whereas OnSearchKeyChanged trims it.
        Singleton<SocialModel>.Instance.Req_get_follow(1, 0, _follow.nCurPage, _search_txt.text);
		_last_action_time = Time.time;
	}
	public override void OnShow()
	{
		// Text is cleared in OnHide, so a reopened panel starts from an unfiltered first page.
		Singleton<SocialModel>.Instance.Req_get_follow(1, 0, 1, _search_txt.text);
		_mode_chk.isOn = false;
		_tip_txt.gameObject.TrySetActive(false);

        Driver.SendLogServer(3942, "点击送礼行为");
    }
	public override void OnHide()
	{
		_mode_chk.isOn = false;
		_search_txt.text = "";
		// Cleared so that stale results are not shown when the panel opens again.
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

    private void OnModeChkClick(GameObject target, PointerEventData evt)
    {
        // When clicks come within one second, the toggle is flipped back and a warning is shown.
        if (Time.time - _last_opt_time < 1)
        {
            _mode_chk.isOn = !_mode_chk.isOn;
            TipsManager.Instance.showTips("喂喂喂，慢点来啊！");
            return;
        }
       
        _last_opt_time = Time.time;
        // Clears the list and reruns the current text as a search in the new mode.
        _list_dg.Data = new object[0];
        OnSearchKeyChanged(_search_txt.text);
    }

	private void OnSearchKeyChanged(string value)
	{
		if (_mode_chk.isOn)
		{
			ulong num = 0uL;
			// Empty or non-numeric text leaves num at 0, which leads to the format error tip.
			ulong.TryParse(value, out num);
            _page_txt.text = "1/1";
            _follow.nCurPage = 1;
            _pre_btn.gameObject.TrySetActive(false);
            _next_btn.gameObject.TrySetActive(false);
            if (num > 0)
			{
                _last_opt_time = Time.time;
				// The typed number is passed through PlayerSystem.DecodeID before the lookup.
				Singleton<SocialModel>.Instance.Req_find_friends(PlayerSystem.DecodeID(num));
			}
			else
			{
                TipsManager.Instance.showTips("输入ID格式错误！");
			}
		}
		else
		{
            _last_opt_time = Time.time;
            // Name search always restarts at page 1 with trimmed text.
            Singleton<SocialModel>.Instance.Req_get_follow(1, 0, 1, value.Trim());
		}
	}

	private void Rec_get_follow(rec_get_follow rmo)
	{
		_follow = rmo;
        // Clamps the stored page to at least 1 and sets both buttons from the reply's page
        // numbers.
        if (_follow.nCurPage <= 1)
		{
			_follow.nCurPage = 1;
			_pre_btn.gameObject.TrySetActive(false);
		}
		else
		{
			_pre_btn.gameObject.TrySetActive(true);
		}
		if (_follow.nCurPage >= _follow.nTotalPage)
		{
			_next_btn.gameObject.TrySetActive(false);
		}
		else
		{
			_next_btn.gameObject.TrySetActive(true);
		}
        // For example, page 2 of 5 shows "2/5".
        _page_txt.text = _follow.nCurPage + "/" + _follow.nTotalPage;

        // Copies each relation entry into a CFriendInf so the grid gets the same row type as ID
        // lookups.
        CFriendInf[] data = new CFriendInf[rmo.nRelationList.Count];
        {
            int i = 0;
            CRelationsListInf listItem;
            CFriendInf item;
            for (; i < rmo.nRelationList.Count; i++)
            {
                listItem = rmo.nRelationList[i];
                item = new CFriendInf();
                item.nCup = listItem.nCups;
                item.nIcon = listItem.nIcon;
                item.nLevel = listItem.nLevel;
                item.nName = listItem.nName;
                item.nSex = listItem.nSex;
                item.nUID = listItem.nUID;
                data[i] = item;
            }
        }

        _list_dg.ResetScrollPosition();
        _list_dg.Data = data;
		// The empty-result tip is shown only when no rows came back.
		_tip_txt.gameObject.TrySetActive(data.Length == 0);
	}
	private void Rec_find_friends(rec_find_friends rmo)
	{
        // An ID lookup is always shown as a single page with paging hidden.
        _page_txt.text = "1/1";
        _pre_btn.gameObject.TrySetActive(false);
        _next_btn.gameObject.TrySetActive(false);
        _list_dg.ResetScrollPosition();
		_list_dg.Data = rmo.nFriendInf.ToArray();
		_tip_txt.gameObject.TrySetActive(rmo.nFriendInf.Count == 0);
	}
}
