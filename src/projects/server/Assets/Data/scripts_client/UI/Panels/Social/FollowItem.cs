/*
 * Renders one row of a followed-player list from a CRelationsListInf. The row shows the avatar,
 * sex icon, name with an optional remark, cups, level, stage name, VIP badge, location, last rank
 * result and online status. Awake finds the child widgets and hooks the three buttons. OnSetData
 * refills the widgets whenever the bound data changes. Every handler reads the same data property
 * and returns early when it is null. Join follows the player into team or ranked mode, chat opens
 * a private chat, and the fun button opens a drop list whose choice opens the subscribe or remark
 * panel or sends a follow request with 0.
 */
using UnityEngine;
using UnityEngine.UI;
using protobuf;
using System;
using UnityEngine.EventSystems;

public class FollowItem : ItemRender
{
    //先得到头像
    private RoleHeadItem _avatar;
    private Image _sex;
    private Text _info_txt;
    private Text _cup_txt;
    private Text _track_txt;
    private Text _status_txt;
    private Button _join_btn;
    private Button _chat_btn;
    private Button _fun_btn;
    private Text _level_txt;
    private Text _stage_txt;
    private Text _vip_txt;
    private Text _location_txt;

    /// <summary>
    /// Casts the render data held by ItemRender, giving null when it is missing or of another type,
    /// which is why each method checks it first.
    /// </summary>
    public CRelationsListInf data { get { return m_renderData as CRelationsListInf; } }

    /// <summary>
    /// 控件初始化
    /// </summary>
    public override void Awake()
    {
        // The child paths must match the prefab, because a missing child makes Find return null
        // and the following member access throw.
        _avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);
        _sex = transform.Find("sex").GetComponent<Image>();
        _info_txt = transform.Find("info_txt").GetComponent<Text>();
        _cup_txt = transform.Find("cup_txt").GetComponent<Text>();
        _track_txt = transform.Find("track_txt").GetComponent<Text>();
        _status_txt = transform.Find("status_txt").GetComponent<Text>();
        _join_btn = transform.Find("join_btn").GetComponent<Button>();
        _chat_btn = transform.Find("chat_btn").GetComponent<Button>();
        _fun_btn = transform.Find("fun_btn").GetComponent<Button>();
        _level_txt = transform.Find("Level/TxtLevel").GetComponent<Text>();
        _stage_txt = transform.Find("Stage").GetComponent<Text>();
        _location_txt = transform.Find("location/Text").GetComponent<Text>();
        _vip_txt = transform.Find("vip/Text").GetComponent<Text>();

