/*
 * Runs a mail panel with two panes that take turns on screen: a sorted mail list and a detail view
 * for a single mail. OnShow returns to the list pane, clears the detail view and asks MailModel
 * for data. Picking an entry reads its sender into _sender, swaps panes and requests that mail's
 * detail. The detail reply fills the text and attachment slots, and the claim button requests the
 * attachments. The attachment reply builds its reward list from _detail_data, so it depends on a
 * detail reply having been stored first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using protobuf;

/*
 * 邮件
 */
class PanelMail : BasePanel
{
    /// <summary>
    /// Sender of the mail that is currently open, filled in OnMailSelected and read by
    /// Rec_get_mail_items to address the thank-you chat message.
    /// </summary>
    private CDUser _sender = new CDUser();
    /// <summary>
    /// Last detail reply that passed the code check; the null call in OnShow clears the view but
    /// leaves this reference as it was.
    /// </summary>
    private rec_get_mail_detail _detail_data = null;

    private Button _close_btn;
    private GameObject _mail_list;
    private GameObject _mail_content;

    //邮件列表
    private DataGrid _mail_dg = null;
    /// <summary>
    /// Backing list for the grid, rebuilt and re-sorted on every list reply.
    /// </summary>
    private List<CMailListInf> _mail_data = new List<CMailListInf>();
    private Text _tip_txt;

    //邮件详细
    private MailItem _current_mail = null;
    /// <summary>
    /// Copy of the selected entry shown at the top of the detail pane; clicking it goes back to the
    /// list.
    /// </summary>
    private MailItem _c_title;
    private Transform _c_canvas;
    private Text _c_content_txt;
    private Transform _c_attach;
    private Button _c_get_btn;
    private Image _c_status_ico;

    public PanelMail()
    {
        SetPanelPrefabPath("UI/Mail/PanelMail");
        SetTextureMask(true);
        AddPreLoadRes("UI/Mail/PanelMail", EResType.UI, 0);
    }

    public override void Init()
    {
        _close_btn = transform.Find("close_btn").GetComponent<Button>();
        _mail_list = transform.Find("mail_list").gameObject;
        // The grid component is added at runtime, so Init must run before InitEvent subscribes to
        // it.
        _mail_dg = transform.Find("mail_list/content").gameObject.AddComponent<DataGrid>();
        Transform item_t = transform.Find("mail_list/content/Render");
        // The Render child is only a template for the grid's item renders, so it is hidden itself.
        item_t.gameObject.TrySetActive(false);
        _mail_dg.SetItemRender(item_t.gameObject, typeof(MailItem));
        _mail_dg.useLoopItems = false;
        _tip_txt = transform.Find("mail_list/tip_txt").GetComponent<Text>();

        _mail_content = transform.Find("mail_content").gameObject;
        _c_title = GameObjectHelper.GetComponent<MailItem>(transform.Find("mail_content/title").gameObject);

        _c_canvas = transform.Find("mail_content/content");
        _c_content_txt = _c_canvas.Find("Content/Text").GetComponent<Text>();
        _c_attach = _c_canvas.Find("attach");
        _c_get_btn = _c_canvas.Find("get_btn").GetComponent<Button>();
        _c_status_ico = _c_canvas.Find("status_ico").GetComponent<Image>();
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += delegate (GameObject target, UnityEngine.EventSystems.PointerEventData evt) { this.HidePanel(false); };

        UGUIClickHandler.Get(_c_title.gameObject).onPointerClick += this.OnMailContentTitleClick;
        _mail_dg.onItemSelected += this.OnMailSelected;
        _mail_dg.autoSelectFirst = false;

        UGUIClickHandler.Get(_c_get_btn.gameObject, 1.5f).onPointerClick += this.OnGetBtnClick;
    }


    private void OnMailContentTitleClick(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        _mail_content.gameObject.TrySetActive(false);
        _mail_list.gameObject.TrySetActive(true);
    }

