/*
 * Shows an energy panel with three tab frames: ask friends for energy, collect energy, and send
 * energy back. Only one frame is visible at a time. Switching tabs through OnSwitchFrame shows the
 * chosen frame and calls the matching EnergyModel list request. The Rec_ list methods store the
 * received messages in _ask_data, _get_data and _send_data and rebuild that frame's DataGrid,
 * while the confirm buttons call EnergyModel request methods and the Rec_ result methods prune the
 * stored lists by EnergyModel.cache_opt before redrawing. UIDs already asked are kept in
 * ShareCacheData under "energy_asked" as a comma-terminated string, so they are filtered out of
 * later ask lists.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using protobuf;

/// <summary>
/// 能量面板
/// </summary>
public class PanelEnergy : BasePanel
{

    /// <summary>
    /// Last collect-list message; it stays null until Rec_energy_fetch_list runs, and one-key
    /// collect does nothing while it is null or empty.
    /// </summary>
    private rec_energy_fetch_list _get_data;
    /// <summary>
    /// Last ask-list message, already stripped of UIDs recorded under energy_asked; its nCnt is the
    /// remaining ask count that caps how many friends may be selected.
    /// </summary>
    private rec_energy_recover_friend_list _ask_data;
    /// <summary>
    /// Last send-list message; its nCnt and nLimit are shown as the remaining send count and are
    /// overwritten by each send reply.
    /// </summary>
    private rec_energy_friend_wanted_list _send_data;
    /// <summary>
    /// The tab frame now shown, or null after OnHide; OnSwitchFrame compares against it so an
    /// already active frame is not toggled again.
    /// </summary>
    private Transform _current_frame;
    private Transform _ask_frame;
    private Transform _get_frame;
    private Transform _send_frame;
    private DataGrid _ask_coms;
    private Text _ask_desc_txt;
    private Button _ask_submit_btn;
    private Text _ask_tips_txt;
    private Button _ask_trigger_btn;
    private DataGrid _get_coms;
    private Button _get_submit_btn;
    private Text _get_tips_txt;
    private DataGrid _send_coms;
    private Text _send_desc_txt;
    private Button _send_submit_btn;
    private Text _send_tips_txt_txt;
    private Button _close_btn;
    private Toggle _ask_btn;
    private Toggle _get_btn;
    private Toggle _send_btn;
    /// <summary>
    /// Red-dot markers on the collect and send tabs, driven only by BubbleManager flags in
    /// OnBubbleChanged.
    /// </summary>
    private Image _get_bubble;
    private Image _send_bubble;

    public PanelEnergy()
        : base()
    {
        // The prefab path set here and the preload path are the same, so the prefab that Init
        // searches is loaded ahead of showing.
        SetTextureMask(true);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetPanelPrefabPath("UI/Energy/PanelEnergy");
        AddPreLoadRes("UI/Energy/PanelEnergy", EResType.UI);
    }

    public override void Init()
    {
        var frame = transform.Find("frame");
        _close_btn = frame.Find("close_btn").GetComponent<Button>();
        _ask_btn = frame.Find("ask_btn").GetComponent<Toggle>();
        _get_btn = frame.Find("get_btn").GetComponent<Toggle>();
        _send_btn = frame.Find("send_btn").GetComponent<Toggle>();
        _get_bubble = frame.Find("get_btn/Bubble").GetComponent<Image>();
        _send_bubble = frame.Find("send_btn/Bubble").GetComponent<Image>();
        // Both bubbles start hidden until OnShow calls OnBubbleChanged to read the real flags.
        _get_bubble.gameObject.TrySetActive(false);
        _send_bubble.gameObject.TrySetActive(false);

        // Each tab frame has the same layout: a list/Render template given to its DataGrid as item
        // render, a list/content grid, a confirm_btn and a tips_txt that is shown when the list is
        // empty.
        _ask_frame = frame.Find("ask_frame");
        var otherFrame = _ask_frame;
        var renderGo = otherFrame.Find("list/Render").gameObject;
        renderGo.TrySetActive(false);
        _ask_coms = otherFrame.Find("list/content").gameObject.AddComponent<DataGrid>();
        _ask_coms.SetItemRender(renderGo, typeof(EnergyAskItem));
        _ask_coms.useLoopItems = false;
        // Ask items are selection toggles counted by OnAskItemClick, so this grid is told not to
        // select its first item on its own.
        _ask_coms.autoSelectFirst = false;
        _ask_desc_txt = otherFrame.Find("desc_txt").GetComponent<Text>();
        _ask_submit_btn = otherFrame.Find("confirm_btn").GetComponent<Button>();
        _ask_tips_txt = otherFrame.Find("tips_txt").GetComponent<Text>();
        // Button inside the empty-list tips of the ask frame; it leads to PanelSocial through
        // OnLinkBtnClick.
        _ask_trigger_btn = otherFrame.Find("tips_txt/Button").GetComponent<Button>();

        _get_frame = frame.Find("get_frame");
        var otherFrame1 = _get_frame;
        var renderGo1 = otherFrame1.Find("list/Render").gameObject;
        renderGo1.TrySetActive(false);
        _get_coms = otherFrame1.Find("list/content").gameObject.AddComponent<DataGrid>();
        _get_coms.SetItemRender(renderGo1, typeof(EnergyGetItem));
        _get_coms.useLoopItems = false;
        _get_submit_btn = otherFrame1.Find("confirm_btn").GetComponent<Button>();
        _get_tips_txt = otherFrame1.Find("tips_txt").GetComponent<Text>();

        _send_frame = frame.Find("send_frame");
        var otherFrame2 = _send_frame;
        var renderGo2 = otherFrame2.Find("list/Render").gameObject;
        renderGo2.TrySetActive(false);
        _send_coms = otherFrame2.Find("list/content").gameObject.AddComponent<DataGrid>();
        _send_coms.SetItemRender(renderGo2, typeof(EnergySendItem));
        _send_coms.useLoopItems = false;
        _send_desc_txt = otherFrame2.Find("desc_txt").GetComponent<Text>();
        _send_submit_btn = otherFrame2.Find("confirm_btn").GetComponent<Button>();
        _send_tips_txt_txt = otherFrame2.Find("tips_txt").GetComponent<Text>();

        // All frames start hidden; OnShow then activates the ask frame through OnSwitchFrame.
        _ask_frame.gameObject.TrySetActive(false);
        _get_frame.gameObject.TrySetActive(false);
        _send_frame.gameObject.TrySetActive(false);
    }

    public override void InitEvent()
    {
        // Every selection change on an ask item recounts the whole selection against the remaining
        // ask count.
        _ask_coms.onItemSelected = this.OnAskItemClick;
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += (target, eventData) => {
            HidePanel();
        };
        UGUIClickHandler.Get(_ask_btn.gameObject).onPointerClick += (target, eventData) =>
        {
            OnSwitchFrame(_ask_frame);
        };
        UGUIClickHandler.Get(_get_btn.gameObject).onPointerClick += (target, eventData) =>
        {
            OnSwitchFrame(_get_frame);
        };
        UGUIClickHandler.Get(_send_btn.gameObject).onPointerClick += (target, eventData) =>
        {
            OnSwitchFrame(_send_frame);
        };
        UGUIClickHandler.Get(_ask_submit_btn.gameObject).onPointerClick += this.OnConfirmAskHandler;
        UGUIClickHandler.Get(_ask_trigger_btn.gameObject).onPointerClick += this.OnLinkBtnClick;
        UGUIClickHandler.Get(_get_submit_btn.gameObject).onPointerClick += this.OnOneKeyGetHandler;
        UGUIClickHandler.Get(_send_submit_btn.gameObject).onPointerClick += this.OnOneKeySendHandler;
        // Bubble flags can change while the panel is open, so each ui_bubble_change event
        // refreshes both tab bubbles.
        this.AddEventListener("ui_bubble_change", this.OnBubbleChanged);
    }


    public override void OnShow()
    {
        // Always opens on the ask tab; turning the toggle on keeps the tab buttons in step with
        // the frame, and OnSwitchFrame also requests a fresh ask list.
        _ask_btn.isOn = true;
        OnSwitchFrame(_ask_frame);
        OnBubbleChanged();
    }

    public override void OnHide()
    {
        // ShareCacheData is flushed on hide, back and destroy alike, so every way of leaving the
        // panel flushes the cache that holds the energy_asked record.
        Singleton<ShareCacheData>.Instance.Flush();
        // Clearing _current_frame makes the next OnSwitchFrame treat the ask frame as new and
        // activate it again.
        if (_current_frame != null)
        {
            _current_frame.gameObject.TrySetActive(false);
            _current_frame = null;
        }
    }


    public override void OnBack()
    {
        Singleton<ShareCacheData>.Instance.Flush();
    }

    public override void OnDestroy()
    {
        Singleton<ShareCacheData>.Instance.Flush();
    }

    public override void Update()
    {
    }

    private void OnLinkBtnClick(GameObject target, PointerEventData evt)
    {
        // This panel is closed before the social panel is opened.
        HidePanel();
        UIManager.ShowPanel<PanelSocial>();
    }

    private void OnBubbleChanged()
    {
        _get_bubble.gameObject.TrySetActive(BubbleManager.HasBubble("EnergyGet"));
        _send_bubble.gameObject.TrySetActive(BubbleManager.HasBubble("EnergySend"));
    }

    /// <summary>
    /// value is the number of friends selected. The submit button is enabled and un-grayed only
    /// when at least one friend is selected, and the remaining count shown is nCnt minus the
    /// selection, floored at zero: with nCnt 5, nLimit 10 and 2 selected it shows 3/10. _ask_data
    /// must be non-null.
    /// </summary>
    private void UpdateAskViewByData(int value = 0)
    {
        _ask_submit_btn.interactable = value > 0;
        MyUtil.SetGoGrayShader(_ask_submit_btn.gameObject, !_ask_submit_btn.interactable);
        _ask_desc_txt.text = string.Format("剩余求助好友次数：{0}/{1}", Math.Max(_ask_data.nCnt - value, 0), _ask_data.nLimit);
    }

    /// <summary>
    /// Recounts the selected items across all ask renders and finds the render that shows
    /// render_data. If the count exceeds nCnt, the new selection is undone, through that render
    /// when it is found and otherwise on the CDEnergyAsk data itself, and the counter is left as it
    /// was. For example, with nCnt 2 a third ticked friend gives cnt 3, so that friend is unticked
    /// and the limit tip is shown.
    /// </summary>
    private void OnAskItemClick(object render_data)
    {
        // 更新选中了多少项
        var cnt = 0;
        EnergyAskItem render = null;
        if (_ask_coms.ItemRenders != null)
        {
            for (var i = 0; i < _ask_coms.ItemRenders.Count; i++)
            {
                var c = _ask_coms.ItemRenders[i] as EnergyAskItem;
                if (c == null || c.data == null) continue;
                if (c.data.selected)
                {
                    cnt++;
                }
                if (render == null && c.data == render_data)
                {
                    render = c;
                }
            }
        }

        if (cnt > _ask_data.nCnt)
        {
            TipsManager.Instance.showTips("求助次数已达上限");
            // 超出取消当前操作
            if (render != null)
            {
                render.SetSelected(false);
            }
            else
            {
                if (render_data is CDEnergyAsk)
                {
                    (render_data as CDEnergyAsk).selected = false;
                }
            }
        }
        else
        {
            UpdateAskViewByData(cnt);
        }
    }

    /// <summary>
    /// Collects the UIDs of selected CDEnergyAsk entries from the grid data and sends them in one
    /// ask request. It returns without requesting if the button is disabled, the grid is empty, or
    /// the selection exceeds nCnt, in which case a tip is shown. Rec_energy_friend_request later
    /// removes the entries whose UIDs are in EnergyModel.cache_opt.
    /// </summary>
    private void OnConfirmAskHandler(GameObject target, PointerEventData evt)
    {
        if (!_ask_submit_btn.interactable) return;
        var datas = _ask_coms.Data;
        if (datas == null || datas.Length == 0) return;

        var list_select = new List<string>();
        for (var i = 0; i < datas.Length; i++)
        {
            var c = datas[i] as CDEnergyAsk;
            if (c == null) continue;
            if (!c.selected) continue;
            list_select.Add(c.sdata.nUID);
        }
        if (list_select.Count > _ask_data.nCnt)
        {
            TipsManager.Instance.showTips("请求人数超过剩余请求次数");
            return;
        }
        Singleton<EnergyModel>.Instance.Req_ask(list_select.ToArray());
    }

    private void OnOneKeySendHandler(GameObject target, PointerEventData evt)
    {
        // One-key send is ignored until a send list has arrived and while that list is empty.
        if (_send_data == null || _send_data.nFriendInf.Count == 0) return;
        Singleton<EnergyModel>.Instance.Req_send();
    }

    private void OnOneKeyGetHandler(GameObject target, PointerEventData evt)
    {
        // One-key collect follows the same guard on the collect list.
        if (_get_data == null || _get_data.nFriendInf.Count == 0) return;
        Singleton<EnergyModel>.Instance.Req_get();
    }

    /// <summary>
    /// Hides the previous frame and shows the new one only when the target changes, but it requests
    /// the current frame's list on every call, so clicking the active tab again refreshes its data.
    /// A null frame is ignored.
    /// </summary>
    private void OnSwitchFrame(Transform frame)
    {
        if (frame == null) return;
        if (_current_frame != frame)
        {
            if (_current_frame != null)
            {
                _current_frame.gameObject.TrySetActive(false);
                _current_frame = null;
            }
            _current_frame = frame;
            _current_frame.gameObject.TrySetActive(true);
        }
        if (_current_frame == _ask_frame)
            Singleton<EnergyModel>.Instance.Req_ask_list();
        else if (_current_frame == _get_frame)
            Singleton<EnergyModel>.Instance.Req_get_list();
        else if (_current_frame == _send_frame)
            Singleton<EnergyModel>.Instance.Req_send_list();
    }

    /// <summary>
    /// Wraps each friend in a new CDEnergyAsk, which carries the selected flag, so any earlier
    /// selection is dropped. It shows the tip text when the list is empty and the submit button
    /// otherwise, then resets the counter to zero selected.
    /// </summary>
    private void UpdateAskFrame()
    {
        if (_ask_data == null) return;
        var datas = new CDEnergyAsk[_ask_data.nFriendInf.Count];
        for (var i = 0; i < datas.Length; i++)
        {
            datas[i] = new CDEnergyAsk(_ask_data.nFriendInf[i]);
        }
        _ask_coms.Data = datas;
        _ask_tips_txt.gameObject.TrySetActive(datas == null || datas.Length == 0);
        _ask_submit_btn.gameObject.TrySetActive(datas != null && datas.Length > 0);
        UpdateAskViewByData();
    }

    private void UpdateGetFrame()
    {
        if (_get_data == null) return;
        // The raw friend list goes to the grid, and the empty tip and one-key button are toggled
        // by whether the list has entries.
        _get_coms.Data = _get_data.nFriendInf.ToArray();
        _get_tips_txt.gameObject.TrySetActive(_get_data.nFriendInf == null || _get_data.nFriendInf.Count == 0);
        _get_submit_btn.gameObject.TrySetActive(_get_data.nFriendInf != null && _get_data.nFriendInf.Count > 0);
    }

    private void UpdateSendFrame()
    {
        if (_send_data == null) return;
        _send_coms.Data = _send_data.nFriendInf.ToArray();
        // The remaining send count and limit come straight from the message, with no selection to
        // subtract.
        _send_desc_txt.text = string.Format("剩余回馈次数：{0}/{1}", _send_data.nCnt, _send_data.nLimit);
        _send_tips_txt_txt.gameObject.TrySetActive(_send_data.nFriendInf == null || _send_data.nFriendInf.Count == 0);
        _send_submit_btn.gameObject.TrySetActive(_send_data.nFriendInf != null && _send_data.nFriendInf.Count > 0);
    }
    
    /// <summary>
    /// 获得好友列表返回
    /// </summary>
    /// <param name="rmo"></param>
    private void Rec_energy_fetch_list(rec_energy_fetch_list rmo)
    {
        // Stores the collect list, redraws the collect frame, then updates the EnergyGet bubble
        // state through BubbleManager.
        _get_data = rmo;
        UpdateGetFrame();
        BubbleManager.SetBubble("EnergyGet", false, true);
    }
    /// <summary>
    /// 请求能量好友列表返回
    /// </summary>
    /// <param name="rmo"></param>
    private void Rec_energy_recover_friend_list(rec_energy_recover_friend_list rmo)
    {
        // 去除已经请求的
        var lsid = Singleton<ShareCacheData>.Instance.GetObjStr("energy_asked") ?? "";
        // Keeps only the friends whose UID followed by a comma does not appear in the energy_asked
        // string, and writes the filtered list back into the message before storing it. For
        // example, lsid "7,9," drops UIDs 7 and 9.
        var temp = new List<CGivenFriendInf>();
        for (var i = 0; i < rmo.nFriendInf.Count; i++)
        {
            if (lsid == null || lsid.IndexOf(rmo.nFriendInf[i].nUID + ",") == -1)
            {
                temp.Add(rmo.nFriendInf[i]);
            }
        }
        rmo.nFriendInf.Clear();
        rmo.nFriendInf.AddRange(temp);
        _ask_data = rmo;
        UpdateAskFrame();
    }
    /// <summary>
    /// 获得能量赠送返回
    /// </summary>
    /// <param name="rmo"></param>
    private void Rec_energy_friend_wanted_list(rec_energy_friend_wanted_list rmo)
    {
        // Same pattern as the collect list, updating the EnergySend bubble instead.
        _send_data = rmo;
        UpdateSendFrame();
        BubbleManager.SetBubble("EnergySend", false, true);
    }

    /// <summary>
    /// 领取能量返回
    /// </summary>
    /// <param name="rmo"></param>
    private void Rec_energy_fetch(rec_energy_fetch rmo)
    {
        // Failed result codes stop here. An empty cache_opt is treated as collect-all, so the
        // whole list is cleared and the EnergyGet bubble updated; otherwise only the first friend
        // whose UID equals cache_opt[0] is removed. The break right after Remove keeps the foreach
        // from advancing over a list that has just changed.
        if (!ProtoBufUtil.CheckNcode((uint)rmo.nCode,true)) return;
        if (_get_data == null) return;
        TipsManager.Instance.showTips(string.Format("能量领取成功"));
        // 从数据里面去除
        if (_get_data != null)
        {
            if (Singleton<EnergyModel>.Instance.cache_opt.Count == 0)
            {
                _get_data.nFriendInf.Clear();
                BubbleManager.SetBubble("EnergyGet", false, true);
                // 全部领取
            }
            else
            {
                var curopt = Singleton<EnergyModel>.Instance.cache_opt[0];
                foreach (var t in _get_data.nFriendInf)
                {
                    if (t.nUID == curopt)
                    {
                        _get_data.nFriendInf.Remove(t);
                        break;
                    }
                }
            }
        }
        UpdateGetFrame();
    }
    /// <summary>
    /// 请求能量返回
    /// </summary>
    /// <param name="rmo"></param>
    private void Rec_energy_friend_request(rec_energy_friend_request rmo)
    {
        // Copies the remaining ask count and limit from the reply, then moves every friend whose
        // UID is in cache_opt out of the list and appends their UIDs, each followed by a comma, to
        // energy_asked. That string is stored with the next reset timestamp from TimeUtil. For
        // example, "7," with 9 and 11 asked becomes "7,9,11,".
        if (!ProtoBufUtil.CheckNcode((uint)rmo.nCode, true)) return;
        if (_ask_data == null) return;
        var lsid = Singleton<ShareCacheData>.Instance.GetObjStr("energy_asked") ?? "";
        _ask_data.nCnt = rmo.nCnt;
        _ask_data.nLimit = rmo.nLimit;
        // 去除请求过的
        if (_ask_data != null)
        {
            var temp = new List<CGivenFriendInf>();
            var op = Singleton<EnergyModel>.Instance.cache_opt;
            foreach (var t in _ask_data.nFriendInf)
            {
                if (op.IndexOf(t.nUID) == -1)
                {
                    temp.Add(t);
                    continue;
                }
                lsid += t.nUID + ",";
            }
            _ask_data.nFriendInf.Clear();
            _ask_data.nFriendInf.AddRange(temp);
            Singleton<ShareCacheData>.Instance.SetObjStr("energy_asked", lsid, (ulong)TimeUtil.GetNextResetStamp());
        }

        UpdateAskFrame();
    }


    /// <summary>
    /// 赠送能量返回
    /// </summary>
    /// <param name="rmo"></param>
    private void Rec_energy_friend_wanted_send(rec_energy_friend_wanted_send rmo)
    {
        // Same pruning as Rec_energy_fetch, applied to the send list, after copying the remaining
        // send count and limit from the reply.
        if (!ProtoBufUtil.CheckNcode((uint)rmo.nCode, true)) return;
        if (_send_data == null) return;
        TipsManager.Instance.showTips(string.Format("能量馈赠成功"));
        _send_data.nCnt = rmo.nCnt;
        _send_data.nLimit = rmo.nLimit;
        if (_send_data != null)
        {
            if (Singleton<EnergyModel>.Instance.cache_opt.Count == 0)
            {
                _send_data.nFriendInf.Clear();
                BubbleManager.SetBubble("EnergySend", false, true);
            }
            else
            {
                var curopt = Singleton<EnergyModel>.Instance.cache_opt[0];
                foreach (var t in _send_data.nFriendInf)
                {
                    if (t.nUID == curopt)
                    {
                        _send_data.nFriendInf.Remove(t);
                        break;
                    }
                }
            }
        }
        UpdateSendFrame();
    }

}
