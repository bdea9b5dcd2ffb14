/*
 * Holds three list item renderers for energy panels and the data wrapper used by one of them.
 * EnergyAskItem shows a friend from a CDEnergyAsk and toggles its selected flag on click.
 * EnergyGetItem and EnergySendItem show a friend's gift or request, and their button asks
 * EnergyModel to collect or send energy for that friend's nUID. Each renderer reads its data by
 * casting m_renderData and does nothing when the cast gives null.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using protobuf;


public class EnergyAskItem : ItemRender {
    Image _avatar;
    Image _sex;
    Image _check_mark;

    Text _name_txt;
    Text _level_txt;

    /// <summary>
    /// Null when m_renderData is missing or is not a CDEnergyAsk, which every method below checks
    /// first.
    /// </summary>
    public CDEnergyAsk data { get { return this.m_renderData as CDEnergyAsk; } }

    public override void Awake() {
        _check_mark = transform.Find("CheckMark").GetComponent<Image>();
        _avatar = transform.Find("avatar").GetComponent<Image>();
        _sex = transform.Find("sex").GetComponent<Image>();
        _name_txt = transform.Find("Text").GetComponent<Text>();

        _level_txt = transform.Find("level_txt").GetComponent<Text>();

        UGUIClickHandler.Get(this.gameObject).onPointerClick += OnClickItem;
    }

    protected override void OnSetData(object data) {
        CDEnergyAsk itemData = this.data;
        if(itemData == null) {
            return;
        }

        // The icon id goes through uint before widening to ulong, so only its low 32 bits are kept
        // and no sign extension happens.
        this._avatar.SetSprite(ResourceManager.LoadRoleIcon((ulong)(uint)itemData.sdata.nIcon, (uint)itemData.sdata.nSex));
        this._avatar.SetNativeSize();
        this._sex.SetSprite(ResourceManager.LoadSexIcon(itemData.sdata.nSex, itemData.sdata.nGirlPrivil));
        this._name_txt.text = itemData.sdata.nName;
        this._level_txt.text = "LV." + itemData.sdata.nLevel;

        // The check mark is restored from the stored flag, so a selection survives when the item
        // is given the same data again.
        _check_mark.enabled = itemData.selected;
    }

    /// <summary>
    /// Sets the flag on the data object as well as the mark, keeping the two in step for later
    /// OnSetData calls.
    /// </summary>
    public void SetSelected(bool value) {
        if(data == null) {
            return;
        }
        this.data.selected = value;
        _check_mark.enabled = value;
    }

    void OnClickItem(GameObject target, PointerEventData evt) {
        if(data == null) {
            return;
        }
        // Flips the flag on the shared data object, so whatever holds the CDEnergyAsk list sees
        // the new selection.
        data.selected = !data.selected;
        _check_mark.enabled = data.selected;
    }
}


/// <summary>
/// Pairs a CGivenFriendInf with a selection flag that starts false. The flag lives on this object
/// rather than on the renderer, so it stays with the entry.
/// </summary>
public class CDEnergyAsk
{
    public CGivenFriendInf sdata;
    public bool selected;

    public CDEnergyAsk(CGivenFriendInf data) {
        this.sdata = data;
        this.selected = false;
    }
}


public class EnergyGetItem : ItemRender {
    Image _avatar;
    IconText _desc_txt;
    Button _confirm_btn;

    public CFetchFriendInf data { get { return this.m_renderData as CFetchFriendInf; } }

    public override void Awake() {
        _avatar = transform.Find("avatar").GetComponent<Image>();
        _desc_txt = transform.Find("Text").gameObject.AddComponent<IconText>();
        _confirm_btn = transform.Find("Button").GetComponent<Button>();

        UGUIClickHandler.Get(_confirm_btn.gameObject).onPointerClick += OnConfirmBtnClick;
    }

    protected override void OnSetData(object data) {
        CFetchFriendInf _data = this.data;
        if(_data == null) {
            return;
        }

        _avatar.SetSprite(ResourceManager.LoadRoleIcon((ulong)(uint)_data.nIcon, (uint)_data.nSex));
        _avatar.SetNativeSize();

        // The doubled braces make string.Format emit a literal {@@,icon_energy_S} token in the
        // text, which is handed to the IconText component added in Awake.
        string txt = string.Format("【{0}】：赠送{1}点{{@@,icon_energy_S}}，祝游戏愉快！", _data.nName, Configtb_system_param.EnergyPerGet);
        _desc_txt.text = txt;
        
    }

    void OnConfirmBtnClick(GameObject target, PointerEventData evt) {
        if (data == null) {
            return;
        }
        // Sends the collect request with this friend's nUID; the item itself does not change after
        // the click.
        Singleton<EnergyModel>.Instance.Req_get(data.nUID);
    }
}


public class EnergySendItem : ItemRender {
    Image _avatar;
    Text _desc_txt;
    Button _confirm_btn;

    public CWantedFriendInf data { get { return this.m_renderData as CWantedFriendInf; } }

    public override void Awake() {
        _avatar = transform.Find("avatar").GetComponent<Image>();
        _desc_txt = transform.Find("Text").GetComponent<Text>();
        _confirm_btn = transform.Find("Button").GetComponent<Button>();

        UGUIClickHandler.Get(_confirm_btn.gameObject).onPointerClick += OnConfirmBtnClick;
    }

    protected override void OnSetData(object data) {
        CWantedFriendInf _data = this.data;
        if(_data == null) {
            return;
        }

        _avatar.SetSprite(ResourceManager.LoadRoleIcon((ulong)(uint)_data.nIcon, (uint)_data.nSex));
        _avatar.SetNativeSize();

        _desc_txt.text = string.Format("【{0}】能量紧缺，请求支援！", _data.nName);
    }

    void OnConfirmBtnClick(GameObject target, PointerEventData evt) {
        if(data == null) {
            return;
        }
        // Sends energy to this friend's nUID through EnergyModel; nothing on the item changes
        // here.
        Singleton<EnergyModel>.Instance.Req_send(data.nUID);
    }
}
