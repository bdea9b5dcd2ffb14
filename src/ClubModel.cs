/*
 * Holds the player's club state and sends club requests. The static ClubId, ClubDuty and ClubName
 * properties read and write the matching fields of PlayerSystem.playerData. Req methods only build
 * protobuf messages and pass them to NetLayer. The private static Rec handlers take the matching
 * rec messages and update the cached ClubInfo, the player's club fields, bubbles, tips and panels.
 * SelfQuit links ReqQuitGang to Rec_notify_change_ganginfo, so that losing the club after the
 * player's own quit is not reported as being kicked.
 */
using protobuf;
using System.Collections.Generic;
using UnityEngine;

public class ClubModel : Singleton<ClubModel>
{
	public const int ClubNameLength = 10;

	public const int ClubNoticeLength = 100;

	/// <summary>
	/// Last rec_gang_info that passed its code check, stored by Rec_gang_info. The count, name and
	/// notice handlers patch this object in place instead of fetching it again.
	/// Rec_notify_gangcount skips its update while this is null.
	/// </summary>
	public rec_gang_info ClubInfo;

	/// <summary>
	/// Set to true when ReqQuitGang is called with opt 0 and reset by Rec_quit_gang. While it is
	/// true, a pushed club ID of 0 does not show the kicked tip.
	/// </summary>
	public static bool SelfQuit = false;

	/// <summary>
	/// Reads 0 and ignores writes while playerData is null. A value of 0 means the player has no
	/// club everywhere in this class.
	/// </summary>
	public static ulong ClubId
	{
		get
		{
			ulong result;
			if (PlayerSystem.playerData != null)
			{
				result = PlayerSystem.playerData.nGangID;
			}
			else
			{
				result = 0uL;
			}
			return result;
		}
		set
		{
			if (PlayerSystem.playerData != null)
			{
				PlayerSystem.playerData.nGangID = value;
			}
		}
	}

	/// <summary>
	/// Stored as an int in playerData.nDuty. It falls back to member, not none, when there is no
	/// player data.
	/// </summary>
	public static EnumClubDuty ClubDuty
	{
		get
		{
			EnumClubDuty result;
			if (PlayerSystem.playerData != null)
			{
				result = (EnumClubDuty)PlayerSystem.playerData.nDuty;
			}
			else
			{
				result = EnumClubDuty.member;
			}
			return result;
		}
		set
		{
			if (PlayerSystem.playerData != null)
			{
				PlayerSystem.playerData.nDuty = (int)value;
			}
		}
	}

	/// <summary>
	/// Reads an empty string when playerData is null, and any write is dropped in that case.
	/// </summary>
	public static string ClubName
	{
		get
		{
			string result;
			if (PlayerSystem.playerData != null)
			{
				result = PlayerSystem.playerData.nGangName;
			}
			else
			{
				result = "";
			}
			return result;
		}
		set
		{
			if (PlayerSystem.playerData != null)
			{
				PlayerSystem.playerData.nGangName = value;
			}
		}
	}

	public void ReqGetGangMem()
	{
		NetLayer.Send(new req_get_gang_mem());
	}

	public void ReqQangApplyMsg()
	{
		NetLayer.Send(new req_gang_apply_msg());
	}

	public void ReqJoinGang(ulong clubId, bool is_invited = false)
	{
		Driver.SendLogServer(3905, "申请俱乐部", new object[0]);
		// nInvite is 1 when accepting an invitation and 0 for a plain application. Rec_join_gang
		// reads it back from the reply to choose its tip.
		NetLayer.Send(new req_join_gang
		{
			nGangID = clubId,
			nInvite = ((!is_invited) ? 0 : 1)
		});
		if (is_invited)
		{
			Driver.SendLogServer(3927, "响应入会邀请", new object[0]);
		}
	}

	public void ReqGangInfo(ulong clubId = 0uL)
	{
		NetLayer.Send(new req_gang_info
		{
			nGangID = clubId
		});
	}

	public void ReqGetGangList(int pageIndex = 1)
	{
		NetLayer.Send(new req_get_gang_list
		{
			nPage = pageIndex
		});
	}

	/// <summary>
	/// opt 0 marks the call as the player leaving on their own and sets SelfQuit. Any other opt,
	/// sent with a playerId, clears SelfQuit.
	/// </summary>
	public void ReqQuitGang(int opt = 0, ulong playerId = 0uL)
	{
		ClubModel.SelfQuit = (opt == 0);
		NetLayer.Send(new req_quit_gang
		{
			nOpt = opt,
			nPlayerID = playerId
		});
	}

	public void ReqChangeGangName(string name)
	{
		NetLayer.Send(new req_change_gang_name
		{
			nGangName = name
		});
	}

