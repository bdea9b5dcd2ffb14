/// <summary>
/// BATTLE is an alias of ROOM (1). VOICE_SIGN = 999 lies outside the 0–5 run.
/// </summary>
public enum EChatChannel{

    ALL     = 0,
    ROOM    = 1,
    TEAM    = 2,
    WORLD   = 3,
    PRIVATE = 4,
    CLUB    = 5,
    BATTLE  = ROOM,
    VOICE_SIGN = 999
}

public enum EEditOpt{
    UNDEFINE        = 0,
    TEXT_SIGN       = 1,  // 输入签名
    VOICE_SIGN      = 2,  // 录制语音签名
    HEAD_ICON       = 3,  // 更换头像
    PLAY_VOCIE_SIGN = 4   // 播放语音签名
}

/// 链接类型
public enum ELinkType
{
    LINK         = 0, //链接
    INVITE_MATCH = 1, //邀请对战
    INVITE       = 2, //邀请单机
    MATCH        = 3, //对战页面
    INVITE_CLUB  = 4, // 邀请俱乐部
    MARK_CHAT    = 101,//聊天标记
}

/// 聊天服务器状态
public enum EChatStatus
{
    NONE        = 0,  // 默认链接为初始化,没有认证过
    UNLOGIN     = 1,  // 未认证
    LOGIN       = 2,  // 认证完成
    /// <summary>
    /// LOGINING is 3, above LOGIN, so a check like status &gt;= LOGIN also matches the in-progress
    /// state.
    /// </summary>
    LOGINING    = 3   // 认证中
}
