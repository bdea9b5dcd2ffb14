/*
 * Item renderers and their data type for PanelAvatar's grids. AvatarNormalItem draws a default or
 * shop icon with a selected marker, gray when status is negative, and an expiry label that it
 * refreshes every second during the final hour. AvatarCustomItem draws an uploaded photo with its
 * review state. CDPlayerAvatar adds status to CDRoleHead, and its meaning depends on the grid that
 * fills it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 头像
/// </summary>
public class AvatarNormalItem : ItemRender
{
    private RoleHeadItem _avatar;
    private Text _status_txt;
    private GameObject _select;

    public CDPlayerAvatar data { get { return m_renderData as CDPlayerAvatar; } }

    public override void Awake()
    {
        _avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);
        _status_txt = transform.Find("status_txt").GetComponent<Text>();
        _select = transform.Find("select").gameObject;
    }

    /// <summary>
    /// 显示数据
    /// </summary>
    /// <param name="data"></param>
    protected override void OnSetData(object data)
    {
        CDPlayerAvatar model = this.data;
        if (null == model)
        {
            return;
        }
        // The selected marker shows for the icon the player is currently wearing.
        if (model.id == PlayerSystem.playerData.nIcon)
        {
            ExtendFuncHelper.TrySetActive(_select, true);
        }
        else
        {
            ExtendFuncHelper.TrySetActive(_select, false);
        }
        _avatar.data = model;
        // Negative status, meaning an unowned shop icon, grays the head.
        MyUtil.SetGoGrayShader(_avatar.gameObject, model.status < 0);
        WakeupTimer();
    }

    //激活计时
    private void WakeupTimer()
    {
        // passTime is the number of seconds left until the status timestamp.
        int passTime = data != null ? data.status - TimeUtil.GetNowTimeStamp() : 0;
        // The repeat runs only while 0 < passTime ≤ HOUR_TO_SEC, and a running repeat outside that
        // range is cancelled. The string must match the method name because Invoke looks it up by
        // name.
        if (base.IsInvoking())
        {
            if (passTime <= 0 || passTime > TimeUtil.HOUR_TO_SEC)
            {
                base.CancelInvoke("WakeupTimer");
            }
        }
        if (!base.IsInvoking() && passTime > 0 && passTime <= TimeUtil.HOUR_TO_SEC)
        {
            base.InvokeRepeating("WakeupTimer", 1f, 1f);
        }
        // Status 0 and -1 show no label. Otherwise integer division picks the unit. For example,
        // passTime = 2*DAY_TO_SEC + 10 shows ">2天", and a value at or below zero shows "已过期".
        if (data.status == 0 || data.status == -1)
        {
            _status_txt.text = "";
        }
        else if (passTime > TimeUtil.DAY_TO_SEC)
        {
            _status_txt.text = ">" + (passTime / TimeUtil.DAY_TO_SEC) + "天";
        }
        else if (passTime > TimeUtil.HOUR_TO_SEC)
        {
            _status_txt.text = ">" + (passTime / TimeUtil.HOUR_TO_SEC) + "小时";
        }
        else if (passTime > 0)
        {
            _status_txt.text = TimeUtil.FormatTime(passTime, 3, false);
        }
        else
        {
            _status_txt.text = "已过期";
        }
    }
}

/// <summary>
/// 照片展示
/// </summary>
public class AvatarCustomItem : ItemRender
{
    private RoleHeadItem _avatar;
    private Text _status_txt;
    private GameObject _select;

    public CDPlayerAvatar data { get { return m_renderData as CDPlayerAvatar; } }

    public override void Awake()
    {
        _avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);
        _status_txt = transform.Find("status_txt").GetComponent<Text>();
        _select = transform.Find("select").gameObject;
    }

    /// <summary>
    /// 显示数据
    /// </summary>
    /// <param name="data"></param>
    protected override void OnSetData(object data)
    {
        CDPlayerAvatar model = this.data;
        if (null == model)
        {
            return;
        }
        if (model.id == PlayerSystem.playerData.nIcon)
        {
            ExtendFuncHelper.TrySetActive(_select, true);
        }
        else
        {
            ExtendFuncHelper.TrySetActive(_select, false);
        }
        _avatar.data = model;
        // Status 1 (approved) shows nothing, -1 shows "不通过", and any other value shows "审核中".
        _status_txt.text = model.status == 1 ? "" : (model.status == -1 ? "不通过" : "审核中");
    }
}

/// <summary>
/// 数据
/// </summary>
public class CDPlayerAvatar : CDRoleHead
{
    /// <summary>
    /// For shop icons this is an expiry timestamp, 0, or -1 when not owned; for photos it is the
    /// review flag nPass.
    /// </summary>
    public int status;

    // 玩家头像数据
    public CDPlayerAvatar(ulong id, int sex, int status)
        : base(id, sex, 0)
    {
        // The base call fixes the stage at 0, so no stage frame comes from this data.
        this.status = status;
    }
}
