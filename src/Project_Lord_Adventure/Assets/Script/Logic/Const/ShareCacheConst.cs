/// <summary>
/// These strings are keys into ShareCacheData. Changing a value orphans whatever the old key
/// already stored on the device.
/// </summary>
public class ShareCacheConst
{
    /// <summary>
    /// 个人信息修改入口
    /// </summary>
    public const string PLAYER_EDIT_INFO = "player_edit_info";
    /// <summary>
    /// 定位次数
    /// </summary>
    public const string PLAYER_LOCATION_TIMES = "player_location_times";
    /// <summary>
    /// 定位信息
    /// </summary>
    public const string PLAYER_LOCATION = "player_location";
    /// <summary>
    /// 签到是否已领取
    /// </summary>
    public const string SIGN_GOT_REWARD = "sign_got_reward";
    /// <summary>
    /// 公告QQ群
    /// </summary>
    public const string NOTICE_QQGROUP = "notice_qqgroup";
    /// <summary>
    /// 分享提示
    /// </summary>
    public const string SHARE_REMIND = "share_remind";
    /// <summary>
    /// 领取体力
    /// </summary>
    public const string ENERGY_ASKED = "energy_asked";
    /// <summary>
    /// 个人模式弹框提示
    /// </summary>
    public const string MODE_POP_PERSONAL_RULE = "mode_pop_personal_rule";
    /// <summary>
    /// 团队模式弹框提示
    /// </summary>
    public const string MODE_POP_TEAM_RULE = "mode_pop_team_rule";
    /// <summary>
    /// 团队模式默认选择次数
    /// </summary>
    public const string MODE_POP_TEAM_TIMES = "mode_pop_team_times";
    /// <summary>
    /// 自定义聊天数据
    /// </summary>
    public const string CHAT_CUSTOM_DATA = "chat_custom_data";
    /// <summary>
    /// 世界频道语音自动播放
    /// </summary>
    public const string CHAT_AUTOPLAY_WORLD_AUDIO = "chat_autoplay_world_audio";
    /// <summary>
    /// 派系频道语音自动播放
    /// </summary>
    public const string CHAT_AUTOPLAY_CLUB_AUDIO = "chat_autoplay_club_audio";
    /// <summary>
    /// 私聊本地数据+父id
    /// </summary>
    public const string CHAT_LOCAL_PRIVATE_DATA = "chat_local_private_data_0";
    /// <summary>
    /// Key for the recent private chat list. It sits beside CHAT_LOCAL_PRIVATE_DATA and uses the
    /// same "_0" ending.
    /// </summary>
    public const string CHAT_LOCAL_PRIVATE_DATA_RECENT = "chat_local_private_data_recent_0";
    /// <summary>
    /// 资源补给是否显示过购物提示
    /// </summary>
    public const string DRAW_HELP_BEAN_END_TIPS_BUY = "draw_help_bean_end_tips_buy";
    /// <summary>
    /// 派系每日维护提示
    /// </summary>
    public const string FACTORY_DESTROY_FIX_TIPS = "factory_destroy_fix_tips";
    /// <summary>
    /// 兑换码
    /// </summary>
    public const string LOGIN_EXCHANGE_MONEY_TIPS = "login_exchange_money_tips";
    /// <summary>
    /// 进入团队模式修改玩家称谓
    /// </summary>
    public const string ENTER_TEAM_MODE_TIPS = "enter_team_mode_tips";
    /// <summary>
    /// 社交相片审核
    /// </summary>
    public const string SOCIAL_PHOTO_REVIEW = "social_photo_review_0";
    /// <summary>
    /// 商城周卡今日不再提示
    /// </summary>
    public const string MALL_TODAY_NOT_REMIND_RENEW = "mall_today_not_remind_renew";
    /// <summary>
    /// 应用商店评价
    /// </summary>
    public const string APP_COMMENT = "app_comment";
    /// <summary>
    /// Second key next to APP_COMMENT for the store rating prompt. Keep the two strings distinct so
    /// their stored values do not overwrite each other.
    /// </summary>
    public const string APP_COMMENT_TIPS = "app_comment_tips";
}
