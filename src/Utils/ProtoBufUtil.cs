/*
 * Builds a two-way lookup between numeric protocol message IDs and the full names of the protobuf
 * message classes, and interprets the numeric result codes those messages carry. The static
 * constructor fills protoBufDic by hand, then builds protoIdDic by inverting it, and logs an error
 * for any class name registered under more than one ID. Both dictionaries are public, static and
 * mutable, so every reader and writer shares the same instances. CheckNcode extends int and uint
 * result codes. Zero means success. Any other value is looked up in the ncode tips config table
 * and shown either as a plain tip or as a two-button dialog that can lead the player to another
 * panel.
 */
using System;
using System.Collections.Generic;
using protobuf;
using UnityEngine;

/// <summary>
/// The class has a static constructor, so the tables are built the first time any member is
/// touched. That includes the first CheckNcode call, not only a dictionary read.
/// </summary>
public static class ProtoBufUtil
{
    public const uint HEART_SID = 65535;
    /// <summary>
    /// Keyed by the wire ID and holding Type.FullName, the namespace-qualified class name, so a
    /// class can be resolved from a numeric ID. Reading an ID that is not in the table through the
    /// indexer throws KeyNotFoundException; TryGetValue avoids this.
    /// </summary>
    public static Dictionary<uint, String> protoBufDic = new Dictionary<uint, String>();
    /// <summary>
    /// The inverse of protoBufDic, filled only by the loop in the static constructor. It holds one
    /// entry per distinct class name. When a name appears under two IDs, only one of those IDs is
    /// kept here.
    /// </summary>
    public static Dictionary<string, uint> protoIdDic = new Dictionary<string, uint>();
    public static uint CHECK_CODE = 3221701446;

