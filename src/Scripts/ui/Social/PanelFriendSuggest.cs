/*
 * Shows a list of suggested players passed in when the panel opens and lets the user act on them.
 * Each entry is wrapped in a CDFriendSuggest with a selected flag and rendered by
 * FriendSuggestItem in a DataGrid. Tapping an entry opens that player's home page. The quick
 * button sends one follow request for the suggestions still unselected among the first six, then
 * closes the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using protobuf;

/// <summary>
/// 好友推荐
/// </summary>
public class PanelFriendSuggest : BasePanel
{
    private Button _close_btn;
    private Button _quick_btn;

    private DataGrid _list_dg;

    public PanelFriendSuggest()
    {
        SetPanelPrefabPath("UI/Social/PanelFriendSuggest");

        SetTextureMask(true);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);

        AddPreLoadRes("UI/Social/PanelFriendSuggest", EResType.UI);
    }

    public override void Init()
    {
        GameObject mItemPrefab = transform.Find("frame/Content/DataGrid/Item").gameObject;
        ExtendFuncHelper.TrySetActive(mItemPrefab.gameObject, false);
        // The template item stays hidden; the grid clones it for each data entry.
        _list_dg = GameObjectHelper.GetComponent<DataGrid>(transform.Find("frame/Content/DataGrid").gameObject);
        _list_dg.SetItemRender(mItemPrefab, typeof(FriendSuggestItem));
        // No item is selected automatically, so a home page opens only on a real tap.
        _list_dg.autoSelectFirst = false;
        _list_dg.onItemSelected = OnItemClick;

        _quick_btn = transform.Find("frame/quick_btn").GetComponent<Button>();

        _close_btn = transform.Find("frame/btnClose").GetComponent<Button>();
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += (GameObject target, UnityEngine.EventSystems.PointerEventData eventData) =>
        {
            HidePanel();
        };

        UGUIClickHandler.Get(_quick_btn.gameObject).onPointerClick += OnQuickBtnClick;
    }

    public override void OnShow()
    {
        // Without parameters the grid keeps whatever data it last showed.
        if (!HasParams())
            return;

        List<CDFriendSuggest> _cache_cd_list = new List<CDFriendSuggest>();
        // m_params[0] is expected to be a CFriendsInf array; when it is absent the list is empty.
        CFriendsInf[] _data_list = m_params.Length > 0 ? (CFriendsInf[])m_params[0] : new CFriendsInf[0];
        for (int i = 0; i < _data_list.Length; i++)
        {      
            _cache_cd_list.Add(new CDFriendSuggest() { data = _data_list[i], selected = false });
        }

        _list_dg.Data = _cache_cd_list.ToArray();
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

    private void OnItemClick(System.Object render_data)
    {
        CDFriendSuggest _cache_data = render_data as CDFriendSuggest;
        if (_cache_data == null)
            return;

        // The home page receives a KeyValue whose key is 0 and whose value is the player's nUID
        // string.
        UIManager.PopPanel<PanelPersonalHomePage>(new object[] { new KeyValue<ulong, string>(0, _cache_data.data.nUID) }, true, this, LayerType.POP, 0.75f);
    }

    private void OnQuickBtnClick(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        if (_list_dg.Data == null || _list_dg.Data.Length == 0)
        {
            TipsManager.Instance.showTips("没有可以关注的玩家");
            return;
        }

        List<string> _follow_uid_list = new List<string>();
        for (int i = 0; i < _list_dg.Data.Length; i++)
        {
            // Only the first six suggestions are considered; for ten entries, indexes 6 to 9 are
            // ignored.
            if (i >= 6) break;

            CDFriendSuggest _cache_cd = _list_dg.Data[i] as CDFriendSuggest;
            // Entries already marked selected are skipped, so they are not followed again.
            if (_cache_cd == null || _cache_cd.selected) continue;

            _follow_uid_list.Add(_cache_cd.data.nUID);
        }

        if (_follow_uid_list.Count > 0)
        {
            // All collected UIDs go out in a single request.
            Singleton<SocialModel>.Instance.Req_follow(_follow_uid_list.ToArray(), 1);
        }
        else
        {
            TipsManager.Instance.showTips("没有可以关注的玩家了！");
        }

        // The panel closes whether or not a request was sent.
        HidePanel();
    }
}
