/// <summary>
/// 游戏事件类
/// </summary>
public static class GameEvent
{
    /// <summary>
    /// SDK检查更新完成
    /// </summary>
    public const string SDK_CHECK_UPDATE_COMPLETE   = "sdk_check_update_complete";
    /// <summary>
    /// 语音SDK初始化完成
    /// </summary>
    public const string SDK_SPEECH_COMPLETE         = "sdk_speech_complete";
    /// <summary>
    /// 语音SDK签名更新完成
    /// </summary>
    public const string SDK_SPEECH_SYNC_UPDATED     = "sdk_speech_sync_updated";

    // 登录成功
    public const string LOGIN_SUCCESS   = "login_sucess";
	/// <summary>
	/// 角色信息更新
	/// </summary>
	public const string MAINPLAYER_INFO_CHANGE = "mainplayer_info_change";

    /// <summary>
    /// 角色信息资源更新
    /// </summary>
    public const string MAINPLAYER_INFO_RES_HAND_UPDATE = "mainplayer_info_res_hand_update";

    /// <summary>
    /// The value is the plain MAINPLAYER_INFO_RES_HAND_UPDATE string with "_with_effect" appended.
    /// As a different string it is a separate key, not a variant covered by the plain one.
    /// </summary>
    public const string MAINPLAYER_INFO_RES_HAND_UPDATE_WITH_EFFECT = "mainplayer_info_res_hand_update_with_effect";

    /// <summary>
    /// Every constant here is a plain string key. Two constants with equal values could not be told
    /// apart, so a new value must differ from every other value in the class.
    /// </summary>
    public const string MAINPLAYER_LEVEL_UP = "mainplayer_level_up";
    /// <summary>
    /// 平台获取登录信息完成
    /// </summary>
    public const string PLATFORM_LOGIN_COMPLETED    = "platform_login_completed";
    /// <summary>
    /// 平台SDK获取平台服务器信息完成
    /// </summary>
    public const string PLATFORM_OPTIONS_UPDATED    = "platform_options_updated";

	/// <summary>
	/// 工厂信息更新
	/// </summary>
	public const string FACTORY_GET_INFO_UPDATE = "factory_get_info_update";
	/// <summary>
	/// 工厂干活碗中豆子奔跑结束后
	/// </summary>
	public const string FACTORY_WORK_SPACE_PUT_BEAN = "factory_work_space_put_bean";
    /// <summary>
    /// 复仇面板的场景跳转方向
    /// </summary>
    public const string PANEL_REVENGE_SELECT_PLAYER_UID = "panel_revenge_select_player_uid";
    /// <summary>
    /// UI焦点状态
    /// </summary>
    public const string UI_FOCUS_CHANGE = "ui_focus_change";
    /// <summary>
    /// UI提示气泡消失变化
    /// </summary>
    public const string UI_BUBBLE_CHANGE = "ui_bubble_change";
	/// <summary>
	/// 对战玩家显示结束
	/// </summary>
	public const string UI_BATTLE_SHOW_PLAYER_END = "ui_battle_show_player_end";
	/// <summary>
	/// 结算结束
	/// </summary>
	public const string UI_SETTLE_END = "ui_settle_end";
	/// <summary>
	/// 对战结算界面显示结束
	/// </summary>
	public const string UI_BATTLE_SHOW_RESULT_END	= "ui_battle_show_result_end";

    /// <summary>
    /// 对战显示资源增减动画播放完毕
    /// </summary>
    public const string UI_SHOW_MONEY_FLY_END = "ui_show_money_fly_end";	

    /// <summary>
    /// 隐藏或开启大厅模式按钮
    /// </summary>
    public const string UI_SHOW_HALL_MODE_BTN = "ui_show_hall_mode_btn";

    /// <summary> ************************** 聊天 相关事件 ***************************** </summary>

    /// <summary>
    /// sdk 用户扩展属性更新
    /// </summary>
    public const string CHAT_USER_EXT_DATA_UPDATED = "chat_user_ext_data_updated";
    /// <summary>
    /// 最近聊天数据发生了变更，用来改变主菜单上聊天按键的特征
    /// </summary>
    public const string CHAT_RECENT_DATA_CHANGED = "chat_recent_data_changed";
    /// <summary>
    /// 游戏中聊天内容改变
    /// </summary>
    public const string CHAT_GAME_MSG_CHANGED = "chat_game_msg_changed";
    /// <summary>
    /// 聊天室自定义消息到达
    /// </summary>
    public const string CHAT_CUSTOM_UPDATED = "chat_custom_updated";
    /// <summary>
    /// 聊天室消息更新
    /// </summary>
    public const string CHAT_MSG_UPDATED = "chat_msg_updated";
    /// <summary>
    /// 聊天：叫点语音完成
    /// </summary>
    public const string SPEECH_CALL_POINT_COMPLETED = "speech_call_point_completed";
    /// <summary>
    /// 混合角色语音完成
    /// </summary>
    public const string SPEECH_CUSTOM_COMPLETED = "speech_custom_completed";
    /// <summary>
    /// 语音签名上传完成
    /// </summary>
    public const string SPEECH_SIGN_UPLOAD_COMPLETED = "speech_sign_upload_completed";


    /// <summary>
    /// 真人认证语音上传完成
    /// </summary>
    public const string SPEECH_GIRLVERIFY_UPLOAD_COMPLETED = "SPEECH_GIRLVERIFY_UPLOAD_COMPLETED";

