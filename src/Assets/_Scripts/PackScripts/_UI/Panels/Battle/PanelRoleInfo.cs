/*
 * Shows a player's profile card in two stages. The CPlayerInf passed as the first show parameter
 * fills the avatar, name, level, sex, cups and chips straight away. The detailed
 * rec_get_player_inf reply, stored by Rec_get_player_inf, then fills in the stats, achievements,
 * club, and the follow and block controls. OnShow clears the detailed data, so follow and block
 * stay hidden until a successful reply arrives. Follow and block clicks send toggle requests
 * through SocialModel. Rec_follow and Rec_make_black then update the cached flags from the model's
 * cached operation and relabel the buttons without a full redraw.
 */
using DG.Tweening;
using protobuf;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 玩家信息
/// </summary>
public class PanelRoleInfo : BasePanel
{
    // 玩家基础信息
    private CPlayerInf _info;

    // 详细信息
    private rec_get_player_inf _data;

    private Button    _close_btn;
    private Button    _follow_btn;
    private Button    _black_btn;

    private GameObject _avatar_go;
    private Image      _avatar_img;
    private Image      _dice_img;
    private Text       _name_txt;
    private Text       _location_txt;
    private Text       _level_txt;
    private Image      _sex_img;
    private Text       _chip_txt;
    private Text       _cup_txt;
    private GameObject _exp_canvas;
    private Image      _exp_bar;
    private Text       _exp_txt;

    private Text     _round_txt;
    private Text     _win_rate_txt;
    private Text     _score_txt;
    private Text     _win_txt;
    private Text     _flower_txt;
    private DataGrid _achieve_dg;

    private           Text   _club_txt;
    private           Button _club_invite_btn;

    private float _delta_time;

    public PanelRoleInfo()
    {
        SetPanelPrefabPath("UI/Battle/PanelRoleInfo");
        AddPreLoadRes("Atlas/RoleIcon", EResType.Atlas);
        AddPreLoadRes("UI/Battle/PanelRoleInfo", EResType.UI);
    }

    public override void Init()
    {
        // Every lookup is relative to the "frame" child. If a path is renamed in the prefab, Find
        // returns null and the GetComponent call after it fails during Init.
        var tf = transform.Find("frame");

        _close_btn       = tf.Find("btnClose").GetComponent<Button>();
        _follow_btn      = tf.Find("BtnAttention").GetComponent<Button>();
        _black_btn       = tf.Find("BtnBlack").GetComponent<Button>();
        _dice_img        = tf.Find("Dice/Icon").GetComponent<Image>();

        _avatar_go       = tf.Find("RoleInfo/ImgIcon").gameObject;
        _avatar_img      = tf.Find("RoleInfo/ImgIcon/ImgRoleIcon").GetComponent<Image>();
        _name_txt        = tf.Find("RoleInfo/TxtName").GetComponent<Text>();
        _location_txt    = tf.Find("RoleInfo/TxtLocation").GetComponent<Text>();
        _level_txt       = tf.Find("RoleInfo/TxtLevel/Text").GetComponent<Text>();

        _exp_canvas      = tf.Find("RoleInfo/TxtExp").gameObject;
        _exp_bar         = tf.Find("RoleInfo/TxtExp/Image").GetComponent<Image>();
        _exp_txt         = tf.Find("RoleInfo/TxtExp/Text").GetComponent<Text>();

        _sex_img         = tf.Find("RoleInfo/ImgSex").GetComponent<Image>();
        _cup_txt         = tf.Find("RoleInfo/TxtCup").GetComponent<Text>();
        _chip_txt        = tf.Find("RoleInfo/TxtChip").GetComponent<Text>();

        _round_txt       = tf.Find("PlayRounds/TxtRounds").GetComponent<Text>();
        _win_rate_txt    = tf.Find("WinRateInfo/TxtID").GetComponent<Text>();
        _score_txt       = tf.Find("ScoreInfo/TxtID").GetComponent<Text>();
        _win_txt         = tf.Find("WinInfo/Text").GetComponent<Text>();
        _flower_txt      = tf.Find("Flower/Label").GetComponent<Text>();
        var achieve_item = tf.Find("achieve_list/content/Render").gameObject;
        // The template row is hidden, so only the rows the DataGrid clones from it with
        // AchieveItem are visible.
        achieve_item.TrySetActive(false);
        _achieve_dg                    = GameObjectHelper.GetComponent<DataGrid>(tf.Find("achieve_list/content").gameObject);
        _achieve_dg.SetItemRender(achieve_item, typeof (AchieveItem));
        // This stops filling the grid from selecting the first achievement row.
        _achieve_dg.autoSelectFirst = false;

        _club_txt       = tf.Find("ClubInfo/Text").GetComponent<Text>();

        _club_invite_btn            = tf.Find("BtnInvite").GetComponent<Button>();
    }
    
