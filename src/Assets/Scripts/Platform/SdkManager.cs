using UnityEngine;

/// <summary>
/// 平台SDK接口（登录、支付、分享、语音、数据上报等）
/// <para>当前没有接入平台SDK：Enable为false，登录使用本地保存或输入的账号，支付、分享、语音等平台功能不可用</para>
/// </summary>
public static class SdkManager
{
    /// <summary>
    /// 是否接入了平台SDK
    /// </summary>
    public static bool Enable
    {
        get { return false; }
    }

    public static string m_userName;
    public static string m_uid;
    public static string m_serverId;
    public static string m_serverName;
    public static string m_oauth_data;
    /// <summary>
    /// 渠道号
    /// </summary>
    public static string m_fnchannel = "";
    /// <summary>
    /// 子渠道号
    /// </summary>
    public static string m_sychannel = "";

    private static bool m_sdkLoginSuccess = false;

    public static void Init()
    {
        m_sdkLoginSuccess = false;
        Logger.Log("[SdkManager]: Init, 未接入平台SDK");
    }

    /// <summary>
    /// 日志回调，SDK用来收集错误日志；未接入SDK时不收集
    /// </summary>
    public static void LogCallBack(string condition, string stackTrace, LogType type)
    {
    }

    //====================================== 登录 ======================================================

    public static bool IsSdkLoginSuccess()
    {
        return m_sdkLoginSuccess;
    }

    /// <summary>
    /// 平台登录：没有平台SDK，沿用本地保存的账号
    /// </summary>
    public static void Login()
    {
        if (string.IsNullOrEmpty(m_userName))
        {
            m_userName = PlayerPrefs.GetString("login_account");
        }
        if (string.IsNullOrEmpty(m_userName))
        {
            Driver.singleton.OnSDKLoginFail("no account");
            return;
        }
        m_uid = m_userName;
        m_sdkLoginSuccess = true;
        GameDispatcher.Dispatch("platform_login_completed");
    }

    /// <summary>
    /// 切换账号：没有平台账号，打开登录界面的账号输入
    /// </summary>
    public static void SwitchUser()
    {
        if (UIManager.IsOpen<PanelLogin>())
        {
            UIManager.GetPanel<PanelLogin>().ShowInfoCanvas();
        }
    }

    public static void ClearLoginInfo()
    {
        m_sdkLoginSuccess = false;
        m_uid = null;
        m_userName = null;
        m_oauth_data = null;
    }

    /// <summary>
    /// 清空SDK用户数据
    /// </summary>
    public static void appReset()
    {
        ClearLoginInfo();
    }

    /// <summary>
    /// 登录游戏服务器时附带的平台参数（已转义），没有平台时为空
    /// </summary>
    public static string GenLoginParams()
    {
        return "";
    }

    public static void SetOauthData(string data)
    {
        m_oauth_data = data;
    }

    /// <summary>
    /// 游戏服务器id转换为平台的服务器id
    /// </summary>
    public static string ConvertGameServerID()
    {
        return m_serverId;
    }

    /// <summary>
    /// 平台是否支持某个功能
    /// </summary>
    public static bool IsSupportFunction(string funcName)
    {
        return false;
    }

    //====================================== 数据上报 ==================================================

    public static void InitBugly(string version, string account)
    {
        Logger.Log("[SdkManager]: InitBugly({0},{1}), 未接入平台SDK", version, account);
    }

    public static void LogLoginFinish(string uid)
    {
        Logger.Log("[SdkManager]: LogLoginFinish({0})", uid);
    }

    public static void LogCreateRole(string playerId, string nick)
    {
        Logger.Log("[SdkManager]: LogCreateRole({0},{1})", playerId, nick);
    }

    public static void LogSelectServer(string level, string account)
    {
        Logger.Log("[SdkManager]: LogSelectServer({0},{1})", level, account);
    }

    public static void LogEnterGame(string playerId, string nick, string level)
    {
        Logger.Log("[SdkManager]: LogEnterGame({0},{1},{2})", playerId, nick, level);
    }