	public void ReqChangeGangNotice(string notice)
	{
		NetLayer.Send(new req_change_gang_notice
		{
			nGangNotice = notice
		});
	}

	public void ReqCreateGang(string name, string notice)
	{
		Driver.SendLogServer(3904, "创建俱乐部", new object[0]);
		NetLayer.Send(new req_create_gang
		{
			gangName = name,
			gangNotice = notice
		});
	}

	public void ReqGangAgreeApply(ulong playerId = 0uL)
	{
		NetLayer.Send(new req_gang_agree_apply
		{
			nPlayerID = playerId
		});
	}

	public void ReqGangChangeDuty(ulong playerId, int duty)
	{
		NetLayer.Send(new req_gang_change_duty
		{
			nChangeUid = playerId,
			nDuty = duty
		});
	}

	public void ReqGangRefuseApply(ulong playerId = 0uL)
	{
		NetLayer.Send(new req_gang_refuse_apply
		{
			nPlayerID = playerId
		});
	}

	public void ReqGetGangLog()
	{
		NetLayer.Send(new req_get_gang_log());
	}

	public void ReqFindGangs(ulong clubId, string name = null)
	{
		// A null name is sent as an empty string so the field is always filled.
		NetLayer.Send(new req_find_gangs
		{
			nGangID = clubId,
			nName = (name ?? "")
		});
	}

	public void ReqHaveGangApplyMsg()
	{
		NetLayer.Send(new req_have_gang_apply_msg());
	}

	public void ReqGetActivityInf()
	{
		NetLayer.Send(new req_get_activity_inf());
	}

	public void ReqGetActivityReward()
	{
		NetLayer.Send(new req_get_activity_reward());
	}

	public void ReqGangLvlUp(int lv)
	{
		NetLayer.Send(new req_gang_lvl_up
		{
			nLvlType = lv
		});
	}

	public void ReqGangLvlInfo()
	{
		NetLayer.Send(new req_gang_lvl_info());
	}

	public void ReqInvite(ulong player_id)
	{
		NetLayer.Send(new req_gang_invite
		{
			nPlayerID = player_id
		});
		Driver.SendLogServer(3926, "邀请入会", new object[0]);
	}

	/// <summary>
	/// Copies the member count and the maximum member count into the cached ClubInfo, then fires
	/// club_info_data_updated. The notice is dropped if no club info has been received yet.
	/// </summary>
	private static void Rec_notify_gangcount(rec_notify_gangcount data)
	{
		if (Singleton<ClubModel>.Instance.ClubInfo != null)
		{
			Singleton<ClubModel>.Instance.ClubInfo.nGangInf.nMemCount = data.nCount;
			Singleton<ClubModel>.Instance.ClubInfo.nGangInf.nMaxMemCount = data.nMaxCount;
			GameDispatcher.Dispatch("club_info_data_updated");
		}
	}

	private static void Rec_notify_ganginvite(rec_notify_ganginvite data)
	{
		// Builds an INVITE_CLUB mini link from the club ID and inviter ID. It embeds the link in a
		// message with format slots {0} link, {1} inviter name and {2} club name, and posts it
		// through MockRecMsg on the club channel, so the player can apply from chat.
		string arg = ChatModel.EncodeMiniLink(ELinkType.INVITE_CLUB, new object[]
		{
			data.nGangID,
			data.nPlayerID
		});
		string content = string.Format("{1}邀请您加入{2}俱乐部<color=#4d9400><a={0}>申请加入</a></color>", arg, data.nPlayerName, data.nGangName);
		Singleton<ChatModel>.Instance.MockRecMsg(content, 0uL, EChatChannel.CLUB, null, 0u, 0uL, null, -1, 0, 0);
	}

	private static void Rec_notify_quitgang(rec_notify_quitgang data)
	{
		TipsManager.Instance.showTips(string.Format("【{0}】退出俱乐部!", MyUtil.FomatStringColor(data.nName, "#ee5c63")), default(Vector4), default(Vector2));
	}

	/// <summary>
	/// Resets ID, name and duty to none, then shows a tip. If the club panel is open, it closes it
	/// and pops the join panel in its place.
	/// </summary>
	private static void Rec_notify_gang_disband(rec_notify_gang_disband data)
	{
		ClubModel.ClubId = 0uL;
		ClubModel.ClubName = "";
		ClubModel.ClubDuty = EnumClubDuty.none;
		TipsManager.Instance.showTips(string.Format("您所在的【{0}】俱乐部已解散!", MyUtil.FomatStringColor(data.nGangName, "#ee5c63")), default(Vector4), default(Vector2));
		if (UIManager.IsOpen<PanelClub>())
		{
			UIManager.GetPanel<PanelClub>().HidePanel(false);
			UIManager.PopPanel<PanelClubJoin>(null, true, null, LayerType.POP, 0.75f);
		}
	}

