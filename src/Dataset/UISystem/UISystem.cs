/*
 * Handles the return after a match ends or after a new login. Both paths clear the game data,
 * destroy every panel, collect resources and rebuild from the background panel. After a match the
 * flow may go back to a team room, re-enter a table of the same mode, or open the stage or hall
 * panels. Two helpers sit alongside: one broadcasts a resource-view refresh, with a flying effect
 * when asked, and one tells the player that buying diamonds is unsupported.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class UISystem
{
    public static void Init()
    {
        // The settle-end event is registered both without and with a resource array, so either
        // form of dispatch reaches OnSettleEnd. Init must run before these events fire.
        GameDispatcher.AddEventListener("login_sucess", OnLoginSucess);
        GameDispatcher.AddEventListener("ui_settle_end", OnSettleEndNormal);
        GameDispatcher.AddEventListener<VoResInfo[]>("ui_settle_end", OnSettleEnd);
    }

    static void OnSettleEndNormal()
    {
        OnSettleEnd();
    }

    //结算时，点击继续按钮
    static void OnSettleEnd(VoResInfo[] resArray = null)
    {
        // Teardown comes first, so the panels opened below start on cleared game data and a fresh
        // panel set.
        WorldManager.singleton.clearGameData(true);

        Singleton<ChatModel>.Instance.Clear(56u); 
        AudioManager.StopUISoundLoop();
        UIManager.DestroyAllPanel();
        ResourceManager.GarbageCollect();

        UIManager.PopRootPanel<PanelBackground>();
        AudioManager.SetListener(null);

        AudioManager.StopBgMusic();
        AudioManager.PlayBgMusic("Hall_1");

        // A pending return to the team room takes priority over every other destination, and the
        // flag is consumed here.
        if (Singleton<RoomModel>.Instance.return_team)
        {
            Singleton<RoomModel>.Instance.return_team = false;
            PanelTeamRoom.OpenView();
            WorldManager.IsAutoChange = false;
            return;
        }

        // An automatic table change applies only when no bad-action type is set. Free mode enters
        // directly and falls back to the hall on failure. Team and stage enter and then, 0.5
        // seconds later, create a team only if IsAutoChange is still set, so clearing it in
        // between cancels the request.
        if (WorldManager.IsAutoChange && WorldManager.BadActionType == EnumBadActionType.none)
        {
            Driver.SendLogServer(3941, "换桌功能");
            switch (WorldManager.GameMode)
            {
                case EnumGameMode.free:
                    {
                        // Only the last two decimal digits of the config id are passed, so id 1203
                        // gives 3.
                        if (!WorldManager.CheckEnterGameMode(EnumGameMode.free, null, false, "", "", false, WorldManager.CfgGame.id % 100, 0))
                        {
                            ExitBattleBackHall(resArray);
                        }
                        WorldManager.IsAutoChange = false;
                    }
                    break;
                case EnumGameMode.team:
                    {
                        if (WorldManager.CheckEnterGameMode(EnumGameMode.team, null, false, "", "", true, WorldManager.CfgGame.id % 100, 0))
                        {
                            TimerManager.SetTimeOut(0.5f, () =>
                            {
                                if (WorldManager.IsAutoChange)
                                {
                                    Singleton<RoomModel>.Instance.ReqCreateTeam(WorldManager.CfgGame.id % 100, EnumGameMode.team);
                                }
                            }, false);
                        }
                        else
                        {
                            ExitBattleBackHall(resArray);
                        }
                    }
                    break;
                case EnumGameMode.stage:
                    {
                        if (WorldManager.CheckEnterGameMode(EnumGameMode.stage, null, false, "", "", true, 1, 0))
                        {
                            TimerManager.SetTimeOut(0.5f, () =>
                            {
                                if (WorldManager.IsAutoChange)
                                {
                                    Singleton<RoomModel>.Instance.ReqCreateTeam(0, EnumGameMode.stage);
                                }
                            }, false);
                        }
                        else
                        {
                            ExitBattleBackStage();
                        }
                    }
                    break;
            }
        }
        else if (WorldManager.GameMode == EnumGameMode.stage)
        {
            ExitBattleBackStage();
        }
        else
        {
            ExitBattleBackHall(resArray);
        }
    }

    static void ExitBattleBackStage()
    {
        WorldManager.IsAutoChange = false;
        UIManager.ShowPanel<PanelStage>();
    }

    static void ExitBattleBackHall(VoResInfo[] resArray = null)
    {
        // Going back to the hall clears the auto change and passes the settlement resources to the
        // hall panel.
        WorldManager.IsAutoChange = false;

        UIManager.PopPanel<PanelHall>(resArray);
        UIManager.ShowPanel<PanelHallBattle>();

    }

    //重登录成功
    static void OnLoginSucess()
    {
        WorldManager.singleton.clearGameData(true);

        UIManager.DestroyAllPanel();
        ResourceManager.GarbageCollect();

        // The static hall flag is set before the hall panel is opened below.
        PanelHall.m_firstTimeLoad = true;

        UIManager.PopRootPanel<PanelBackground>();
        //抵制不良游戏 拒绝盗版游戏
        //注意自身保护 谨防受骗上当
        //适度游戏益脑 沉迷游戏伤身
        //合理安排时间 享受健康生活
        UIManager.PopPanel<PanelHall>(Application.isWebPlayer ? new object[] { "抵制不良游戏 拒绝盗版游戏\n注意自身保护 谨防受骗上当\n适度游戏益脑 沉迷游戏伤身\n合理安排时间 享受健康生活" } : null);
        UIManager.ShowPanel<PanelHallBattle>();
    }

    ///更新玩家钻石鲸币等
    public static void UpdateResViewByHand(bool isEffect = false, EnumMoney moneyType = EnumMoney.bean, int nums = 0, Vector3 fromPos = default(Vector3))
    {
        // With isEffect set, the type, amount and start position travel in a VoResInfo on the
        // effect event. Otherwise only a plain refresh is dispatched and the other arguments are
        // ignored.
        if (isEffect)
        {
            VoResInfo info = new VoResInfo() { fromPos=fromPos, moneyType = moneyType, num = nums };
            GameDispatcher.Dispatch("mainplayer_info_res_hand_update_with_effect", info);
        }
        else
        {
            GameDispatcher.Dispatch("mainplayer_info_res_hand_update");
        }
    }

    public static void ShowUnRechargeTips(bool panelTips = false)
    {
        // With panelTips the message appears as a two-button dialog whose consult button opens a
        // contact link; otherwise it is a short tip.
        if (panelTips)
        {
            UIManager.ShowTipPanel("你所使用的版本不支持购买钻石功能！", () =>
            {
                // The contact setting is split on commas and its last entry is opened as a URL, so
                // "a,b" opens "b". An empty last entry opens nothing.
                string[] strs = Configtb_system_param.OfficialContract.Split(',');
                int len = strs.Length;
                if (len > 0 && !string.IsNullOrEmpty(strs[len - 1]))
                {
                    Application.OpenURL(strs[len - 1]);
                }
            }, () =>
            {
                TipsManager.Instance.showTips("找官方QQ群管理员替换可购买版本");
            }, false, true, "咨询客服", "我知道了");
        }
        else
        {
            TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
        }
    }
}