    /// <summary>
    /// Finds the list render whose data is the same object as renderData, by reference equality,
    /// then opens the detail pane for it.
    /// </summary>
    private void OnMailSelected(object renderData)
    {
        _current_mail = null;
        foreach (MailItem item in _mail_dg.ItemRenders)
        {
            if (item != null && item.data == renderData)
            {
                _current_mail = item;
                break;
            }
        }

        // No matching render, or one without data, leaves both panes as they are.
        if (_current_mail == null || _current_mail.data == null)
        {
            return;
        }

        try
        {
            if (!string.IsNullOrEmpty(_current_mail.data.nSender))
            {
                // FromJsonOverwrite only replaces the fields present in the JSON, so _sender keeps
                // values from an earlier mail for any missing field.
                JsonUtility.FromJsonOverwrite(_current_mail.data.nSender, _sender);
            }
            else
            {
                // An empty uid is what stops the thank-you message in Rec_get_mail_items when the
                // sender is missing or unreadable.
                _sender.uid = "";
            }
        }
        catch (Exception)
        {
            _sender.uid = "";
        }


        _mail_list.gameObject.TrySetActive(false);
        _mail_content.gameObject.TrySetActive(true);

        _c_title.SetData(this._current_mail.data);
        // The detail text stays as it was until the detail reply arrives; OnShow is where it gets
        // blanked.
        _c_title.Expand(null);
        Singleton<MailModel>.Instance.ReqMailDetail(this._current_mail.data.nMailID);
    }



    public override void OnShow()
    {
        _current_mail = null;
        _mail_list.gameObject.TrySetActive(true);
        _mail_content.gameObject.TrySetActive(false);
        // Passing null takes the clearing branch: empty text, hidden attachment slots, status icon
        // and claim button.
        Rec_get_mail_detail(null);
        Singleton<MailModel>.Instance.ReqData();
    }
    public override void OnDestroy()
    {
    }

    public override void OnBack()
    {
    }
    public override void OnHide()
    {
    }


    public override void Update()
    {
    }


    /// <summary>
    /// Marks the entry claimed in both the list and the title before checking the detail, so the
    /// list shows it as done even when the claim is refused.
    /// </summary>
    private void OnGetBtnClick(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        if (_current_mail == null || _current_mail.data == null)
        {
            return;
        }
        CMailListInf data = this._current_mail.data;
        data.nSta = 1;
        this._current_mail.SetData(data);
        _c_title.SetData(data);

        // Refused when no detail has been stored or it is already claimed, which shows a tip
        // instead of sending a request.
        if (this._detail_data == null || this._detail_data.nSta == 1)
        {
            TipsManager.Instance.showTips("邮件已经领取过了！");
            return;
        }

        this._detail_data.nSta = 1;
        // Redrawing with nSta 1 hides the claim button and shows the status icon, as long as the
        // mail has attachments.
        this.Rec_get_mail_detail(this._detail_data);

        Singleton<MailModel>.Instance.ReqGetAttach(this._c_title.data.nMailID);
    }