    /// <summary>
    /// Static field initializers run before this body, so both dictionaries already exist and are
    /// empty. Entries are written with indexer assignment. A key assigned twice keeps its last
    /// value without any error, so duplicate IDs are never reported; only duplicate names are
    /// caught by the loop below.
    /// </summary>
    static ProtoBufUtil()
    {
        // The table follows a numbering convention: a reply's ID is its request's ID plus
        // 0x10000000. For example, req_test at 0xFFFE (65534) pairs with rec_test at 0x1000FFFE
        // (268500990). Keep this pattern when adding a pair so both halves line up.
        protoBufDic[0xFFFE] = typeof(req_test).FullName;
        protoBufDic[0x1000FFFE] = typeof(rec_test).FullName;
        // IDs 0x0001 and 0x0002, with their replies 0x10000001 and 0x10000002, form a low block of
        // their own. Most other requests sit at 0x3000 and above.
        protoBufDic[0x0001] = typeof(req_login_game).FullName;
        protoBufDic[0x10000001] = typeof(rec_login_game).FullName;
        protoBufDic[0x3001] = typeof(req_login_gateway).FullName;
        protoBufDic[0x10003001] = typeof(rec_login_gateway).FullName;
        // Entries in the 0x100040xx range have no matching request key in this table, because no
        // 0x40xx request ID is registered. They are reply-side messages that are not paired with
        // any request.
        protoBufDic[0x10004005] = typeof(rec_finish_round).FullName;
        protoBufDic[0x3009] = typeof(req_guessing).FullName;
        protoBufDic[0x10003009] = typeof(rec_guessing).FullName;
        protoBufDic[0x1000400A] = typeof(rec_update_rank).FullName;
        protoBufDic[0x3006] = typeof(req_shaking).FullName;
        protoBufDic[0x10003006] = typeof(rec_shaking).FullName;
        protoBufDic[0x10004003] = typeof(rec_chip_update).FullName;
        protoBufDic[0x10004002] = typeof(rec_turn_calling).FullName;
        protoBufDic[0x3008] = typeof(req_open_craps).FullName;
        protoBufDic[0x10003008] = typeof(rec_open_craps).FullName;
        protoBufDic[0x10004006] = typeof(rec_notify_open).FullName;
        protoBufDic[0x10004004] = typeof(rec_notify_cur_point).FullName;
        protoBufDic[0x10004007] = typeof(rec_notify_guess).FullName;
        protoBufDic[0x10004008] = typeof(rec_notify_double).FullName;
        protoBufDic[0x10004009] = typeof(rec_finsh_game).FullName;
        protoBufDic[0x300A] = typeof(req_quit_game).FullName;
        protoBufDic[0x1000300A] = typeof(rec_quit_game).FullName;
        protoBufDic[0x3007] = typeof(req_double_chip).FullName;
        protoBufDic[0x10003007] = typeof(rec_double_chip).FullName;
        protoBufDic[0x10004001] = typeof(rec_gambel_sta).FullName;
        protoBufDic[0x3004] = typeof(req_get_gamble_inf).FullName;
        protoBufDic[0x10003004] = typeof(rec_get_gamble_inf).FullName;
        protoBufDic[0x3002] = typeof(req_match_game).FullName;
        protoBufDic[0x10003002] = typeof(rec_match_game).FullName;
        protoBufDic[0x3005] = typeof(req_calling).FullName;
        protoBufDic[0x10003005] = typeof(rec_calling).FullName;
        protoBufDic[0x0002] = typeof(req_create_role).FullName;
        protoBufDic[0x10000002] = typeof(rec_create_role).FullName;
        protoBufDic[0x300B] = typeof(req_get_personal_inf).FullName;
        protoBufDic[0x1000300B] = typeof(rec_get_personal_inf).FullName;
        protoBufDic[0x3000] = typeof(req_gm_code).FullName;
        protoBufDic[0x10003000] = typeof(rec_gm_code).FullName;
        protoBufDic[0x300C] = typeof(req_cancel_match).FullName;
        protoBufDic[0x1000300C] = typeof(rec_cancel_match).FullName;
        protoBufDic[0x1000400B] = typeof(rec_update_player).FullName;
        protoBufDic[0x300D] = typeof(req_get_rank_inf).FullName;
        protoBufDic[0x1000300D] = typeof(rec_get_rank_inf).FullName;
        protoBufDic[0x1000400C] = typeof(rec_update_jackpot).FullName;
        protoBufDic[0x300E] = typeof(req_send_chat).FullName;
        protoBufDic[0x1000300E] = typeof(rec_send_chat).FullName;
        protoBufDic[0x1000400D] = typeof(rec_chat_msg).FullName;
        protoBufDic[0x3010] = typeof(req_get_follow).FullName;
        protoBufDic[0x10003010] = typeof(rec_get_follow).FullName;
        protoBufDic[0x300F] = typeof(req_follow).FullName;
        protoBufDic[0x1000300F] = typeof(rec_follow).FullName;
        protoBufDic[0x3014] = typeof(req_get_blacks).FullName;
        protoBufDic[0x10003014] = typeof(rec_get_blacks).FullName;
        protoBufDic[0x3011] = typeof(req_make_black).FullName;
        protoBufDic[0x10003011] = typeof(rec_make_black).FullName;
        protoBufDic[0x3012] = typeof(req_set_mark).FullName;
        protoBufDic[0x10003012] = typeof(rec_set_mark).FullName;
        protoBufDic[0x3013] = typeof(req_subscribe).FullName;
        protoBufDic[0x10003013] = typeof(rec_subscribe).FullName;
        protoBufDic[0x1000400E] = typeof(rec_tips_inf).FullName;
        protoBufDic[0x301A] = typeof(req_energy_fetch_list).FullName;
        protoBufDic[0x1000301A] = typeof(rec_energy_fetch_list).FullName;
        protoBufDic[0x301B] = typeof(req_energy_fetch).FullName;
        protoBufDic[0x1000301B] = typeof(rec_energy_fetch).FullName;
        protoBufDic[0x3016] = typeof(req_energy_recover_friend_list).FullName;
        protoBufDic[0x10003016] = typeof(rec_energy_recover_friend_list).FullName;
        protoBufDic[0x3017] = typeof(req_energy_friend_request).FullName;
        protoBufDic[0x10003017] = typeof(rec_energy_friend_request).FullName;
        protoBufDic[0x3018] = typeof(req_energy_friend_wanted_list).FullName;
        protoBufDic[0x10003018] = typeof(rec_energy_friend_wanted_list).FullName;
        protoBufDic[0x3019] = typeof(req_energy_friend_wanted_send).FullName;
        protoBufDic[0x10003019] = typeof(rec_energy_friend_wanted_send).FullName;
        protoBufDic[0x3015] = typeof(req_energy_recover).FullName;
        protoBufDic[0x10003015] = typeof(rec_energy_recover).FullName;
        protoBufDic[0x1000400F] = typeof(rec_energy_tips).FullName;
        protoBufDic[0x301C] = typeof(req_get_factroy_inf).FullName;
        protoBufDic[0x1000301C] = typeof(rec_get_factroy_inf).FullName;
        protoBufDic[0x301F] = typeof(req_factory_collecte).FullName;
        protoBufDic[0x1000301F] = typeof(rec_factory_collecte).FullName;
        protoBufDic[0x3022] = typeof(req_factory_fix).FullName;
        protoBufDic[0x10003022] = typeof(rec_factory_fix).FullName;
        protoBufDic[0x3026] = typeof(req_factory_clean).FullName;
        protoBufDic[0x10003026] = typeof(rec_factory_clean).FullName;
        protoBufDic[0x3024] = typeof(req_get_clean_list).FullName;
        protoBufDic[0x10003024] = typeof(rec_get_clean_list).FullName;
        protoBufDic[0x301D] = typeof(req_begin_mint).FullName;
        protoBufDic[0x1000301D] = typeof(rec_begin_mint).FullName;
        protoBufDic[0x301E] = typeof(req_begin_pot).FullName;
        protoBufDic[0x1000301E] = typeof(rec_begin_pot).FullName;
        protoBufDic[0x3020] = typeof(req_buy_mint).FullName;
        protoBufDic[0x10003020] = typeof(rec_buy_mint).FullName;
        protoBufDic[0x3023] = typeof(req_get_help_list).FullName;
        protoBufDic[0x10003023] = typeof(rec_get_help_list).FullName;
        protoBufDic[0x3025] = typeof(req_ask_for_help).FullName;
        protoBufDic[0x10003025] = typeof(rec_ask_for_help).FullName;
        protoBufDic[0x3021] = typeof(req_get_guest_inf).FullName;
        protoBufDic[0x10003021] = typeof(rec_get_guest_inf).FullName;
        protoBufDic[0x3029] = typeof(req_get_destory_target_inf).FullName;
        protoBufDic[0x10003029] = typeof(rec_get_destory_target_inf).FullName;
        protoBufDic[0x302C] = typeof(req_steal_target).FullName;
        protoBufDic[0x1000302C] = typeof(rec_steal_target).FullName;
        protoBufDic[0x302D] = typeof(req_open_luky_box).FullName;
        protoBufDic[0x1000302D] = typeof(rec_open_luky_box).FullName;
        protoBufDic[0x3027] = typeof(req_truning_table).FullName;
        protoBufDic[0x10003027] = typeof(rec_truning_table).FullName;
        protoBufDic[0x302B] = typeof(req_get_steal_target_inf).FullName;
        protoBufDic[0x1000302B] = typeof(rec_get_steal_target_inf).FullName;
        protoBufDic[0x302A] = typeof(req_destory_factory).FullName;
        protoBufDic[0x1000302A] = typeof(rec_destory_factory).FullName;
        protoBufDic[0x3028] = typeof(req_exchange_gold).FullName;
        protoBufDic[0x10003028] = typeof(rec_exchange_gold).FullName;
        protoBufDic[0x302F] = typeof(req_open_turningtable).FullName;
        protoBufDic[0x1000302F] = typeof(rec_open_turningtable).FullName;
        protoBufDic[0x3030] = typeof(req_get_lukybox_inf).FullName;
        protoBufDic[0x10003030] = typeof(rec_get_lukybox_inf).FullName;
        protoBufDic[0x302E] = typeof(req_drop_operation).FullName;
        protoBufDic[0x1000302E] = typeof(rec_drop_operation).FullName;
        protoBufDic[0x3032] = typeof(req_given_flower).FullName;
        protoBufDic[0x10003032] = typeof(rec_given_flower).FullName;
        protoBufDic[0x3033] = typeof(req_throw_dirty).FullName;
        protoBufDic[0x10003033] = typeof(rec_throw_dirty).FullName;
        protoBufDic[0x3035] = typeof(req_get_interact_list).FullName;
        protoBufDic[0x10003035] = typeof(rec_get_interact_list).FullName;
        protoBufDic[0x3034] = typeof(req_get_revenge_list).FullName;
        protoBufDic[0x10003034] = typeof(rec_get_revenge_list).FullName;
        protoBufDic[0x10004010] = typeof(rec_notify_interacting).FullName;
        protoBufDic[0x3038] = typeof(req_get_shop_inf).FullName;
        protoBufDic[0x10003038] = typeof(rec_get_shop_inf).FullName;
        protoBufDic[0x3037] = typeof(req_buy_tool).FullName;
        protoBufDic[0x10003037] = typeof(rec_buy_tool).FullName;
        protoBufDic[0x3039] = typeof(req_use_tool).FullName;
        protoBufDic[0x10003039] = typeof(rec_use_tool).FullName;
        // 0x308D and its reply sit out of numeric order among the tool entries. Position in this
        // list does not affect lookups; it only affects the order in which the inverting loop
        // below meets the entries.
        protoBufDic[0x308D] = typeof(req_obtain_tool).FullName;
        protoBufDic[0x1000308D] = typeof(rec_obtain_tool).FullName;
        protoBufDic[0x303A] = typeof(req_get_other_player_inf).FullName;
        protoBufDic[0x1000303A] = typeof(rec_get_other_player_inf).FullName;
        protoBufDic[0x10004011] = typeof(rec_get_dirty_inf).FullName;
        protoBufDic[0x303B] = typeof(req_find_friends).FullName;
        protoBufDic[0x1000303B] = typeof(rec_find_friends).FullName;
        protoBufDic[0x10004012] = typeof(rec_join_player).FullName;
        protoBufDic[0x303C] = typeof(req_buy_chips).FullName;
        protoBufDic[0x1000303C] = typeof(rec_buy_chips).FullName;
        protoBufDic[0x10004013] = typeof(rec_quit_player).FullName;
        protoBufDic[0x10004014] = typeof(rec_update_play_sta).FullName;
        protoBufDic[0x10004015] = typeof(rec_brocast_msg).FullName;
        protoBufDic[0x10004016] = typeof(rec_invitation_msg).FullName;
        protoBufDic[0x303F] = typeof(req_invitate_player).FullName;
        protoBufDic[0x1000303F] = typeof(rec_invitate_player).FullName;
        protoBufDic[0x303E] = typeof(req_get_invitation_list).FullName;
        protoBufDic[0x1000303E] = typeof(rec_get_invitation_list).FullName;
        protoBufDic[0x303D] = typeof(req_guide).FullName;
        protoBufDic[0x1000303D] = typeof(rec_guide).FullName;
        protoBufDic[0x3041] = typeof(req_modify_inf).FullName;
        protoBufDic[0x10003041] = typeof(rec_modify_inf).FullName;
        protoBufDic[0x10004017] = typeof(rec_mint_finish).FullName;
        protoBufDic[0x3042] = typeof(req_vote_kick_out).FullName;
        protoBufDic[0x10003042] = typeof(rec_vote_kick_out).FullName;
        protoBufDic[0x3043] = typeof(req_vote).FullName;
        protoBufDic[0x10003043] = typeof(rec_vote).FullName;
        protoBufDic[0x10004018] = typeof(rec_vote_notify).FullName;
        protoBufDic[0x10004019] = typeof(rec_vote_msg).FullName;
        protoBufDic[0x3044] = typeof(req_get_round_award_inf).FullName;
        protoBufDic[0x10003044] = typeof(rec_get_round_award_inf).FullName;
        protoBufDic[0x3045] = typeof(req_fetch_round_award).FullName;
        protoBufDic[0x10003045] = typeof(rec_fetch_round_award).FullName;
        protoBufDic[0x1000401A] = typeof(rec_reshaking).FullName;
        protoBufDic[0x3046] = typeof(req_hire_police).FullName;
        protoBufDic[0x10003046] = typeof(rec_hire_police).FullName;
        protoBufDic[0x1000401B] = typeof(rec_cleaning_tip).FullName;
        protoBufDic[0x3047] = typeof(req_get_friend_list).FullName;
        protoBufDic[0x10003047] = typeof(rec_get_friend_list).FullName;
        protoBufDic[0x3048] = typeof(req_backup).FullName;
        protoBufDic[0x10003048] = typeof(rec_backup).FullName;
        protoBufDic[0x1000401C] = typeof(rec_backup_tips).FullName;
        protoBufDic[0x1000401D] = typeof(rec_notify_backup).FullName;
        protoBufDic[0x3049] = typeof(req_request_backup).FullName;
        protoBufDic[0x10003049] = typeof(rec_request_backup).FullName;
        protoBufDic[0x304A] = typeof(req_create_team).FullName;
        protoBufDic[0x1000304A] = typeof(rec_create_team).FullName;
        protoBufDic[0x304E] = typeof(req_get_team_inf).FullName;
        protoBufDic[0x1000304E] = typeof(rec_get_team_inf).FullName;
        protoBufDic[0x304F] = typeof(req_team_match).FullName;
        protoBufDic[0x1000304F] = typeof(rec_team_match).FullName;
        protoBufDic[0x304B] = typeof(req_invite_team).FullName;
        protoBufDic[0x1000304B] = typeof(rec_invite_team).FullName;
        protoBufDic[0x304C] = typeof(req_join_team).FullName;
        protoBufDic[0x1000304C] = typeof(rec_join_team).FullName;
        protoBufDic[0x304D] = typeof(req_quit_team).FullName;
        protoBufDic[0x1000304D] = typeof(rec_quit_team).FullName;
        protoBufDic[0x1000401E] = typeof(rec_team_invition).FullName;
        protoBufDic[0x1000401F] = typeof(rec_return_team).FullName;
        protoBufDic[0x3050] = typeof(req_get_mail_list).FullName;
        protoBufDic[0x10003050] = typeof(rec_get_mail_list).FullName;
        protoBufDic[0x3051] = typeof(req_get_mail_detail).FullName;
        protoBufDic[0x10003051] = typeof(rec_get_mail_detail).FullName;
        protoBufDic[0x3052] = typeof(req_get_mail_items).FullName;
        protoBufDic[0x10003052] = typeof(rec_get_mail_items).FullName;
        protoBufDic[0x10004020] = typeof(rec_new_mail_tips).FullName;
        protoBufDic[0x10004021] = typeof(rec_push_friends_list).FullName;
        protoBufDic[0x3053] = typeof(req_get_package).FullName;
        protoBufDic[0x10003053] = typeof(rec_get_package).FullName;
        protoBufDic[0x10004022] = typeof(rec_update_package).FullName;
        // 0x3039 and 0x10003039 were already set to these same names above. The indexer overwrites
        // them in place with identical values, so the dictionary still holds one entry for each,
        // and the loop below sees each name only once.
        protoBufDic[0x3039] = typeof(req_use_tool).FullName;
        protoBufDic[0x10003039] = typeof(rec_use_tool).FullName;
        protoBufDic[0x3054] = typeof(req_fetch_beans).FullName;
        protoBufDic[0x10003054] = typeof(rec_fetch_beans).FullName;
        protoBufDic[0x10004024] = typeof(rec_push_world_msg).FullName;
        protoBufDic[0x10004023] = typeof(rec_push_personal_msg).FullName;
        protoBufDic[0x3055] = typeof(req_read_personal_msg).FullName;
        protoBufDic[0x10003055] = typeof(rec_read_personal_msg).FullName;
        protoBufDic[0x3056] = typeof(req_get_task_list).FullName;
        protoBufDic[0x10003056] = typeof(rec_get_task_list).FullName;
        protoBufDic[0x10004025] = typeof(rec_task_update).FullName;
        protoBufDic[0x3057] = typeof(req_get_task_award).FullName;
        protoBufDic[0x10003057] = typeof(rec_get_task_award).FullName;
        protoBufDic[0x305E] = typeof(req_fetch_time_box_reward).FullName;
        protoBufDic[0x1000305E] = typeof(rec_fetch_time_box_reward).FullName;
        protoBufDic[0x305C] = typeof(req_get_time_box_inf).FullName;
        protoBufDic[0x1000305C] = typeof(rec_get_time_box_inf).FullName;
        protoBufDic[0x3058] = typeof(req_get_share_inf).FullName;
        protoBufDic[0x10003058] = typeof(rec_get_share_inf).FullName;
        protoBufDic[0x10004026] = typeof(rec_icon_time_out).FullName;
        protoBufDic[0x3059] = typeof(req_get_login_reward_inf).FullName;
        protoBufDic[0x10003059] = typeof(rec_get_login_reward_inf).FullName;
        protoBufDic[0x305A] = typeof(req_fetch_login_reward).FullName;
        protoBufDic[0x1000305A] = typeof(rec_fetch_login_reward).FullName;
        // req_log_event is registered without a 0x1000305B reply entry, so this request has no
        // paired reply name in the table.
        protoBufDic[0x305B] = typeof(req_log_event).FullName;
        protoBufDic[0x3065] = typeof(req_gang_apply_msg).FullName;
        protoBufDic[0x10003065] = typeof(rec_gang_apply_msg).FullName;
        protoBufDic[0x306A] = typeof(req_get_gang_mem).FullName;
        protoBufDic[0x1000306A] = typeof(rec_get_gang_mem).FullName;
        protoBufDic[0x3069] = typeof(req_gang_info).FullName;
        protoBufDic[0x10003069] = typeof(rec_gang_info).FullName;
        protoBufDic[0x3064] = typeof(req_get_gang_list).FullName;
        protoBufDic[0x10003064] = typeof(rec_get_gang_list).FullName;
        protoBufDic[0x3062] = typeof(req_join_gang).FullName;
        protoBufDic[0x10003062] = typeof(rec_join_gang).FullName;
        protoBufDic[0x3063] = typeof(req_quit_gang).FullName;
        protoBufDic[0x10003063] = typeof(rec_quit_gang).FullName;
        protoBufDic[0x3067] = typeof(req_change_gang_name).FullName;
        protoBufDic[0x10003067] = typeof(rec_change_gang_name).FullName;
        protoBufDic[0x3068] = typeof(req_change_gang_notice).FullName;
        protoBufDic[0x10003068] = typeof(rec_change_gang_notice).FullName;
        protoBufDic[0x3061] = typeof(req_create_gang).FullName;
        protoBufDic[0x10003061] = typeof(rec_create_gang).FullName;
        protoBufDic[0x3066] = typeof(req_gang_agree_apply).FullName;
        protoBufDic[0x10003066] = typeof(rec_gang_agree_apply).FullName;
        protoBufDic[0x306C] = typeof(req_gang_refuse_apply).FullName;
        protoBufDic[0x1000306C] = typeof(rec_gang_refuse_apply).FullName;
        protoBufDic[0x306B] = typeof(req_gang_change_duty).FullName;
        protoBufDic[0x1000306B] = typeof(rec_gang_change_duty).FullName;
        protoBufDic[0x306D] = typeof(req_get_gang_log).FullName;
        protoBufDic[0x1000306D] = typeof(rec_get_gang_log).FullName;
        protoBufDic[0x10004027] = typeof(rec_notify_change_ganginfo).FullName;
        protoBufDic[0x10004028] = typeof(rec_notify_gang_apply_msg).FullName;
        protoBufDic[0x10004029] = typeof(rec_notify_gang_refuse_apply).FullName;
        protoBufDic[0x306E] = typeof(req_find_gangs).FullName;
        protoBufDic[0x1000306E] = typeof(rec_find_gangs).FullName;
        protoBufDic[0x306F] = typeof(req_have_gang_apply_msg).FullName;
        protoBufDic[0x1000306F] = typeof(rec_have_gang_apply_msg).FullName;
        protoBufDic[0x3070] = typeof(req_get_activity_inf).FullName;
        protoBufDic[0x10003070] = typeof(rec_get_activity_inf).FullName;
        protoBufDic[0x3071] = typeof(req_get_activity_reward).FullName;
        protoBufDic[0x10003071] = typeof(rec_get_activity_reward).FullName;
        protoBufDic[0x3072] = typeof(req_gang_lvl_up).FullName;
        protoBufDic[0x10003072] = typeof(rec_gang_lvl_up).FullName;
        protoBufDic[0x3073] = typeof(req_gang_lvl_info).FullName;
        protoBufDic[0x10003073] = typeof(rec_gang_lvl_info).FullName;
        protoBufDic[0x1000402A] = typeof(rec_notify_gang_disband).FullName;
        protoBufDic[0x1000402B] = typeof(rec_notify_quitgang).FullName;
        protoBufDic[0x3074] = typeof(req_gang_invite).FullName;
        protoBufDic[0x10003074] = typeof(rec_gang_invite).FullName;
        protoBufDic[0x10004031] = typeof(rec_notify_ganginvite).FullName;
        protoBufDic[0x1000402C] = typeof(rec_make_offline).FullName;
        protoBufDic[0x3076] = typeof(req_relation_like).FullName;
        protoBufDic[0x10003076] = typeof(rec_relation_like).FullName;
        protoBufDic[0x3077] = typeof(req_relation_likerecord).FullName;
        protoBufDic[0x10003077] = typeof(rec_relation_likerecord).FullName;
        protoBufDic[0x3078] = typeof(req_get_personal_center_inf).FullName;
        protoBufDic[0x10003078] = typeof(rec_get_personal_center_inf).FullName;
        protoBufDic[0x307A] = typeof(req_get_personal_game_inf).FullName;
        protoBufDic[0x1000307A] = typeof(rec_get_personal_game_inf).FullName;
        protoBufDic[0x307B] = typeof(req_get_picture_inf).FullName;
        protoBufDic[0x1000307B] = typeof(rec_get_picture_inf).FullName;
        protoBufDic[0x3079] = typeof(req_modify_player_other_inf).FullName;
        protoBufDic[0x10003079] = typeof(rec_modify_player_other_inf).FullName;
        protoBufDic[0x307C] = typeof(req_upload_picture).FullName;
        protoBufDic[0x1000307C] = typeof(rec_upload_picture).FullName;
        protoBufDic[0x307D] = typeof(req_do_picture).FullName;
        protoBufDic[0x1000307D] = typeof(rec_do_picture).FullName;
        protoBufDic[0x3080] = typeof(req_query_picture_url).FullName;
        protoBufDic[0x10003080] = typeof(rec_query_picture_url).FullName;
        protoBufDic[0x3083] = typeof(req_girlauth_inf).FullName;
        protoBufDic[0x10003083] = typeof(rec_girlauth_inf).FullName;
        protoBufDic[0x3084] = typeof(req_girlauth_upload).FullName;
        protoBufDic[0x10003084] = typeof(rec_girlauth_upload).FullName;
        protoBufDic[0x3087] = typeof(req_girlauth_gmget).FullName;
        protoBufDic[0x10003087] = typeof(rec_girlauth_gmget).FullName;
        protoBufDic[0x3088] = typeof(req_girlauth_gmverify).FullName;
        protoBufDic[0x10003088] = typeof(rec_girlauth_gmverify).FullName;
        protoBufDic[0x10004041] = typeof(rec_sync_gang_inf).FullName;
        protoBufDic[0x10004042] = typeof(rec_change_stage).FullName;
        protoBufDic[0x10004043] = typeof(rec_stage_result).FullName;
        protoBufDic[0x3085] = typeof(req_get_stage_inf).FullName;
        protoBufDic[0x10003085] = typeof(rec_get_stage_inf).FullName;
        protoBufDic[0x3086] = typeof(req_get_hero_rank).FullName;
        protoBufDic[0x10003086] = typeof(rec_get_hero_rank).FullName;
        protoBufDic[0x3090] = typeof(req_remind).FullName;
        protoBufDic[0x10003090] = typeof(rec_remind).FullName;
        protoBufDic[0x3082] = typeof(req_get_stage_free_reward).FullName;
        protoBufDic[0x10003082] = typeof(rec_get_stage_free_reward).FullName;
        protoBufDic[0x3081] = typeof(req_reset_stage).FullName;
        protoBufDic[0x10003081] = typeof(rec_reset_stage).FullName;
        protoBufDic[0x10004044] = typeof(rec_girlauth_notice).FullName;
        protoBufDic[0x3092] = typeof(req_gamereportresult).FullName;
        protoBufDic[0x10003092] = typeof(rec_gamereportresult).FullName;
        protoBufDic[0x3091] = typeof(req_gamereport).FullName;
        protoBufDic[0x10003091] = typeof(rec_gamereport).FullName;
        protoBufDic[0x10004050] = typeof(rec_notify_gamereport).FullName;
        protoBufDic[0x308A] = typeof(req_activity_inf).FullName;
        protoBufDic[0x1000308A] = typeof(rec_activity_inf).FullName;
        protoBufDic[0x10004045] = typeof(rec_activity_open).FullName;
        protoBufDic[0x10004046] = typeof(rec_activity_close).FullName;
        protoBufDic[0x10004051] = typeof(rec_notify_gangcount).FullName;

        // Inverts the table after every entry is in place. The ID kept for a repeated name is
        // whichever one the enumeration reaches first; any later ones are only logged.
        foreach (KeyValuePair<uint, String> msg in protoBufDic)
        {
            // ContainsKey is checked before Add because Add throws ArgumentException on a
            // duplicate key. Inside a static constructor that exception would become a
            // TypeInitializationException, and every later access to this class would then fail.
            if (!protoIdDic.ContainsKey(msg.Value))
            {
                protoIdDic.Add(msg.Value, msg.Key);
            }
            else
            {
                // Logs the later ID together with the class name; the text says the protocol
                // number is duplicated and asks for a check. Logging does not stop the loop, so
                // every further duplicate is reported as well.
                Debug.LogError("协议号重复请检查" + msg.Key + "协议名" + msg.Value);
            }
        }
    }