	private static void Rec_gang_agree_apply(rec_gang_agree_apply data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode, false))
		{
			Driver.SendLogServer(3906, "接受申请并成功加入", new object[0]);
		}
	}

	/// <summary>
	/// Clears SelfQuit whatever code the reply carries.
	/// </summary>
	private static void Rec_quit_gang(rec_quit_gang data)
	{
		ClubModel.SelfQuit = false;
	}

	/// <summary>
	/// A pushed application notice always lights ClubApplyNew. SetBubble is called only when the
	/// bubble's state actually changes.
	/// </summary>
	private static void Rec_notify_gang_apply_msg(rec_notify_gang_apply_msg data)
	{
		bool flag = true;
		if (flag != BubbleManager.HasBubble("ClubApplyNew"))
		{
			BubbleManager.SetBubble("ClubApplyNew", flag, true);
		}
	}

	/// <summary>
	/// Sets ClubApplyNew to the server's flag, where nonzero means applications are waiting. The
	/// bubble is touched only on a good code and a changed state.
	/// </summary>
	private static void Rec_have_gang_apply_msg(rec_have_gang_apply_msg data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode, false))
		{
			bool flag = data.nHaveMsg != 0;
			if (flag != BubbleManager.HasBubble("ClubApplyNew"))
			{
				BubbleManager.SetBubble("ClubApplyNew", flag, true);
			}
		}
	}

	/// <summary>
	/// Stores the new club ID and makes the player leader. The club name is not set here.
	/// </summary>
	private static void Rec_create_gang(rec_create_gang data)
	{
		ClubModel.ClubId = (ulong)data.nGangID;
		ClubModel.ClubDuty = EnumClubDuty.leader;
	}

	/// <summary>
	/// ClubInfo is replaced only on a good code, so a failed query keeps the previous data.
	/// </summary>
	private static void Rec_gang_info(rec_gang_info data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode, true))
		{
			Singleton<ClubModel>.Instance.ClubInfo = data;
		}
	}

	private static void Rec_join_gang(rec_join_gang data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode, true))
		{
			if (data.nInvite == 1)
			{
				TipsManager.Instance.showTips("已经确认邀请", default(Vector4), default(Vector2));
			}
			else
			{
				TipsManager.Instance.showTips("已经发起申请", default(Vector4), default(Vector2));
			}
		}
	}

	/// <summary>
	/// On success, writes the new name into both ClubInfo and playerData. When the configured cost
	/// list starts with 9, its second entry is subtracted from the club fund locally. Example: a
	/// cost list of [9, 500] lowers nFund by 500.
	/// </summary>
	private static void Rec_change_gang_name(rec_change_gang_name data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode, true))
		{
			Singleton<ClubModel>.Instance.ClubInfo.nGangInf.nGangName = data.nGangName;
			ClubModel.ClubName = data.nGangName;
			List<int> clubChangeNameCost = Configtb_system_param.ClubChangeNameCost;
			if (clubChangeNameCost[0] == 9)
			{
				Singleton<ClubModel>.Instance.ClubInfo.nGangInf.nFund -= clubChangeNameCost[1];
			}
			GameDispatcher.Dispatch("club_info_data_updated");
		}
	}

	private static void Rec_change_gang_notice(rec_change_gang_notice data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode, true))
		{
			Singleton<ClubModel>.Instance.ClubInfo.nGangInf.nGangNotice = data.nGangNotice;
			GameDispatcher.Dispatch("club_info_data_updated");
		}
	}

	private static void Rec_notify_gang_refuse_apply(rec_notify_gang_refuse_apply data)
	{
		TipsManager.Instance.showTips(string.Format("【{0}】俱乐部拒绝了您的申请！", MyUtil.FomatStringColor(data.nName, "#ee5c63")), default(Vector4), default(Vector2));
	}

	/// <summary>
	/// Compares the pushed state with the current fields before overwriting them. An ID going from
	/// nonzero to 0 without SelfQuit counts as a kick. An ID going from 0 to nonzero counts as a
	/// join. The same ID and name with a duty code shows a promotion or demotion tip. These checks
	/// must run before the assignments further down.
	/// </summary>
	private static void Rec_notify_change_ganginfo(rec_notify_change_ganginfo data)
	{
		if (ClubModel.ClubId != 0uL && data.nGangID == 0uL && !ClubModel.SelfQuit)
		{
			TipsManager.Instance.showTips("您被踢出俱乐部", default(Vector4), default(Vector2));
			BasePanel panel = UIManager.GetPanel<PanelClub>();
			if (panel != null)
			{
				panel.HidePanel(false);
			}
		}
		else
		{
			if (ClubModel.ClubId == 0uL && data.nGangID != 0uL)
			{
				// On a join, the handler shows a tip and lights ClubApplyAgree. It then swaps the
				// join and create panels for the club panel on tab 1 and posts a greeting on chat
				// channel 5.
				TipsManager.Instance.showTips(string.Format("成功加入【{0}】俱乐部！", MyUtil.FomatStringColor(data.nGangName, "#ee5c63")), default(Vector4), default(Vector2));
				bool flag4 = true;
				if (flag4 != BubbleManager.HasBubble("ClubApplyAgree"))
				{
					BubbleManager.SetBubble("ClubApplyAgree", flag4, true);
				}
				BasePanel panel2 = UIManager.GetPanel<PanelClubJoin>();
				if (panel2 != null)
				{
					panel2.HidePanel(false);
					UIManager.ShowPanel<PanelClub>(new object[]
					{
						1
					});
					// The create panel is closed only inside this branch, that is, when the join
					// panel was found.
					panel2 = UIManager.GetPanel<PanelClubCreate>();
					if (panel2 != null)
					{
						panel2.HidePanel(false);
					}
				}
				if (PlayerSystem.playerData != null)
				{
					Singleton<ChatModel>.Instance.Req_send_chat(new CDChatMsg
					{
						channel = 5,
						content = string.Format("大家好，我是{0}！", PlayerSystem.playerData.nNick)
					}, null);
				}
			}
			else
			{
				if (ClubModel.ClubId == data.nGangID && ClubModel.ClubName == data.nGangName)
				{
					// The duty 1 tip appears only if the player was not already leader. Duties 2
					// and 10 show their tips whatever the previous duty was.
					if (data.nDuty == 1 && ClubModel.ClubDuty != EnumClubDuty.leader)
					{
						TipsManager.Instance.showTips("您被任命为会长", default(Vector4), default(Vector2));
					}
					else
					{
						if (data.nDuty == 2)
						{
							TipsManager.Instance.showTips("您被任命为副会长", default(Vector4), default(Vector2));
						}
						else
						{
							if (data.nDuty == 10)
							{
								TipsManager.Instance.showTips("您被降为普通成员", default(Vector4), default(Vector2));
							}
						}
					}
				}
			}
		}
		// From here on, the player fields hold the pushed values, so every later check sees the
		// new state.
		ClubModel.ClubDuty = (EnumClubDuty)data.nDuty;
		ClubModel.ClubId = data.nGangID;
		ClubModel.ClubName = data.nGangName;
		GameDispatcher.Dispatch("club_change_deal");
		if (ClubModel.ClubId == 0uL && data.nGangID != 0uL)
		{
			PanelHallChat panel3 = UIManager.GetPanel<PanelHallChat>();
			if (panel3 != null && panel3.IsOpen())
			{
				panel3.ChangeChatPanel();
			}
		}
		// A club ID of 0 after the update resets the player's nActivity to 0.
		if (ClubModel.ClubId == 0uL)
		{
			PlayerSystem.playerData.nActivity = 0;
		}
	}

	/// <summary>
	/// leader maps to the leader title and secLeader to the vice-leader title. Every other duty,
	/// none included, gets the member title.
	/// </summary>
	public static string GetClubDutyName(EnumClubDuty duty)
	{
		string result = "成员";
		EnumClubDuty enumClubDuty = duty;
		EnumClubDuty enumClubDuty2 = enumClubDuty;
		if (enumClubDuty2 != EnumClubDuty.leader)
		{
			if (enumClubDuty2 == EnumClubDuty.secLeader)
			{
				result = "副会长";
			}
		}
		else
		{
			result = "会长";
		}
		return result;
	}

	/// <summary>
	/// Performs the same reset as the disband handler, but with no tip and no panel changes.
	/// </summary>
	public static void ClearPersonClubInfo()
	{
		ClubModel.ClubDuty = EnumClubDuty.none;
		ClubModel.ClubId = 0uL;
		ClubModel.ClubName = "";
	}

	/// <summary>
	/// Returns false when there is no player data. Below the configured open level it also shows a
	/// tip naming that level. Example: with a limit of 10, level 9 gives false and a tip, while
	/// level 10 gives true.
	/// </summary>
	public static bool CheckOpen()
	{
		bool result;
		if (PlayerSystem.playerData == null)
		{
			result = false;
		}
		else
		{
			int nState = Configtb_system_param.ClubOpenLevelLimit;
			if (PlayerSystem.playerData.nLevel < nState)
			{
				TipsManager.Instance.showTips(string.Format("{0}级开启俱乐部", nState), default(Vector4), default(Vector2));
				result = false;
			}
			else
			{
				result = true;
			}
		}
		return result;
	}

	public static bool CheckEnterClub(int clubId, int clubName)
	{
		return true;
	}
}