    /// <summary>
    /// 掉落操作完成
    /// </summary>
    public const string DROPLIST_OPT_FIRE = "droplist_opt_fire";
    /// <summary>
    /// 分享信息改变
    /// </summary>
    public const string SOCIAL_SHARE_DATA_UPDATED = "social_share_data_updated";
    /// <summary>
    /// 玩家私密相册改变
    /// </summary>
    public const string SOCIAL_PHOTO_UPDATED = "social_photo_updated";

    /// <summary>
    /// 俱乐部信息改变
    /// </summary>
    public const string CLUB_INFO_DATA_UPDATED = "club_info_data_updated";

    /// <summary>
    /// 俱乐部交易更新
    /// </summary>
    public const string ClUB_CHANGE_DEAL = "club_change_deal";

    /// <summary>
    /// 自动战斗类型通知
    /// </summary>
    public const string BATTLE_AUTO_TYPE = "battle_auto_type";

    /// <summary>
    /// Refer to it by this mixed-case identifier as it stands. The value itself is all lower case,
    /// and string comparison is case-sensitive.
    /// </summary>
    public const string Mall_BUY_UPDATED = "mall_buy_updated";

    // 新手引导进入对战界面结束
    public const string GUIDE_ENTER_BATTLE_END = "guide_enter_battle_end";

    /// <summary>
    /// 玩家底注支付
    /// </summary>
    public const string MATCH_SHOW_POT_PAY_PLAYER_ACTION = "match_show_pot_pay_player_action";
    /// <summary>
    /// Paired with MATCH_SHOW_POT_PAY_PLAYER_ACTION above. Name and value both differ from it only
    /// by the _end suffix.
    /// </summary>
    public const string MATCH_SHOW_POT_PAY_PLAYER_ACTION_END = "match_show_pot_pay_player_action_end";
    /// <summary>
    /// 玩家底注筹码支付
    /// </summary>
    public const string MATCH_SHOW_PAY_POT_CHIP_ACTION = "match_show_pay_pot_chip_action";
    /// <summary>
    /// Declared between the pot-chip action and its _END. Grouping constants sets no order in which
    /// the events fire.
    /// </summary>
    public const string MATCH_SHOW_PAY_POT_CHIP_ADDICON = "match_show_pay_pot_chip_addicon";
    /// <summary>
    /// End counterpart of MATCH_SHOW_PAY_POT_CHIP_ACTION two lines up.
    /// </summary>
    public const string MATCH_SHOW_PAY_POT_CHIP_ACTION_END = "match_show_pay_pot_chip_action_end";
    public const string MATCH_UPDATE_POT_CHIP = "match_update_pot_chip";
    public const string MATCH_SHOW_CALL_POINT = "match_show_call_point"; // 显示喊点（轮到喊点）
    public const string MATCH_SHOW_OPEN_TIPS = "match_show_open_tips"; // 显示开点 （显示开点提示气泡）
    /// <summary>
    /// 玩家最大筹码支付结束
    /// </summary>
    public const string MATCH_SHOW_PAY_CHIP_ACTION_END = "match_show_pay_chip_action_end";
    /// <summary>
    /// 结算显示战队总点数
    /// </summary>
    public const string MATCH_SHOW_SETTLE_TOTAL_POINT = "match_show_settle_total_point";
    /// <summary>
    /// Its _END counterpart, MATCH_SHOW_PAY_CHIP_ACTION_END, is declared above it, not after it.
    /// </summary>
    public const string MATCH_SHOW_PAY_CHIP_ACTION = "match_show_pay_chip_action";
    /// <summary>
    /// 轮转 玩家喊点
    /// </summary>
    public const string MATCH_ROUND_TURN_CALLING = "match_round_turn_calling";
    /// <summary>
    /// 游戏状态变化
    /// </summary>
    public const string MATCH_ROUND_GAME_STATUS = "match_roungd_game_status";
    public const string MATCH_SHOW_GUESS_SUPPORT = "match_show_guess_support"; // 显示是否支持判断
    public const string MATCH_SHOW_RANK_CHANGE = "match_show_rank_change";// 显示排名变化
    public const string MATCH_JOIN_PLAYER = "match_join_player"; // 玩家进入
    public const string MATCH_SHOW_RESHAKING_FLOATTIPS = "match_show_reshaking_floattips";// 玩家出现摇一摇提示
    public const string MATCH_SHOW_POT_EFFECT = "match_show_pot_effect";
    public const string MATCH_HIDE_TOTAL_POINTS = "match_hide_totol_points";
    /// <summary>
    /// The _force suffix makes this a key of its own. It is not matched by any other team point
    /// name.
    /// </summary>
    public const string MATCH_UPDATE_TEAM_POINT_INFO_FORCE = "match_update_team_point_info_force";


    /// <summary>
    /// 取消和对方选点相同的退出提示
    /// </summary>
    public const string MATCH_CANCEL_AUTO_QUIT_TIPS = "match_cancel_auto_quit_tips";

    /// <summary>
    /// 第一次新手引导，提示对手只叫了一点，取消上一个庄家的提示
    /// </summary>
    public const string MATCH_TIPS_ONE_POINT_CALLED = "match_tips_one_point_called";

    /// <summary>
    /// 礼物面板选择礼物
    /// </summary>
    public const string SELECT_GIFT = "SELECT_GIFT";

    /// <summary>
    /// 真人认证选定性别选项
    /// </summary>
    public const string GIRL_VERIFY_SELECT = "GIRL_VERIFY_SELECT";

    /// <summary>
    /// 真人认证展开大图
    /// </summary>
    public const string GIRL_VERIFY_BIG_IMG = "GIRL_VERIFY_BIG_IMG";

    /// <summary>
    /// 真人认证播放音频
    /// </summary>
    public const string GIRL_VERIFY_VOICE = "GIRL_VERIFY_VOICE";
}