    public static void LogRoleLevel(string level)
    {
        Logger.Log("[SdkManager]: LogRoleLevel({0})", level);
    }

    //====================================== 支付 ======================================================

    /// <summary>
    /// 充值：没有支付平台，请求不会到账
    /// </summary>
    public static void Pay(int id, int count, int activityId)
    {
        Logger.Log("[SdkManager]: Pay({0},{1},{2}), 未接入支付平台", id, count, activityId);
        TipsManager.Instance.showTips("此版本不支持充值功能！");
    }

    //====================================== 分享 ======================================================

    public static void GetShareData()
    {
        Logger.Log("[SdkManager]: GetShareData(), 未接入平台SDK");
    }

    public static void ShareTo(EnumShareType type, string platform, string title, string desc, string url, string imgPath, int scene, bool silent = false)
    {
        Logger.Log("[SdkManager]: ShareTo({0},{1},{2}), 未接入平台SDK", type, platform, url);
    }

    public static void CopyToClipBoard(string text)
    {
        Logger.Log("[SdkManager]: CopyToClipBoard({0}), 未接入平台SDK", text);
    }

    public static void SaveFileToPhotoLib(string path)
    {
        Logger.Log("[SdkManager]: SaveFileToPhotoLib({0}), 未接入平台SDK", path);
    }

    //====================================== 相册 ======================================================

    public static void TakePhoto(string prefix)
    {
        TipsManager.Instance.showTips("此版本不支持拍照功能！");
    }

    public static void PickPhoto()
    {
        TipsManager.Instance.showTips("此版本不支持相册功能！");
    }

    //====================================== 语音 ======================================================

    /// <summary>
    /// 语音SDK是否已初始化
    /// </summary>
    public static bool IsSpeechInitialized
    {
        get { return false; }
    }

    /// <summary>
    /// 初始化语音SDK：没有语音SDK
    /// </summary>
    public static EnumSpeechStatus InitSpeaker(string options)
    {
        return EnumSpeechStatus.NONE;
    }

    public static void ShowSpeaker(string url, bool sync)
    {
        Logger.Log("[SdkManager]: ShowSpeaker({0},{1}), 未接入语音SDK", url, sync);
    }

    public static void CloseSpeaker(bool send)
    {
        Logger.Log("[SdkManager]: CloseSpeaker({0}), 未接入语音SDK", send);
    }

    public static void PlaySpeech(string vcode, string path)
    {
        Logger.Log("[SdkManager]: PlaySpeech({0},{1}), 未接入语音SDK", vcode, path);
    }

    public static void StopSpeech()
    {
    }

    public static void UploadVoice(string path, bool sign = false)
    {
        Logger.Log("[SdkManager]: UploadVoice({0},{1}), 未接入语音SDK", path, sign);
    }

    public static void DownloadVoice(string vcode, string path, bool sign)
    {
        Logger.Log("[SdkManager]: DownloadVoice({0},{1},{2}), 未接入语音SDK", vcode, path, sign);
    }

    /// <summary>
    /// 语音识别结果：code大于0为成功，result为“文本|时长”；否则result为错误信息
    /// </summary>
    public static void OnFireSpeechCompleted(int code, string result)
    {
        result = result ?? "";
        KeyValue<int, string> data;
        if (code > 0)
        {
            int duration = 0;
            int index = result.LastIndexOf('|');
            if (index >= 0)
            {
                int.TryParse(result.Substring(index + 1), out duration);
                result = result.Substring(0, index);
            }
            data = new KeyValue<int, string>(Mathf.Max(duration, 1), result);
        }
        else
        {
            data = new KeyValue<int, string>(0, result);
        }

        string eventName = PanelSpeechSpeaker.CUSTOM_RECORDING ? "speech_custom_completed" : "sdk_speech_complete";
        PanelSpeechSpeaker.ClearOptMask();
        GameDispatcher.Dispatch(eventName, data);
    }
}