    public override void InitEvent()
    {
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += (target, eventData) => { HidePanel(); };
        UGUIClickHandler.Get(_avatar_go.gameObject).onPointerClick += OnAvatarClick;
        UGUIClickHandler.Get(_follow_btn.gameObject).onPointerClick += OnFollowBtnClick;
        UGUIClickHandler.Get(_black_btn.gameObject).onPointerClick += OnBlackBtnClick;
        // The club name text acts as a link. The handler ignores clicks until detail data with a
        // nonzero gang id exists.
        UGUIClickHandler.Get(_club_txt.gameObject).onPointerClick += onClickClubHandler;
    }

    public override void OnShow()
    {
        // Only the first parameter is read. If it is missing or of another type, _info becomes
        // null and the basic fields keep whatever they last showed.
        _info = m_params != null && m_params.Length > 0 ? m_params[0] as CPlayerInf : null;
        // Details from a previously shown player are dropped, so the first redraw uses basic info
        // only and hides follow and block.
        _data = null;
        UpdateView();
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
    /// 头像展开
    /// </summary>
    private void OnAvatarClick(GameObject target, PointerEventData evt)
    {
        HidePanel();
       // Opens the personal centre with the player id and UID paired as a key and value, after
       // this panel has been hidden.
       UIManager.PopPanel<PanelPersonalCenter>(new object[] { new KeyValue<ulong, string>(_info.nPlayerID, _info.nUID) }, true, null, LayerType.POP, 0.75f);

    }

    /// <summary>
    /// 跳转到俱乐部
    /// </summary>
    private void onClickClubHandler(GameObject target, PointerEventData evt)
    {
        // A gang id of 0 means no club. UpdateView shows "无" in that case, and the text does
        // nothing when clicked.
        if (_data == null || _data.nGangID == 0)
        {
            return;
        }

        UIManager.PopPanel<PanelClubInfoMini>(new object[] { _data.nGangID }, true);
    }

    /// <summary>
    /// 黑名单
    /// </summary>
    private void OnBlackBtnClick(GameObject target, PointerEventData evt)
    {
        // No request is sent for missing info, an empty UID or an AI player. The success tip is
        // shown anyway.
        if (_info == null || string.IsNullOrEmpty(_info.nUID) || PlayerSystem.IsAI(_info))
        {
            TipsManager.Instance.showTips("屏蔽成功");
            return;
        }

        // This is a toggle. It sends 0 when the player is already blocked and 1 otherwise, and the
        // result returns through Rec_make_black.
        Singleton<SocialModel>.Instance.Req_black(_info.nUID, _data.nBlack ? 0 : 1);
    }

    /// <summary>
    /// 关注
    /// </summary>
    private void OnFollowBtnClick(GameObject target, PointerEventData evt)
    {
        // interactable is false while the player is blocked, so clicks do nothing then.
        if (!_follow_btn.interactable) return;
        if (_info == null || string.IsNullOrEmpty(_info.nUID) || PlayerSystem.IsAI(_info))
        {
            TipsManager.Instance.showTips("玩家关注人数已达上限");
            return;
        }

        // Sends 0 to unfollow when already followed and 1 otherwise. Nothing is sent before the
        // details have arrived.
        if (_data != null) Singleton<SocialModel>.Instance.Req_follow(_info.nUID, _data.nFollow ? 0 : 1);
    }

    /// <summary>
    /// Redraws from whatever _info and _data currently hold, so it is called both on show and after
    /// each detail reply. Sections whose source is null keep their previous content.
    /// </summary>
    private void UpdateView()
    {
        _delta_time            = 1f;
        _club_txt.text         = "无";

        if (_info != null)
        {
            _avatar_img.SetSprite(ResourceManager.LoadRoleIcon(_info.nIcon, _info.nSex));
            _avatar_img.SetNativeSize();
            _dice_img.SetSprite(ResourceManager.LoadDiceIcon((int) _info.nTool,false));
            _dice_img.SetNativeSize();

            // Shows the encoded ID in brown. When GM mode is on, the raw player id is also
            // appended in red.
            var name_str = $"{_info.nName} <color=#975C10>(ID: {PlayerSystem.EncodeID(_info.nPlayerID)})</color>";
            if (GmManager.enabled) name_str += $"<color=red>[{_info.nPlayerID}]</color>";
            _name_txt.text          = name_str;
            _level_txt.text         = "LV." + _info.nLevel;

            _sex_img.SetSprite(ResourceManager.LoadSexIcon(_info.nSex, _info.nGirlPrivil));
            _sex_img.SetNativeSize();

            _cup_txt.text           = _info.nCup.ToString();
            _chip_txt.text          = MyUtil.FomatStringNum(_info.nCurChips);
        }

        if (_data != null)
        {
            _location_txt.text       = SocialModel.GetLocationAb(_data.nIP);
            _round_txt.text          = _data.nTotalPlay.ToString();
            // nWRate counts thousandths, and the "%" format multiplies by 100. For example, 523
            // becomes 0.523 and displays as "52.3%".
            _win_rate_txt.text       = (_data.nWRate / 1000f).ToString("0.##%");
            _score_txt.text          = _data.nTeamMarks.ToString();
            _win_txt.text            = _data.nTopWins.ToString();
            _flower_txt.text         = _data.nFlowers.ToString();

            // This branch handles another real player (positive id, not the local one). The else
            // branch covers the local player's own card and an id of 0.
            if (_info != null && _info.nPlayerID > 0 && _info.nPlayerID != PlayerSystem.PlayerID)
            {
                _exp_canvas.TrySetActive(false);
                _follow_btn.gameObject.TrySetActive(true);
                _black_btn.gameObject.TrySetActive(true);
                // A blocked player cannot be followed, so the follow button is disabled and greyed
                // out.
                _follow_btn.interactable = !_data.nBlack;
 
                MyUtil.SetGoGrayShader(_follow_btn.gameObject, !_follow_btn.interactable);
                _follow_btn.transform.Find("Text").GetComponent<Text>().text = _data.nFollow ? "取消关注" : "关注";
                _black_btn.transform.Find("Text").GetComponent<Text>().text  = _data.nBlack ? "取消屏蔽" : "屏蔽";
            }
            else
            {
                _exp_canvas.TrySetActive(true);
                _follow_btn.gameObject.TrySetActive(false);
                _black_btn.gameObject.TrySetActive(false);

                // Experience always comes from the local player's data, not from _info, and is
                // measured against the next level's exp_level. For example, 300 experience against
                // 1200 gives 0.25, shown as "25%". A missing config row or a non-positive
                // exp_level shows a full bar.
                var exp_cfg             = ConfigManager.GetConfig<Configtb_level>().GetLine(PlayerSystem.playerData.nLevel + 1);
                var exp_rat             = exp_cfg != null && exp_cfg.exp_level > 0 ? (float) PlayerSystem.playerData.nExp / exp_cfg.exp_level : 1f;
                _exp_txt.text           = exp_rat.ToString("0.##%");
                _exp_bar.fillAmount     = exp_rat;
            }

            if (_data.nAchievment.Count == 0)
            {
                // An empty list is padded with five zero entries inside _data itself, so the grid
                // shows five slots. Later redraws see a count of 5 and skip this step.
                _data.nAchievment.AddRange(new long[5]);
            }

            var achieve_data = new KeyValue<int, long>[_data.nAchievment.Count];
            for (var i = 0; i < _data.nAchievment.Count; i++)
            {
                // Each value is keyed by its 1-based position, so index 0 becomes key 1.
                achieve_data[i] = new KeyValue<int, long>(i + 1, _data.nAchievment[i]);
            }
            
            _achieve_dg.Data = achieve_data;
            
            if (_data.nGangID == 0)
            {
                _club_txt.text = "无";
                // Shows the invite button only when the viewer belongs to a club, the viewed
                // player has none, and the card is not the viewer's own.
                _club_invite_btn.gameObject.TrySetActive(ClubModel.ClubId > 0 && _info != null && _info.nPlayerID!=PlayerSystem.PlayerID);
            }
            else
            {
                // The club name is followed by a green "[查看]" marker, which the club text click
                // handler acts on.
                _club_txt.text = _data.nGangName + $"{MyUtil.FomatStringColor("[查看]", "'#21A121'")}";
                _club_invite_btn.gameObject.TrySetActive(false);
            }
        }
        else
        {
            // With no details yet, follow and block stay hidden. The experience bar and invite
            // button keep their last state.
            _follow_btn.gameObject.TrySetActive(false);
            _black_btn.gameObject.TrySetActive(false);
        }
    }

    void Rec_gang_invite(rec_gang_invite rmo)
    {
        // On a failed code, no tip is shown and the invite button stays visible.
        if (!ProtoBufUtil.CheckNcode(rmo.nCode)) return;
        
        TipsManager.Instance.showTips("邀请发送成功！");

        _club_invite_btn.gameObject.TrySetActive(false);
    }

    private void Rec_get_player_inf(rec_get_player_inf rmo)
    {
        // A failed reply keeps the existing _data, so the view is not redrawn.
        if (!ProtoBufUtil.CheckNcode(rmo.nCode)) return;

        _data = rmo;
        UpdateView();
    }

    private void Rec_follow(rec_follow rmo)
    {
        if (!ProtoBufUtil.CheckNcode(rmo.nCode, false)) return;
        // The reply is ignored while no details are loaded or when viewing one's own card.
        if (_data == null || _info == null || _info.nPlayerID == PlayerSystem.PlayerID) return;

        // The new state comes from SocialModel.cache_opt, not from the reply. Any operation other
        // than UNFOLLOW counts as followed.
        _data.nFollow                              = Singleton<SocialModel>.Instance.cache_opt != ESocialOPT.UNFOLLOW;
        _follow_btn.transform.Find("Text").GetComponent<Text>().text = _data.nFollow ? "取消关注" : "关注";
    }

    private void Rec_make_black(rec_make_black rmo)
    {
        if (!ProtoBufUtil.CheckNcode(rmo.nCode, false)) return;
        if (_data == null || _info == null || _info.nPlayerID == PlayerSystem.PlayerID) return;

        _data.nBlack                               = Singleton<SocialModel>.Instance.cache_opt != ESocialOPT.UNBLACK;
        // Blocking also clears the local follow flag and disables the follow button, matching the
        // rules UpdateView applies.
        if (_data.nBlack) _data.nFollow            = false;
        _follow_btn.interactable                   = !_data.nBlack;
        MyUtil.SetGoGrayShader(_follow_btn.gameObject, !_follow_btn.interactable);
        _follow_btn.transform.Find("Text").GetComponent<Text>().text = _data.nFollow ? "取消关注" : "关注";
        _black_btn.transform.Find("Text").GetComponent<Text>().text  = _data.nBlack ? "取消屏蔽" : "屏蔽";
    }
}
