/*
 * Shows a profile card for another player or for the local player, and turns clicks on it into
 * social requests. OnShow takes an optional id pair and an optional profile record from the panel
 * parameters. It draws whatever is present through UpdateView and asks SocialModel for a fresh
 * profile when the record is missing or belongs to someone else. Each Rec_ method takes one server
 * reply and updates the shared _data record in place, patching only the widgets it affects;
 * Rec_get_other_player_inf instead replaces the record and redraws everything. Init must run
 * before InitEvent and UpdateView, because both use the widget fields it fills. AchieveItem draws
 * one cell of the achievement grid.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelPersonalHomePage : BasePanel
{
    /// <summary>
    /// Registers the same prefab both as the panel's view and as a UI resource to preload.
    /// </summary>
    public PanelPersonalHomePage()
    {
        SetPanelPrefabPath("UI/Social/PanelPersonalHomePage");
        AddPreLoadRes("UI/Social/PanelPersonalHomePage", EResType.UI);
    }

    /// <summary>
    /// Player ID (key) and UID (value) of the profile being shown; set from the first panel
    /// parameter and overwritten by each profile reply.
    /// </summary>
    private KeyValue<ulong, string> _info;
    /// <summary>
    /// Server profile record the view is drawn from; null until one is passed in or received, and
    /// changed in place by the reply handlers so later redraws keep local changes.
    /// </summary>
    private protobuf.rec_get_other_player_inf _data;

    private Button _close_btn;
    private Button _like_btn;
    /// <summary>
    /// Floating like icon that Rec_relation_like animates after a confirmed like.
    /// </summary>
    private GameObject _likeGo;
    private Button _follow_btn;
    private Button _black_btn;
    private Button _chat_btn;
    private Button _center_btn;
    private RoleHeadItem _head_item;
    private Image _dice_img;
    /// <summary>
    /// Container of the dice icon; its anchored position depends on whether the point icon beside
    /// it is shown.
    /// </summary>
    private GameObject m_goDice;
    private Image _dice_point;
    private Text _bean_txt;
    private Text _name_txt;
    private Text _location_txt;
    private Text _level_txt;
    private Text _stage_txt;
    private Text _vip_txt;
    private Image _sex_img;
    private Text _sign_txt;
    private Text _social_txt;
    private Text _socialFollow_txt;
    private GameObject _club_go;
    private Text _club_txt;
    private RectTransform _voice_trans;
    private Text _voice_txt;
    private Text _voice_desc_txt;
    /// <summary>
    /// Achievement grid; each cell is an AchieveItem fed a KeyValue of one-based index and value.
    /// </summary>
    private DataGrid _achieve_dg;
    /// <summary>
    /// Decoration shown only for profiles with nSex 0 and a girl privilege.
    /// </summary>
    private GameObject _girlBG;
    private RectTransform _girl_img;

    public override void Init()
    {
        // Every widget is found by a fixed path under the frame node, so renaming a node in the
        // prefab makes the matching Find return null here.
        var frameRootTransform = this.transform.Find("frame");
       
        _girlBG = frameRootTransform.Find("WindowBG/girlBG").gameObject;
        _girl_img = frameRootTransform.Find("WindowBG/girlBG/girlBG1").GetComponent<RectTransform>();
        _close_btn = frameRootTransform.Find("btnClose").GetComponent<Button>();
        _like_btn = frameRootTransform.Find("BtnLike").GetComponent<Button>();
        _likeGo = frameRootTransform.Find("BtnLike/image").gameObject;
        _follow_btn = frameRootTransform.Find("BtnAttention").GetComponent<Button>();
        _black_btn = frameRootTransform.Find("BtnBlack").GetComponent<Button>();
        _chat_btn = frameRootTransform.Find("BtnChat").GetComponent<Button>();
        _center_btn = frameRootTransform.Find("BtnCenter").GetComponent<Button>();
        m_goDice = frameRootTransform.Find("Dice").gameObject;
        _dice_img = frameRootTransform.Find("Dice/Icon").GetComponent<Image>();
        _dice_point = frameRootTransform.Find("PointIcon").GetComponent<Image>();
        _head_item = GameObjectHelper.GetComponent<RoleHeadItem>(frameRootTransform.Find("RoleInfo/ImgIcon").gameObject);
        _bean_txt = frameRootTransform.Find("bean/Text").GetComponent<Text>();
        _name_txt = frameRootTransform.Find("RoleInfo/TxtName").GetComponent<Text>();
        _location_txt = frameRootTransform.Find("RoleInfo/TxtLocation").GetComponent<Text>();
        _level_txt = frameRootTransform.Find("RoleInfo/TxtLevel/Text").GetComponent<Text>();
        _stage_txt = frameRootTransform.Find("RoleInfo/TxtStage").GetComponent<Text>();
        _vip_txt = frameRootTransform.Find("RoleInfo/Txtvip/Text").GetComponent<Text>();
        _sex_img = frameRootTransform.Find("RoleInfo/TxtName/ImgSex").GetComponent<Image>();
        _voice_trans = frameRootTransform.Find("voice") as RectTransform;
        _voice_txt = frameRootTransform.Find("voice/Text").GetComponent<Text>();
        _voice_desc_txt = frameRootTransform.Find("voice/desc_txt").GetComponent<Text>();
        _sign_txt = frameRootTransform.Find("sign_txt").GetComponent<Text>();
        _social_txt = frameRootTransform.Find("social_txt").GetComponent<Text>();
        _socialFollow_txt = frameRootTransform.Find("socialFollow_txt").GetComponent<Text>();

        _club_go = frameRootTransform.Find("ClubInfo").gameObject;
        _club_txt = frameRootTransform.Find("ClubInfo/Text").GetComponent<Text>();

        // The template row is hidden and handed to the grid as its item render, so the grid builds
        // AchieveItem cells from it.
        var itemRender1 = frameRootTransform.Find("achieve_list/content/Render").gameObject;
        itemRender1.gameObject.TrySetActive(false);
        _achieve_dg = GameObjectHelper.GetComponent<DataGrid>(frameRootTransform.Find("achieve_list/content").gameObject);
        _achieve_dg.SetItemRender(itemRender1, typeof(AchieveItem));
        _achieve_dg.autoSelectFirst = false;
    }

    public override void InitEvent()
    {
        // The avatar and the center button share one handler, and both lead to the full personal
        // center.
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += (obj, e) => { HidePanel(); };

        UGUIClickHandler.Get(_head_item.gameObject).onPointerClick += OnAvatarClick;
        UGUIClickHandler.Get(_center_btn.gameObject).onPointerClick += OnAvatarClick;

        UGUIClickHandler.Get(_like_btn.gameObject).onPointerClick += OnLikeBtnClick;
        UGUIClickHandler.Get(_follow_btn.gameObject).onPointerClick += OnFollowBtnClick;
        UGUIClickHandler.Get(_black_btn.gameObject).onPointerClick += OnBlackBtnClick;
        UGUIClickHandler.Get(_chat_btn.gameObject, 1).onPointerClick += OnChatBtnClick;
        UGUIClickHandler.Get(_dice_img.gameObject).onPointerClick += OnRentBtnClick;

        UGUIClickHandler.Get(_club_go.gameObject).onPointerClick += onClickClubHandler;

        UGUIClickHandler.Get(_voice_trans.gameObject, 1).onPointerClick += OnVoiceItemClick;
    }

    public override void OnShow()
    {
        // Both fields are cleared first, so a reused panel shown without parameters never keeps
        // the previous player.
        _info = null;
        _data = null;

        if (HasParams())
        {
            // Parameters are positional: index 0 is the id pair, index 1 an already fetched
            // profile, and either may be absent.
            _info = m_params.Length > 0 ? (KeyValue<ulong, string>)m_params[0] : null;
            _data = m_params.Length > 1 ? (protobuf.rec_get_other_player_inf)m_params[1] : null;
        }

        // Drawn before any request, so a passed-in record appears at once; with no record, only
        // the player action buttons are hidden.
        UpdateView();

        if (_info != null)
        {
            // Because && binds tighter than ||, a fetch is sent when there is no record or when
            // neither its player ID nor its UID matches the pair; a record that matches on either
            // one is kept as is.
            if (_data == null || _data.nPlayerID != _info.key && _data.nUID != _info.value)
            {
                SocialModel.Instance.ReqPersonalInfo(_info.key, _info.value);
            }
        }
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


    /// <summary>
    /// Closes the rank, like record and personal center panels, so the next screen opened from here
    /// does not stack on them.
    /// </summary>
    private void ClearPrePanel()
    {
        UIManager.HidePanel<PanelRank>();
        UIManager.HidePanel<PanelLikeRecord>();
        if (UIManager.IsOpen<PanelPersonalCenter>())
        {
            UIManager.HidePanel<PanelPersonalCenter>();
        }
    }

    /// <summary>
    /// 响应播放语音请求
    /// </summary>
    private void OnVoiceItemClick(GameObject target, PointerEventData evt)
    {
        // The encoded voice sign lives in the record, so nothing happens without one.
        if (_data == null)
        {
            return;
        }

        var kv = SocialModel.Instance.DecodeVoiceSign(_data.nSignVoice);                //解码语音格式
        if (!string.IsNullOrEmpty(kv.key))                                              //播放语音
        {
            ChatModel.Instance.PlayVoiceSign(kv.key, kv.value);                        //通知本地聊天模块播放录音
            // Only plays of someone else's sign are reported; Rec_modify_player_other_inf raises
            // the shown count once the server confirms.
            if (PlayerSystem.PlayerID != _data.nPlayerID)                              //增加播放次数
            {
                SocialModel.Instance.ReqEditInfo(EEditOpt.PLAY_VOCIE_SIGN, 0, null, _data.nPlayerID);
            }
        }
        else
        {
            TipsManager.Instance.showTips(string.Format("{0}未录制语音留言！", _data.nPlayerID != PlayerSystem.PlayerID ? "玩家" : "您"));
        }
    }

    private void OnAvatarClick(GameObject target, PointerEventData evt)
    {
        if (_data == null)
        {
            return;
        }

        // This panel and the earlier ones are closed first; the personal center opens after a 0.2
        // second delay.
        ClearPrePanel();
        HidePanel();

        // _data is passed as the timer argument, so the callback uses the record held at click
        // time and builds the same id pair plus record layout that OnShow reads.
        TimerManager.SetTimeOut(0.2f, (value) =>
        {
            var data = value as protobuf.rec_get_other_player_inf;
            if (data == null)
            {
                return;
            }
            UIManager.PopPanel<PanelPersonalCenter>(new object[] { new KeyValue<ulong, string>(data.nPlayerID, data.nUID), data});
        }, _data);
    }

    private void onClickClubHandler(GameObject target, PointerEventData evt)
    {
        if (_data == null)
        {
            return;
        }

        if (_data.nPlayerID != PlayerSystem.PlayerID)                       //别人
        {
            // For another player, an existing club opens its summary; if they have no club but the
            // local player has one, an invite is sent, allowed only from the configured club level
            // up.
            if (_data.nGangID > 0)
            {
                UIManager.PopPanel<PanelClubInfoMini>(new object[] { _data.nGangID });
            }
            else if (_data.nGangID == 0 && ClubModel.ClubId > 0)
            {
                int min_level = Configtb_system_param.ClubOpenLevelLimit;
                // For example, with a limit of 10, a level 9 player gets the tip and no invite is
                // sent.
                if (_data.nLevel < min_level)
                {
                    TipsManager.Instance.showTips(string.Format("玩家不足{0}级无法邀请", min_level));
                    return;
                }
                ClubModel.Instance.ReqInvite(_data.nPlayerID);                      //发送邀请请求
            }
        }
        else                                                                //自己
        {
            // For the local player, an own club opens its summary; otherwise the join panel opens,
            // unless a match is running or the club check fails.
            if (_data.nGangID > 0)
            {
                UIManager.PopPanel<PanelClubInfoMini>(new object[] { _data.nGangID });
            }
            else
            {
                if (UIManager.IsBattle())                                           //比赛中加入无效
                {
                    TipsManager.Instance.showTips("比赛中不能进行此操作！");
                    return;
                }
                if (!ClubModel.CheckOpen())
                {
                    return;
                }
                ClearPrePanel();
                UIManager.PopPanel<PanelClubJoin>();
            }
        }
    }

    /// <summary>
    /// Closes this and the earlier panels, then opens the package panel.
    /// </summary>
    private void OnPackageBtnClick(GameObject target, PointerEventData evt)
    {
        ClearPrePanel();
        HidePanel();
        UIManager.PopPanel<PanelPackage>();
    }

    private void OnEditBtnClick(string value)
    {
        // Opens the edit panel only when the shown record is the local player's own.
        if (_data == null || _data.nPlayerID != PlayerSystem.PlayerID)
        {
            return;
        }

        UIManager.PopPanel<PanelPersonalEdit>();
    }

    private void OnRentBtnClick(GameObject target, PointerEventData evt)
    {
        // The dice icon leads to the mall, but the jump is refused while a match is running.
        if (UIManager.IsBattle())
        {
            TipsManager.Instance.showTips("比赛中不能跳转到商城");
            return;
        }
        ClearPrePanel();
        HidePanel();
        UIManager.ShowPanel<PanelMall>(1);
    }

    private void OnChatBtnClick(GameObject target, PointerEventData evt)
    {
        // Private chat needs a UID and is refused during a match or while the battle or team room
        // panel is open; the chat frame opens before this panel closes.
        if (UIManager.IsBattle())
        {
            TipsManager.Instance.showTips("比赛中不能进行此操作！");
            return;
        }

        if (_data == null || string.IsNullOrEmpty(_data.nUID))
        {
            TipsManager.Instance.showTips("无法与该玩家私聊");
            return;
        }

        if (UIManager.IsOpen<PanelBattle>() || UIManager.IsOpen<PanelTeamRoom>())
        {
            TipsManager.Instance.showTips("组队界面和比赛界面无法使用私聊");
            return;
        }

        PanelHallChat.ShowFrame(EChatChannel.PRIVATE, _data.nUID, _data.nName, _data.nSex, _data.nIcon, _data.nIP, _data.nGirlPrivil);

        ClearPrePanel();

        HidePanel();
    }

    private void OnBlackBtnClick(GameObject target, PointerEventData evt)
    {
        // Toggles blocking: 1 blocks and 0 unblocks, picked from the current nBlack flag. Players
        // without a UID and AI players get the success tip with no request sent.
        if (_data == null || string.IsNullOrEmpty(_data.nUID) || PlayerSystem.IsAI(_data.nPlayerID))
        {
            TipsManager.Instance.showTips("屏蔽成功");
            return;
        }
        SocialModel.Instance.Req_black(_data.nUID, _data.nBlack ? 0 : 1);
    }

    private void OnLikeBtnClick(GameObject target, PointerEventData evt)
    {
        // Viewing your own card, or having no record, gives a tip instead of a like.
        if (_data == null || _data.nPlayerID == PlayerSystem.PlayerID)
        {
            TipsManager.Instance.showTips("不要太自恋了哟！");
            return;
        }

        // nMyLikes counts likes the local player already gave this target and serves as the
        // exponent of the price.
        int curLike = _data.nMyLikes;        // 这个数值已经加过了
        if (curLike > 0)
        {
            List<int> configAry = Configtb_system_param.LikeCost;
            // Price is the second LikeCost entry raised to curLike; for example, with that entry
            // at 2, the second like costs 2, the third 4 and the fourth 8. The float result is
            // truncated to uint.
            uint cost = (uint)Mathf.Pow(configAry[1], curLike);
            // With too few diamonds, the dialog offers the recharge panel instead; otherwise a
            // confirm dialog wraps the paid request.
            if (PlayerSystem.playerData.nCurDiamond < cost)
            {
                UIManager.ShowTipPanel("每天免费点赞一次，继续点赞需要" + cost + "钻石。钻石不足，是否前往兑换钻石？",
                        () => { UIManager.PopPanel<PanelRecharge>(); }, null, true, true, "去兑换", "知道了");
                return;
            }
            UIManager.ShowTipPanel("每天免费点赞一次，是否花费" + cost + "钻石继续点赞？", () =>
            {
                SocialModel.Instance.Req_relation_like(_data.nPlayerID, _data.nUID);
            });
        }
        else
        {
            // The first like goes out without a confirm dialog.
            SocialModel.Instance.Req_relation_like(_data.nPlayerID, _data.nUID);
        }
    }

    private void OnFollowBtnClick(GameObject target, PointerEventData evt)
    {
        // Disabled while the target is blocked (set by UpdateView and Rec_make_black).
        if (!_follow_btn.interactable) return;

        // Targets with no UID and AI players get the limit tip instead of a request.
        if (_info == null || string.IsNullOrEmpty(_data.nUID) || PlayerSystem.IsAI(_data.nPlayerID))
        {
            TipsManager.Instance.showTips("玩家关注人数已达上限");
            return;
        }
        if (_data != null)
        {
            // Sends 0 to unfollow when already following, and 1 to follow.
            SocialModel.Instance.Req_follow(_data.nUID, _data.nFollow ? 0 : 1);
        }
    }

    private void UpdateView()
    {
        // Without a record only the three player action buttons change; the other widgets keep
        // whatever they last showed.
        if (_data == null)
        {
            _chat_btn.gameObject.TrySetActive(false);
            _follow_btn.gameObject.TrySetActive(false);
            _black_btn.gameObject.TrySetActive(false);
            return;
        }

        _head_item.data = new CDRoleHead(_data.nIcon, _data.nSex, _data.nStage);

        _dice_img.SetSprite(ResourceManager.LoadDiceIcon(_data.nCurTools, false));
        _dice_img.SetNativeSize();
        // A nonzero point tool shows its icon, and the dice container sits at x 304 instead of
        // 266.
        if(_data.nCurDiceTools != 0)
        {
            _dice_point.gameObject.TrySetActive(true);
            _dice_point.SetSprite(ResourceManager.LoadIcon(_data.nCurDiceTools, false));
            _dice_point.SetNativeSize();
            m_goDice.GetRectTransform().anchoredPosition = new Vector2(304, 124);
        }
        else
        {
            _dice_point.gameObject.TrySetActive(false);
            m_goDice.GetRectTransform().anchoredPosition = new Vector2(266, 124);
        }
        _level_txt.text = "LV." + _data.nLevel;
        _stage_txt.text = ConfigManager.GetConfig<Configtb_rank>().GetStageName(_data.nStage);
        // The VIP badge shows only above level zero; the same flag also colours the name red
        // below.
        if (_data.nVip > 0)
        {
            _vip_txt.transform.parent.gameObject.TrySetActive(true);
            _vip_txt.text = _data.nVip.ToString();
        }
        else
        {
            _vip_txt.transform.parent.gameObject.TrySetActive(false);
            _vip_txt.text = "";
        }
        _location_txt.text = SocialModel.GetLocationAb(_data.nIP);

        _bean_txt.text = MyUtil.FomatStringNum(_data.nBeans);
        string txt = "";
        if (_data.nVip > 0)
        {
            txt = txt + MyUtil.FomatStringColor(_data.nName, "'#FF0000'");
        }
        else
        {
            txt = txt + _data.nName;
        }
        // AI players always show as offline, whatever their state flag.
        txt += _data.nSta == 0 || PlayerSystem.IsAI(_data.nPlayerID) ? " [离线]" : " [在线]";
        // GM mode appends the numeric player ID in red.
        if (GmManager.enabled)
        {
            txt += String.Format("<color=red>[ID: {0}]</color>", _data.nPlayerID);
        }
        _name_txt.text = txt;

        _sex_img.SetSprite(ResourceManager.LoadSexIcon(_data.nSex, _data.nGirlPrivil));
        _sex_img.SetNativeSize();
        // Puts the sex icon 20 units left of the centred name's left edge; for example, a name 200
        // wide places it at x -120. It must come after the name text is set, so that
        // preferredWidth is current.
        _sex_img.rectTransform.localPosition = new Vector2(-_name_txt.preferredWidth * 0.5f - 20f, 0);
        if (_data.nSex == 0 && _data.nGirlPrivil > 0)
        {
            _girlBG.gameObject.TrySetActive(true);
        }
        else
        {
            _girlBG.gameObject.TrySetActive(false);
        }


        _sign_txt.text = !string.IsNullOrEmpty(_data.nSign) ? _data.nSign : "这家伙很懒，什么也没有写~";

        _social_txt.text = string.Format("关注：{0}", _data.nFollowCnt);
        _socialFollow_txt.text = string.Format(" 粉丝：{0}", _data.nFansCnt);

        // The voice block appears only when a voice sign exists.
        _voice_trans.gameObject.TrySetActive(!string.IsNullOrEmpty(_data.nSignVoice));

        if (_voice_trans.gameObject.activeSelf)
        {
            var kv = SocialModel.Instance.DecodeVoiceSign(_data.nSignVoice);
            _voice_desc_txt.text = string.Format("已播放{0}次", _data.nVoiceTimes);
            _voice_txt.text = kv.value + "秒";
            // Width grows from 80 with clip length up to 10 seconds: 5 seconds gives 80 + 0.5 * 20
            // = 90, and 10 seconds or more caps at 100.
            _voice_trans.sizeDelta = new Vector2(80 + Mathf.Min(kv.value / 10f, 1) * 20, _voice_trans.sizeDelta.y);
        }

        string club_txt = "";
        if (_data.nGangID > 0)
        {
            club_txt = _data.nGangName;
        }
        else
        {
            club_txt = "无";
        }

        // Action buttons show only for another player with a nonzero ID; an ID of 0 takes the same
        // branch as the local player.
        if (_data.nPlayerID > 0 && _data.nPlayerID != PlayerSystem.PlayerID)         //其他玩家
        {
            _chat_btn.gameObject.TrySetActive(true);
            _follow_btn.gameObject.TrySetActive(true);
            _black_btn.gameObject.TrySetActive(true);
            // A blocked target grays out follow. The mutual label wins over the others, and a
            // blocked target reads as unable to follow.
            _follow_btn.interactable = !_data.nBlack;
            _follow_btn.gameObject.SetGoGrayShader(!_follow_btn.interactable);
            if (_data.nFuns)
            {
                _follow_btn.transform.Find("Text").GetComponent<Text>().text = "互相\n关注";
            }
            else
            {
                if (_follow_btn.interactable)
                {
                    _follow_btn.transform.Find("Text").GetComponent<Text>().text = _data.nFollow ? "已关注" : "关注";
                }
                else
                {
                    _follow_btn.transform.Find("Text").GetComponent<Text>().text = "无法\n关注";
                }
            }
            _black_btn.transform.Find("Text").GetComponent<Text>().text = _data.nBlack ? "取消\n屏蔽" : "屏蔽";

            // The invite suffix matches the invite branch of onClickClubHandler: the target has no
            // club and the local player has one.
            if (_data.nGangID == 0 && ClubModel.ClubId > 0)
            {
                club_txt += "<color='#d2ff00'>[邀请]</color>";
            }
        }
        else
        {
            _chat_btn.gameObject.TrySetActive(false);
            _follow_btn.gameObject.TrySetActive(false);
            _black_btn.gameObject.TrySetActive(false);

            // The join suffix appears when the local player has no club.
            if (_data.nGangID == 0)
            {
                club_txt += "<color='#d2ff00'>[加入]</color>";
            }
        }

        // Icon icon_like_1 shows once the local player has liked or when viewing self; otherwise
        // icon_like_ is used.
        if (_data.nMyLikes > 0)
        {
            _like_btn.GetComponent<Image>().SetSprite(ResourceManager.LoadSprite("Common", "icon_like_1"));
        }
        else
        {
            _like_btn.GetComponent<Image>().SetSprite(ResourceManager.LoadSprite("Common", (_data.nPlayerID != PlayerSystem.PlayerID) ? "icon_like_" : "icon_like_1"));
        }
        _like_btn.transform.Find("Text").GetComponent<Text>().text = _data.nLikes.ToString();

        _club_txt.text = club_txt;

        // An empty list is padded with five zero entries, so the grid shows five grayed cells.
        // This changes _data itself, so it happens once per record.
        if (_data.nAchievment.Count == 0)
        {
            _data.nAchievment.AddRange(new long[5]);
        }

        // Cells get one-based keys; for example, values [0, 12] become (1, 0) and (2, 12), which
        // AchieveItem maps to icons achieve_1 and achieve_2.
        KeyValue<int, long>[] achieveAry = new KeyValue<int, long>[_data.nAchievment.Count];
        for (int i = 0; i < _data.nAchievment.Count; i++)
        {
            achieveAry[i] = new KeyValue<int, long>(i + 1, _data.nAchievment[i]);
        }
        _achieve_dg.Data = achieveAry;
    }

    /// <summary>
    /// Counts a confirmed voice play only when the cached edit was a play report for this player or
    /// for target 0. The cache is then cleared, so one report raises the count once.
    /// </summary>
    private void Rec_modify_player_other_inf(protobuf.rec_modify_player_other_inf rmo)
    {
        if (!ProtoBufUtil.CheckNcode(rmo.nCode)) return;
        var cache_edit = SocialModel.Instance.cache_edit;
        if (cache_edit == null || _data == null)
        {
            return;
        }
        if (cache_edit.nOpt == (int)EEditOpt.PLAY_VOCIE_SIGN)
        {
            if (cache_edit.nTargetID == 0 || cache_edit.nTargetID == _data.nPlayerID)
            {
                SocialModel.Instance.cache_edit = null;
                ++_data.nVoiceTimes;
                if (_voice_trans.gameObject.activeSelf)
                {
                    _voice_desc_txt.text = string.Format("已播放{0}次", _data.nVoiceTimes);
                }
            }
        }
    }

    private void Rec_relation_like(protobuf.rec_relation_like rmo)
    {
        if (!ProtoBufUtil.CheckNcode(rmo.nCode)) return;
        if (_data == null) return;

        // Replies are ignored while viewing self, and also for other players, where neither the ID
        // nor the UID matches.
        if (_data.nPlayerID == PlayerSystem.PlayerID || _data.nUID == PlayerSystem.PlayerUID) return;

        if (_data.nPlayerID != rmo.nPlayerID && _data.nUID != rmo.nUID) return;

        TipsManager.Instance.showTips("点赞成功！");

        // Both counters are raised locally instead of refetching the profile.
        ++_data.nMyLikes;
        ++_data.nLikes;
        if (_data.nMyLikes > 0)
        {
            _like_btn.GetComponent<Image>().SetSprite(ResourceManager.LoadSprite("Common", "icon_like_1"));
        }
        else
        {
            _like_btn.GetComponent<Image>().SetSprite(ResourceManager.LoadSprite("Common", "icon_like_"));
        }

        // The floating icon restarts at the button and rises 46 units over one second with
        // ease-out, hiding itself when done.
        _likeGo.gameObject.TrySetActive(true);
        _likeGo.transform.localPosition = Vector3.zero;
        var tween = TweenPosition.Begin(_likeGo.gameObject, 1f, new Vector3(0, 46), false);
        tween.method = UITweener.Method.EaseOut;
        tween.AddOnFinished(() => { _likeGo.gameObject.TrySetActive(false); });
        
        _like_btn.transform.Find("Text").GetComponent<Text>().text = _data.nLikes.ToString();
    }

    private void Rec_gang_invite(protobuf.rec_gang_invite rmo)
    {
        if (!ProtoBufUtil.CheckNcode(rmo.nCode, true)) return;

        TipsManager.Instance.showTips("邀请发送成功！");
    }

    private void Rec_get_other_player_inf(protobuf.rec_get_other_player_inf rmo)
    {
        if (!ProtoBufUtil.CheckNcode(rmo.nCode, true)) return;

        // Writes the reply's IDs into _info and replaces the record, so later checks compare
        // against the player actually shown.
        _info.key = rmo.nPlayerID;
        _info.value = rmo.nUID;
        _data = rmo;

        UpdateView();
    }

    private void Rec_follow(protobuf.rec_follow rmo)
    {
        if (!ProtoBufUtil.CheckNcode(rmo.nCode)) return;

        if (_data == null || _data.nPlayerID == PlayerSystem.PlayerID)
        {
            return;
        }

        // Any cached operation other than UNFOLLOW marks the target as followed; the mutual flag
        // from the reply decides the label.
        _data.nFollow = SocialModel.Instance.cache_opt != ESocialOPT.UNFOLLOW;
        _data.nFuns = rmo.nFuns;

        if (_data.nFuns)
        {
            _follow_btn.transform.Find("Text").GetComponent<Text>().text = "互相\n关注";
        }
        else
        {
            _follow_btn.transform.Find("Text").GetComponent<Text>().text = _data.nFollow ? "已关注" : "关注";
        }

    }

    private void Rec_make_black(protobuf.rec_make_black rmo)
    {
        if (!ProtoBufUtil.CheckNcode(rmo.nCode)) return;

        if (_data == null || _data.nPlayerID == PlayerSystem.PlayerID)
        {
            return;
        }
        // Block state follows the cached operation. Blocking also clears follow, and the follow
        // button is disabled and grayed while blocked, using the same labels as UpdateView.
        _data.nBlack = SocialModel.Instance.cache_opt != ESocialOPT.UNBLACK;

        if (_data.nBlack)
        {
            _data.nFollow = false;
        }
        
        _follow_btn.interactable = !_data.nBlack;
        _follow_btn.gameObject.SetGoGrayShader(!_follow_btn.interactable);
        if (_follow_btn.interactable)
        {
            _follow_btn.transform.Find("Text").GetComponent<Text>().text = _data.nFollow ? "已关注" : "关注";
        }
        else
        {
            _follow_btn.transform.Find("Text").GetComponent<Text>().text = "无法\n关注";
        }

        _black_btn.transform.Find("Text").GetComponent<Text>().text = _data.nBlack ? "取消\n屏蔽" : "屏蔽";
    }

}

/// <summary>
/// Grid cell for one achievement: the key picks icon achieve_&lt;key&gt; and the value gives the
/// count. Zero or negative values gray the icon and blank the text.
/// </summary>
public class AchieveItem : ItemRender
{
    private Image _avatar;
    private Text _value_txt;

    public KeyValue<int, long> data
    {
        get
        {
            // Null when the render data is not a KeyValue<int, long>; OnSetData then leaves the
            // cell unchanged.
            return m_renderData as KeyValue<int, long>;
        }
    }

    public override void Awake()
    {
        _avatar = transform.Find("Image").GetComponent<Image>();
        _value_txt = transform.Find("Text").GetComponent<Text>();
    }

    protected override void OnSetData(object data)
    {
        var kv = this.data;
        if (kv == null)
        {
            return;
        }
        _avatar.SetSprite(ResourceManager.LoadIcon("achieve_" + kv.key));
        _avatar.SetNativeSize();
        if (kv.value > 0)
        {
            _avatar.SetNormalShader();
            _value_txt.text = MyUtil.FomatStringNum(kv.value);
        }
        else
        {
            _avatar.SetGrayShader();
            _value_txt.text = "";
        }
    }
}
