/*
 * Runs the settings panel. It loads the music, voice, sound and vibration switches from
 * GlobalSettingParam each time the panel is shown, and writes each switch back when it is clicked.
 * It also offers logout, help, two guide tutorials, a cache clear and a drop list of links. The
 * constructor registers the prefab and panel options. InitEvent uses the objects that Init finds,
 * so Init must run first. Logout and the link button start hidden, and OnShow turns them on
 * according to server flags.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelSetting : BasePanel
{
    #region 系统函数
    public PanelSetting()
    {
        // The same prefab path is also registered as a UI preload resource.
        SetPanelPrefabPath("UI/Setting/PanelSetting");
        AddPreLoadRes("UI/Setting/PanelSetting", EResType.UI);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetTextureMask(true);
    }

    public override void Init()
    {
        m_btnClose = m_tran.Find("frame/btnClose").gameObject;
        m_txtAccount = m_tran.Find("frame/Account/Text").GetComponent<Text>();
        m_togMusic = m_tran.Find("frame/Music/btnOnOff").GetComponent<Toggle>();
        m_togVoice = m_tran.Find("frame/Chat/btnOnOff").GetComponent<Toggle>();
        m_togSound = m_tran.Find("frame/Sound/btnOnOff").GetComponent<Toggle>();
        m_togShake = m_tran.Find("frame/Shake/btnOnOff").GetComponent<Toggle>();
        m_btnLogout = m_tran.Find("frame/Account/btnLogout").gameObject;
        m_btnHelp = m_tran.Find("frame/Help").gameObject;
        m_btnReward = m_tran.Find("frame/Reward").gameObject;
        m_btnTeach = m_tran.Find("frame/Teach").gameObject;
        m_btnContract = m_tran.Find("frame/Contract").gameObject;
        m_btnTeachTeam = m_tran.Find("frame/TeachTeam").gameObject;
        m_btnClearCache = m_tran.Find("frame/ClearCache").gameObject;
        // Each comma-separated token of OfficialContract becomes one drop-list entry. Its subtype
        // is later opened as a URL, and its label is numbered from 1, so "a,b" gives two entries
        // numbered 1 and 2.
        var tokens = Configtb_system_param.OfficialContract.Split(',');
        _contract_data = new ItemDropInfo[tokens.Length];
        for (var i = 0; i < _contract_data.Length; i++)
        {
            _contract_data[i] = new ItemDropInfo { subtype = tokens[i], label = string.Format("官方{0}群", i + 1) };
        }
        // Both stay hidden until OnShow sees the matching server flag.
        m_btnLogout.gameObject.SetActive(false);
        m_btnContract.gameObject.SetActive(false);
    }

    public override void InitEvent()
    {
        // Clicking frame/Image2 flips GmManager.enabled and copies the new value onto the GM
        // panel; without a UIGmPanel instance the click does nothing.
        UGUIClickHandler.Get(transform.Find("frame/Image2")).onPointerClick += delegate (GameObject target, PointerEventData eventData)
        {
            if (UIGmPanel.singleton == null)
            {
                return;
            }
            GmManager.enabled = !GmManager.enabled;
            UIGmPanel.singleton.enabled = GmManager.enabled;
        };
        UGUIClickHandler.Get(m_btnLogout).onPointerClick += onClickBtnLogoutHandler;
        UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnCloseHandler;
        UGUIClickHandler.Get(m_togMusic.gameObject).onPointerClick += onClickMusicHandler;
        UGUIClickHandler.Get(m_togVoice.gameObject).onPointerClick += onClickVoiceHandler;
        UGUIClickHandler.Get(m_togSound.gameObject).onPointerClick += onClickSoundHandler;
        UGUIClickHandler.Get(m_togShake.gameObject).onPointerClick += onClickShakeHandler;
        UGUIClickHandler.Get(m_btnHelp).onPointerClick += onClickBtnHelp;
        UGUIClickHandler.Get(m_btnTeach).onPointerClick += onClickBtnTeachHandler;
        UGUIClickHandler.Get(m_btnTeachTeam).onPointerClick += onClickBtnTeachTeamHandler;
        UGUIClickHandler.Get(m_btnClearCache).onPointerClick += OnClearCacheBtnClick;
        UGUIClickHandler.Get(m_btnContract.gameObject).onPointerClick += onClickBtnContractHandler;
    }

    private void onClickBtnContractHandler(GameObject target, PointerEventData evt)
    {
        // Opens the entries built in Init as a drop list anchored to the contract button, opening
        // upward.
        UIManager.ShowDropList(_contract_data, OnContraceSelected, null, m_btnContract.transform, new Vector2(0, 25), UIManager.Direction.Up, 170, 60);
        // The first open sets the cached notice_qqgroup flag to 1, hides the button's badge image
        // and dispatches ui_bubble_change. OnShow shows the badge only while the flag is 0.
        if (Singleton<ShareCacheData>.Instance.GetInt("notice_qqgroup") == 0)
        {
            Singleton<ShareCacheData>.Instance.SetInt("notice_qqgroup", 1);
            m_btnContract.transform.Find("Image").GetComponent<Image>().gameObject.TrySetActive(false);
            GameDispatcher.Dispatch("ui_bubble_change");
        }
    }

    void OnContraceSelected(ItemDropInfo value)
    {
        // A null selection or an entry with an empty subtype opens nothing.
        var url = value != null ? value.subtype : null;
        if (!string.IsNullOrEmpty(url))
        {
            Application.OpenURL(url);
        }
    }

    private void onClickBtnLogoutHandler(GameObject target, PointerEventData evt)
    {
        // Ignored during a match. Otherwise the SDK switches the user when it is enabled, and the
        // client returns to the login screen when it is not.
        if (UIManager.IsBattle())
        {
            return;
        }
        if (SdkManager.Enable)
        {
            SdkManager.SwitchUser();
        }
        else
        {
            UIManager.BackToLogin();
        }
    }

    private void OnClearCacheBtnClick(GameObject target, PointerEventData eventData)
    {
        // Nothing is cleared until the player confirms in the tip panel.
        UIManager.ShowTipPanel("该操作将会删除私聊记录和缓存的头像，\n确定要这样做吗？", OnConfirmClearCache,
            showCloseBtn: true, showCancel: true, okLabel: "我要清理", cancelLabel: "我再想想");
    }

        void OnConfirmClearCache()
    {
        // Chat history is cleared and saved and listeners are notified before the cache directory
        // is deleted recursively. A missing directory ends the method here, and a deletion error
        // is only logged, so the chat part stays cleared even if files remain.
        UIManager.ShowMask("正在清理缓存", 3.0f);
        Singleton<ChatModel>.Instance.Clear(40u);
        Singleton<ChatModel>.Instance.SaveData(true);
        GameDispatcher.Dispatch<CDRecentChat, bool>("chat_recent_data_changed", null, false);
        GameDispatcher.Dispatch("chat_msg_updated");
        string localCachePath = ResourceManager.GetCachePath();
        Logger.Log("[PanelSetting]: clear cache, path={0}", localCachePath);
        if (!System.IO.Directory.Exists(localCachePath))
        {
            return;
        }
        try
        {
            System.IO.Directory.Delete(localCachePath, true);
        }
        catch (Exception ex)
        {
            Logger.Error(ex.Message);
        }
    }

    private void onClickBtnTeachTeamHandler(GameObject target, PointerEventData eventData)
    {
        // Blocked during a match and below Configtb_system_param.TeamLimitLevel; otherwise the
        // panel hides and guide 201 starts.
        if (UIManager.IsBattle())
        {
            TipsManager.Instance.showTips("比赛中不能打开新手教程");
            return;
        }

        if (PlayerSystem.playerData.nLevel < Configtb_system_param.TeamLimitLevel)
        {
            TipsManager.Instance.showTips(string.Format("玩家达到{0}级后才可参加团队战", Configtb_system_param.TeamLimitLevel));
            return;
        }

        HidePanel(false);
        GuideManager.StartGuideId(201);
    }

    private void onClickBtnTeachHandler(GameObject target, PointerEventData eventData)
    {
        if (UIManager.IsBattle())
        {
            TipsManager.Instance.showTips("比赛中不能打开新手教程");
            return;
        }

        // The panel hides before guide 1 starts.
        HidePanel(false);
        GuideManager.StartGuideId(1);
    }

    private void onClickBtnHelp(GameObject target, PointerEventData eventData)
    {
        HidePanel(false);
        UIManager.PopPanel<PanelHelp>(null, true);
    }

    private void onClickShakeHandler(GameObject target, PointerEventData eventData)
    {
        // Each toggle handler saves the toggle's current isOn under its own key. Here, turning
        // shake on also vibrates the device once.
        GlobalSettingParam.singleton.SetSettingParamBool("Shake", m_togShake.isOn);
        if (m_togShake.isOn)
        {
            DeviceInductor.instance.Vibrate();
        }
    }

    private void onClickSoundHandler(GameObject target, PointerEventData eventData)
    {
        GlobalSettingParam.singleton.SetSettingParamBool("Sound", m_togSound.isOn);
        // The sound and music flags on AudioManager are the inverse of their toggles.
        AudioManager.SoundDisable = !m_togSound.isOn;
    }

    private void onClickVoiceHandler(GameObject target, PointerEventData eventData)
    {
        GlobalSettingParam.singleton.SetSettingParamBool("Voice", m_togVoice.isOn);
        // Any playing speech is stopped, whichever state the voice toggle takes.
        Singleton<ChatModel>.Instance.StopSpeech();
    }

    private void onClickMusicHandler(GameObject target, PointerEventData eventData)
    {
        GlobalSettingParam.singleton.SetSettingParamBool("Music", m_togMusic.isOn);
        AudioManager.MusicDisable = !m_togMusic.isOn;
    }

    private void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel(false);
    }

    public override void OnShow()
    {
        // The toggles are reset from the saved settings each time the panel opens.
        m_txtAccount.text = SdkManager.m_userName;
        m_togMusic.isOn = GlobalSettingParam.singleton.GetSettingParamBool("Music");
        m_togVoice.isOn = GlobalSettingParam.singleton.GetSettingParamBool("Voice");
        m_togSound.isOn = GlobalSettingParam.singleton.GetSettingParamBool("Sound");
        m_togShake.isOn = GlobalSettingParam.singleton.GetSettingParamBool("Shake");

        // The logout and teach buttons are grayed during a match, and their handlers also check
        // IsBattle. The reward button is grayed in every case.
        if (UIManager.IsBattle())
        {
            m_btnLogout.SetGoGrayShader(true);
            m_btnTeach.SetGoGrayShader(true);
        }
        else
        {
            m_btnLogout.SetGoGrayShader(false);
            m_btnTeach.SetGoGrayShader(false);
        }
        
        m_btnReward.SetGoGrayShader(true);

        // OnShow only turns these buttons on; nothing here hides them again.
        if (GlobalConfig.serverValue.setting_account_open)
        {
            m_btnLogout.gameObject.SetActive(true);
        }

        if (GlobalConfig.serverValue.socialcontract_open)
        {
            m_btnContract.gameObject.SetActive(true);
            // The badge is shown while notice_qqgroup is still 0.
            m_btnContract.transform.Find("Image").GetComponent<Image>().gameObject.TrySetActive(Singleton<ShareCacheData>.Instance.GetInt("notice_qqgroup") == 0);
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
    #endregion

    #region 成员变量

    private GameObject m_btnClose;

    private Text m_txtAccount;

    private Toggle m_togMusic;

    private Toggle m_togVoice;

    private Toggle m_togSound;

    private Toggle m_togShake;

    private GameObject m_btnLogout;

    private GameObject m_btnHelp;

    private GameObject m_btnReward;

    private GameObject m_btnTeach;
    private GameObject m_btnContract;

    private GameObject m_btnTeachTeam;

    private GameObject m_btnClearCache;

    /// <summary>
    /// The drop-list entries, built once in Init from OfficialContract.
    /// </summary>
    private ItemDropInfo[] _contract_data;

    #endregion
}