    /// <summary>
    /// Treats a null reply, or one whose code fails the check, as empty and hides everything;
    /// otherwise stores it and draws the text and attachment slots.
    /// </summary>
    private void Rec_get_mail_detail(rec_get_mail_detail rmo)
    {
        if (rmo == null || !ProtoBufUtil.CheckNcode(rmo.nCode))
        {
            _c_content_txt.text = "";
            // Slots are found by name, item_0 up to item_(childCount-1), so each child of the
            // attach node is expected to follow that naming.
            for (int i = 0; i < _c_attach.childCount; i++)
            {
                _c_attach.Find("item_" + i).gameObject.TrySetActive(false);
            }
            _c_status_ico.gameObject.TrySetActive(false);
            _c_get_btn.gameObject.TrySetActive(false);
        }
        else
        {
            _detail_data = rmo;
            _c_content_txt.text = _detail_data.nContent;

            // Caps the text height at 260: a preferred height of 400 gives 260, while 120 stays at
            // 120.
            _c_content_txt.rectTransform.sizeDelta = new Vector2(_c_content_txt.rectTransform.sizeDelta.x, Math.Min(_c_content_txt.preferredHeight, 260));
            for (int i = 0; i < _c_attach.childCount; i++)
            {
                Transform item_t = _c_attach.Find("item_" + i);
                if (this._detail_data.nItems != null && i < this._detail_data.nItems.Count)
                {
                    item_t.gameObject.TrySetActive(true);
                    Image _item_icon = item_t.Find("Image").GetComponent<Image>();
                    Text _item_name = item_t.Find("Text").GetComponent<Text>();
                    // A positive nType draws its icon from nType and shows the count, for example
                    // a count of 5 gives "X5".
                    if (_detail_data.nItems[i].nType > 0)
                    {
                        ExtendFuncHelper.SetSprite(_item_icon, ResourceManager.LoadIcon(_detail_data.nItems[i].nType));
                        _item_name.text = "X" + _detail_data.nItems[i].nCount;
                    }
                    else if (_detail_data.nItems[i].nType == -1)
                    {
                        // For nType -1 the icon comes from nID and the name from the item config;
                        // the name is left unchanged when no config line is found.
                        Configtb_itemLine item_line = ConfigManager.GetConfig<Configtb_item>().GetLine((int)_detail_data.nItems[i].nID);
                        ExtendFuncHelper.SetSprite(_item_icon, ResourceManager.LoadIcon((int)_detail_data.nItems[i].nID));
                        if (item_line != null)
                        {
                            _item_name.text = item_line.DispName;
                        }
                    }
                    else if (_detail_data.nItems[i].nType == -2)
                    {
                        // For nType -2 both the icon and the name come from the mall config line,
                        // and the slot stays blank when no line exists.
                        Configtb_mallLine mall_line = ConfigManager.GetConfig<Configtb_mall>().GetLine((int)_detail_data.nItems[i].nID);
                        if (null != mall_line)
                        {
                            ExtendFuncHelper.SetSprite(_item_icon, ResourceManager.LoadIcon(mall_line.itemId));
                            _item_name.text = mall_line.name;
                        }
                    }
                }
                else
                {
                    item_t.gameObject.TrySetActive(false);
                }
            }
            // With no attachments both the status icon and the claim button stay hidden, whatever
            // nSta is.
            _c_status_ico.gameObject.TrySetActive(_detail_data.nSta == 1 && _detail_data.nItems != null && _detail_data.nItems.Count > 0);
            _c_get_btn.gameObject.TrySetActive(_detail_data.nSta == 0 && _detail_data.nItems != null && _detail_data.nItems.Count > 0);

            // A successful detail reply also marks the list entry as read and refreshes both
            // renders.
            if (_current_mail != null && _current_mail.data != null)
            {
                CMailListInf listData = this._current_mail.data;
                listData.nSta = 1;
                this._current_mail.SetData(listData);
                _c_title.SetData(listData);
            }
        }
    }


    private void Rec_get_mail_list(rec_get_mail_list rmo)
    {
        this._mail_data.Clear();
        this._mail_data.AddRange(rmo.nMailList);
        // Puts entries with lower nSta first and, within equal nSta, newer nTick first: nSta 0
        // against 1 gives -1, and nTick 100 against 200 gives 100, which places the 200 entry
        // ahead.
        this._mail_data.Sort(delegate (CMailListInf a, CMailListInf b)
        {
            int result = a.nSta - b.nSta;
            if (result == 0)
            {
                result = (int)(b.nTick - a.nTick);
            }
            return result;
        });
        _mail_dg.Data = this._mail_data.ToArray();
        _tip_txt.gameObject.TrySetActive(this._mail_data.Count == 0);
    }

