/*
 * Displays one entry of a battle-invite list and lets the player tick it. CDInvite wraps a
 * received invitation record together with a selected flag. Awake caches the child widgets and
 * hooks a click handler. OnSetData then fills the row from the bound CDInvite, and each click
 * flips that object's flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using protobuf;

/// <summary>
/// Pairs an invitation record with a selection flag, which starts false.
/// </summary>
public class CDInvite
{
    public CInvitationInf sdata;
    public bool selected;

    public CDInvite(protobuf.CInvitationInf data)
    {
        sdata = data;
        selected = false;
    }
}

public class BattleInviteItem : ItemRender
{
    private Image _sex;
    private Image _check_mark;
    private Image _mark;
    private Image _mark2;
    private Text _name_txt;
    private Text _level_txt;
    private RoleHeadItem _avatar;

    public CDInvite data
    {
        get {
            return m_renderData as CDInvite;
        }
    }

    /// <summary>
    /// Needs child objects named Mark, Mark2, CheckMark, sex, Text, level_txt and avatar.
    /// </summary>
    public override void Awake()
    {
        _mark = transform.Find("Mark").GetComponent<Image>();
        _mark2 = transform.Find("Mark2").GetComponent<Image>();
        _check_mark = transform.Find("CheckMark").GetComponent<Image>();
        _sex = transform.Find("sex").GetComponent<Image>();
        _name_txt = transform.Find("Text").GetComponent<Text>();
        _level_txt = transform.Find("level_txt").GetComponent<Text>();
        _avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);

        UGUIClickHandler.Get(gameObject).onPointerClick += OnClickItem;
    }

    protected override void OnSetData(object data)
    {
        // Casts the stored render data. If it is not a CDInvite, the cast gives null and the row
        // is left unchanged.
        CDInvite sdata = this.data;

        if (sdata == null)
            return;
            
        _avatar.data = new CDRoleHead(sdata.sdata.nIcon, sdata.sdata.nSex, sdata.sdata.nStage);

        ExtendFuncHelper.SetSprite(_sex, ResourceManager.LoadSexIcon(sdata.sdata.nSex, sdata.sdata.nGirlPrivil),"");
        _sex.SetNativeSize();
        if (sdata.sdata.nVip > 0)
        {
            // VIP players (nVip > 0) get the same truncated name, wrapped in red colour markup.
            _name_txt.text = MyUtil.FomatStringColor(MyUtil.CutString(sdata.sdata.nName, 10, true, "…"), "'#FF0000'");
        }
        else
        {
            _name_txt.text = MyUtil.CutString(sdata.sdata.nName, 10, true, "…");
        }
        _level_txt.text = string.Format("LV.{0} {1}", sdata.sdata.nLevel, (ConfigManager.GetConfig<Configtb_rank>() as Configtb_rank).GetStageName(sdata.sdata.nStage));

        if (sdata.sdata.nVip > 0)
        {                
            _level_txt.text += " " + (ConfigManager.GetConfig<Configtb_vip>() as Configtb_vip).GetLine(sdata.sdata.nVip).name;
        }

        _check_mark.enabled = sdata.selected;
        // Mark shows for non-friends and Mark2 for gang members.
        _mark.enabled = !sdata.sdata.nFriend;
        _mark2.enabled = sdata.sdata.nGang;
    }

    void OnClickItem(GameObject target, PointerEventData evt)
    {
        if(data == null) 
            return;

        // The flag lives on the shared CDInvite, so the tick survives a rebind; OnSetData restores
        // it.
        data.selected = !data.selected;
        _check_mark.enabled = data.selected;
    }
}