    /// <summary>
    /// 检查错误编码是否是成功编码,成功返回true,不成功什么都不做直接返回false
    /// </summary>
    /// <param name="ncode">协议错误编码</param>
    /// <param name="isShowTips">是否在错误时显示Tips</param>
    /// <returns>协议返回错误编码是否成功</returns>
    public static bool CheckNcode(this int ncode, bool isShowTips = true)
    {
        // The cast is unchecked in the default context, so a negative int becomes a large uint;
        // for example, -1 becomes 4294967295. The uint overload casts back to int for the config
        // lookup, which gives -1 again, so the round trip keeps the original value.
        return CheckNcode((uint)ncode, isShowTips);
    }

    /// <summary>
    /// 检查错误编码是否是成功编码,成功返回true,不成功什么都不做直接返回false
    /// </summary>
    /// <param name="ncode">协议错误编码</param>
    /// <param name="isShowTips">是否在错误时显示Tips</param>
    /// <returns>协议返回错误编码是否成功</returns>
    public static bool CheckNcode(this uint ncode, bool isShowTips = true)
    {
        // Zero is the only success value. It returns before any config access, so successful
        // responses never touch the tips table or the UI.
        if (ncode == 0)
        {
            return true;
        }
        // With isShowTips false, every nonzero code goes straight to the final return false, with
        // no table lookup and no UI.
        if (isShowTips)
        {
            // Loads the ncode tips config table and fetches the row for this code. The int cast
            // undoes the uint conversion made by the int overload.
            Configtb_ncode_tipsLine ncodeLine = ConfigManager.GetConfig<Configtb_ncode_tips>().GetLine((int)ncode);
            // A code with no row gets a generic tip. The tip says the error code is unknown and
            // appends the raw number, so a missing code 999 shows text ending in 999.
            if (ncodeLine == null)
            {
                TipsManager.Instance.showTips("未知错误编码code:" + ncode);
                return false;
            }
            // Rows whose id field is 18, 26, 48 or 45 get a two-button dialog instead of a plain
            // tip. Each of these dialogs appends a question to debugTips, so these four always
            // show debugTips, whatever GmManager.enabled is.
            if ((ncodeLine.id == 18))
            {
                // The lambda runs only when the player presses the action button, after CheckNcode
                // has already returned. The last two strings are the button captions. This prompt
                // asks whether to go and exchange gold beans.
                UIManager.ShowTipPanel(ncodeLine.debugTips + "，是否前往兑换金豆？", () =>
                {
                    // recharge_open is read when the button is pressed, not when the dialog is
                    // built. When it is false, a tip says this version does not support buying
                    // diamonds, and no panel opens.
                    if (!GlobalConfig.serverValue.recharge_open)
                    {
                        TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                        return;
                    }
                    // Opens the bean purchase panel only after the recharge check above has
                    // passed.
                    UIManager.PopPanel<PanelBuyBean>();

                }, null, true, true, "兑换金豆", "知道了");
            }
            else if ((ncodeLine.id == 26))
            {
                // This prompt says sharing the game earns roses. The button opens PanelShare
                // directly, with no server-value check.
                UIManager.ShowTipPanel(ncodeLine.debugTips + "，分享游戏可获得玫瑰，是否前往？", () =>
                {
                    UIManager.PopPanel<PanelShare>();

                }, null, true, true, "去分享", "知道了");
            }
            else if (ncodeLine.id == 48)
            {
                // This prompt asks whether to go and exchange diamonds. It opens PanelRecharge
                // without the recharge_open check that id 18 applies.
                UIManager.ShowTipPanel(ncodeLine.debugTips + "，是否前往兑换钻石？", () =>
                {
                    UIManager.PopPanel<PanelRecharge>();

                }, null, true, true, "去兑换", "知道了");
            }
            else if (ncodeLine.id == 45)
            {
                // This prompt says taking part in team mode earns points that can be exchanged for
                // medals.
                UIManager.ShowTipPanel(ncodeLine.debugTips + "，参与团队模式可获得积分兑换勋章，是否前往？", () =>
                {
                    // Three panel calls run in sequence: the battle hall is shown, the hall is
                    // popped on the ContentPop layer, and the area selector is popped last.
                    UIManager.ShowPanel<PanelHallBattle>();
                    UIManager.PopPanel<PanelHall>(null, false, null, LayerType.ContentPop);

                    // The selector receives an object array: the team game mode first, followed by
                    // three Vector3 values passed as they stand.
                    UIManager.PopPanel<PanelSelectAreaMini>(new object[] { EnumGameMode.team, new Vector3(12.8f, 5.7f, 0), new Vector3(12.8f, 1.9f, 0), new Vector3(13f, -2, 0) }, false);

                }, null, true, true, "去团战", "知道了");
            }
            else
            {
                // Any other row shows a plain tip. When GmManager.enabled is set, the debug text
                // is used.
                if (GmManager.enabled)
                {
                    TipsManager.Instance.showTips(ncodeLine.debugTips);
                }
                else
                {
                    // Otherwise the player-facing officalTips text from the same row is shown.
                    TipsManager.Instance.showTips(ncodeLine.officalTips);
                }
            }
        }
        // Every nonzero code ends here with false, including after a dialog is shown. Dialog
        // callbacks run later, so a caller cannot rely on any panel being open when this returns.
        return false;
    }

}