    /// <summary>
    /// Builds the reward list from the stored detail's items rather than from this reply, then
    /// shows it along with a success tip.
    /// </summary>
    private void Rec_get_mail_items(rec_get_mail_items rmo)
    {
        if (!ProtoBufUtil.CheckNcode(rmo.nCode))
        {
            return;
        }
        List<VoGetItem> showList = new List<VoGetItem>();
        VoGetItem vo;
        Configtb_mallLine mall_line;
        Configtb_itemLine item_line;
        bool isSendressMessage = false;
        // Each type -2 item adds a gift entry, -1 adds an item entry, and an nID of 0 or less adds
        // a currency entry keyed by nType; anything else adds nothing.
        foreach (CMailItems item in _detail_data.nItems)
        {
            if (item.nType == -2)
            {
                vo = new VoGetItem();
                vo.ItemId = (int)item.nID;
                vo.time = item.nExpire;
                vo.type = VoGetItem.TYPE_IS_GIFT;
                showList.Add(vo);

                mall_line = ConfigManager.GetConfig<Configtb_mall>().GetLine(vo.ItemId);
                if (null != mall_line)
                {
                    item_line = ConfigManager.GetConfig<Configtb_item>().GetLine(mall_line.itemId);
                    if (item_line != null)
                    {
                        // Mall items whose item config has Type 4 and SubType 2 also add a bean
                        // entry equal to that line's value.
                        if (item_line.Type == 4 && item_line.SubType == 2)
                        {
                            showList.Add(new VoGetItem() { moneyType = EnumMoney.bean, num = item_line.value });
                        }
                    }
                }
                isSendressMessage = true;
            }
            else if (item.nType == -1)
            {
                vo = new VoGetItem();
                vo.ItemId = (int)item.nID;
                vo.time = item.nExpire;
                vo.type = VoGetItem.TYPE_IS_ITEM;
                showList.Add(vo);

                item_line = ConfigManager.GetConfig<Configtb_item>().GetLine(vo.ItemId);
                if (vo.ItemId == 1402001)
                {
                    vo = new VoGetItem();
                    vo.num = item_line.value;
                    vo.moneyType = EnumMoney.bean;
                    showList.Add(vo);
                }
            }
            else if (item.nID <= 0u)
            {
                // A currency nType with no matching case (for example 4) is still added, with only
                // num set.
                vo = new VoGetItem();
                vo.num = item.nCount;

                switch (item.nType)
                {
                    case 1:
                        vo.moneyType = EnumMoney.coin;
                        break;
                    case 2:
                        vo.moneyType = EnumMoney.bean;
                        break;
                    case 3:
                        vo.moneyType = EnumMoney.flower;
                        break;
                    case 5:
                        vo.moneyType = EnumMoney.medal;
                        break;
                    case 7:
                        vo.moneyType = EnumMoney.diamond;
                        break;
                    case -1:
                        vo.type = VoGetItem.TYPE_IS_ITEM;
                        vo.ItemId = (int)item.nID;
                        break;
                }
                showList.Add(vo);
                // An extra bean entry is added only when an ItemId above zero was set and its
                // config has Type 4, SubType 2 and a positive value.
                if (vo.ItemId > 0)
                {
                    item_line = ConfigManager.GetConfig<Configtb_item>().GetLine(vo.ItemId);
                    if (null != item_line)
                    {
                        if (item_line.Type == 4 && item_line.SubType == 2 && item_line.value > 0)
                        {
                            showList.Add(new VoGetItem() { moneyType = EnumMoney.bean, num = item_line.value });
                        }
                    }
                }
            }
        }
        // The thank-you message goes out only when at least one gift item was present and the
        // sender's uid is not empty.
        if (isSendressMessage && !string.IsNullOrEmpty(_sender.uid))
        {
            Singleton<ChatModel>.Instance.SendPrivateChatMsg("我领取了你的礼物，感谢你的馈赠！", _sender.uid, null, _sender.name, _sender.icon, _sender.sex, "", _sender.girl_privil, _sender.stage, _sender.vip);
        }
        if (showList.Count != 0)
        {
            UIManager.ShowGetItemPanel(showList.ToArray());
        }
        TipsManager.Instance.showTips("领取成功");
    }

}