        // Join and chat pass 1f as a second argument to the click handler, while the fun button
        // uses the default.
        UGUIClickHandler.Get(_join_btn.gameObject, 1f).onPointerClick += this.OnJoinBtnClick;
        UGUIClickHandler.Get(_chat_btn.gameObject, 1f).onPointerClick += this.OnChatBtnClick;
        UGUIClickHandler.Get(_fun_btn.gameObject).onPointerClick += this.OnFunBtnClick;
    }

    /// <summary>
    /// 展示数据
    /// </summary>
    /// <param name="data"></param>
    protected override void OnSetData(object data)
    {
        CRelationsListInf model = this.data;
        if(null == model)
        {
            return;
        }

        // The head is built from icon, sex and stage, so the stage frame follows the followed
        // player.
        _avatar.data = new CDRoleHead(model.nIcon, model.nSex, model.nStage);

        ExtendFuncHelper.SetSprite(_sex, ResourceManager.LoadSexIcon(model.nSex, model.nGirlPrivil));
        _sex.SetNativeSize();

        //VIP用户，键夫的名字变为红色字.
        if (model.nVip > 0)
        {
            // A VIP level above 0 colours the name red; the remark is appended afterwards in both
            // branches.
            _info_txt.text = MyUtil.FomatStringColor(model.nName, "'#FF0000'");
        }
        else
        {
            _info_txt.text = model.nName;
        }

        // The remark goes on its own line in parentheses with its own rich-text colour, and only
        // when it is non-empty.
        _info_txt.text += string.IsNullOrEmpty(model.nMarks) ? "" : "\n<color=#EC95FF>(" + model.nMarks + ")</color>";

        _cup_txt.text = "" + model.nCups;

        _level_txt.text = "LV." + model.nLevel;

        _stage_txt.text = ConfigManager.GetConfig<Configtb_rank>().GetStageName(model.nStage);

        if (model.nVip > 0)
        {
            ExtendFuncHelper.TrySetActive(_vip_txt.transform.parent.gameObject, true);
            _vip_txt.text = model.nVip.ToString();
        }
        else
        {
            ExtendFuncHelper.TrySetActive(_vip_txt.transform.parent.gameObject, false);
            _vip_txt.text = "";
        }

        _location_txt.text = SocialModel.GetLocationAb(model.nIP);

        // nRetInf holds a timestamp and a rank joined by '-'. With fewer than two parts the track
        // shows "-". int.Parse throws if the first part is not an integer.
        string[] ranks = model.nRetInf.Split('-');
        if (ranks.Length > 1)
        {
            double sec = TimeUtil.GetPassTime(int.Parse(ranks[0])).TotalSeconds;
            string value = "刚刚";
            // Elapsed seconds are tested from the largest unit down and rounded up. For example,
            // 3,000,000 s is below the first threshold but at least 2592000, and 3000000/2592000 ≈
            // 1.16 rounds up to "2个月前". Anything under HOUR_TO_SEC keeps "刚刚".
            if (sec >= 30585600d)
            {
                value = Mathf.CeilToInt((float)sec / 30585600f) + "年前";
            }
            else if (sec >= 2592000d)
            {
                value = Mathf.CeilToInt((float)sec / 2592000f) + "个月前";
            }
            else if (sec >= TimeUtil.DAY_TO_SEC)
            {
                value = Mathf.CeilToInt((float)sec / TimeUtil.DAY_TO_SEC) + "天前";
            }
            else if (sec >= TimeUtil.HOUR_TO_SEC)
            {
                value = Mathf.CeilToInt((float)sec / TimeUtil.HOUR_TO_SEC) + "小时前";
            }
            _track_txt.text = string.Format("{0}获得第{1}名", value, ranks[1]);
        }
        else
        {
            _track_txt.text = "-";
        }

        //在线
        if(model.nSta == -2)
        {
            _status_txt.text = "排位赛";
        }
        else if (model.nSta == -1)
        {
            _status_txt.text = "团队模式·" + (model.nLv == 2 ? "高级场" : "初级场");
        }
        else if(model.nSta == 1)
        {
            _status_txt.text = "锦标赛比赛中";
        }
        else if (model.nSta == 2)
        {
            _status_txt.text = "个人模式·" + (model.nLv == 3 ? "高级场" : (model.nLv == 2 ? "初级场" : "新手场"));
        }
        else if (model.nSta == 3)
        {
            _status_txt.text = "在线";
        }
        else 
        {
            _status_txt.text = SocialModel.GetOfflineDesc(model.nSta);
        }


        // Join is visible only when nJoin is set and the state is -1 or -2, the same two states
        // OnJoinBtnClick acts on.
        ExtendFuncHelper.TrySetActive(_join_btn.gameObject, model.nJoin && (model.nSta == -1 || model.nSta == -2));

        ExtendFuncHelper.TrySetActive(_chat_btn.gameObject, true);
    }

    /// <summary>
    /// 跟随加入
    /// </summary>
    /// <param name="target"></param>
    /// <param name="evt"></param>
    private void OnJoinBtnClick(GameObject target, PointerEventData evt)
    {
        if(null == data)
        {
            return;
        }

        // State -1 logs a server event before entering team mode with the followed player's UID,
        // and -2 enters stage mode. Any other state does nothing.
        if(data.nSta == -1)
        {
            Driver.SendLogServer(3607, "跟随进入团战模式");
            WorldManager.CheckEnterGameMode(EnumGameMode.team, data.nUID);
        }
        else if(data.nSta == -2)
        {
            WorldManager.CheckEnterGameMode(EnumGameMode.stage, data.nUID);
        }
    }

    /// <summary>
    /// 聊天
    /// </summary>
    /// <param name="target"></param>
    /// <param name="evt"></param>
    private void OnChatBtnClick(GameObject target, PointerEventData evt)
    {
        if (null == data)
        {
            return;
        }
        // Passes the partner's profile fields so the chat panel can show them without another
        // lookup.
        PanelHallChat.ShowFrame(EChatChannel.PRIVATE, data.nUID, data.nName, data.nSex, data.nIcon, data.nIP, data.nGirlPrivil, data.nVip);
    }

    /// <summary>
    /// 操作按钮
    /// </summary>
    /// <param name="target"></param>
    /// <param name="evt"></param>
    private void OnFunBtnClick(GameObject target, PointerEventData evt)
    {
        if(data == null)
        {
            return;
        }
        // Opens the shared _fun_menu anchored to the fun button, opening to the left and shifted
        // 20 units.
        UIManager.ShowDropList(_fun_menu, this.OnFunItemClick, null, _fun_btn.transform, new Vector2(-20f, 0f), UIManager.Direction.Left, 180f, 52f, true, false);
    }

    /// <summary>
    /// 选中操作
    /// </summary>
    /// <param name="value"></param>
    private void OnFunItemClick(ItemDropInfo value)
    {
        if (data == null)
        {
            return;
        }
        // Dispatches on the subtype string. "2", and any value other than "0" and "1", falls to
        // the follow request with 0.
        if (value.subtype == "0")
        {
            UIManager.PopPanel<PanelSocialSubscribe>(new object[] { data }, true);
        }
        else if (value.subtype == "1")
        {
            UIManager.PopPanel<PanelSocialRemark>(new object[] { data }, true);
        }
        else
        {
            SocialModel.Instance.Req_follow(data.nUID, 0);
        }
    }

    /// <summary>
    /// Static and shared by every row; its subtype strings must match the checks in OnFunItemClick.
    /// </summary>
    private static ItemDropInfo[] _fun_menu = new ItemDropInfo[]
    {
        new ItemDropInfo{subtype = "0", label = "订阅"},
        new ItemDropInfo{subtype = "1", label = "设置备注名"},
        new ItemDropInfo{subtype = "2", label = "取消关注"},
    };
}
