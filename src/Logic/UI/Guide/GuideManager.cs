/*
 * Static entry point for the guide system. It forwards start, continue, destroy and per-frame
 * calls to BaseGuide and keeps per-device completion flags in PlayerPrefs. CheckGuided and
 * CheckTeamGuided read the flags through HasGuided and HasTeamGuided and start guide 1 or guide
 * 201 when needed. SetHasGuided and SetTeamHasGuided write the flags only once. Mini guides are
 * stored as one comma-terminated id string, and MiniGuideId tracks the one currently shown.
 */
using protobuf;
using System;
using UnityEngine;

public static class GuideManager
{
    public const int m_guideStageId = 10000;
    public const int m_guideEventLogId = 60;

    public static void Init()
    {
        BaseGuide.Init();
    }

    /// <summary>
    /// 获取是否开始新手指导
    /// </summary>
    public static void reqGuide(bool isStart = true)
    {
        // nOpt is 1 when the new-hand guide starts (from CheckGuided) and 2 when it ends (from
        // SetHasGuided).
        NetLayer.Send(new req_guide()
        {
            nOpt = isStart ? 1 : 2,
        });
    }

    /// <summary>
    /// 检测是否有指引
    /// </summary>
    public static void CheckGuided()
    {
        // Nothing happens while a guide is running or before player data exists. Otherwise an
        // unguided player starts at guide id 1, with log lines and a start request sent to the
        // server.
        if (IsGuiding())
        {
            return;
        }
        //需要直接开始指引的情况
        //AI，玩家数据为空
        if (PlayerSystem.playerData == null)
        {
            return;
        }
        if (!HasGuided())
        {
            Driver.SendLogServer(3501, "开始新手指引");
            StartGuideId(1);
            // The registration log id depends on whether the SDK channel is one of two specific
            // values.
            if (SdkManager.m_fnchannel == "4399_hldhs" || SdkManager.m_fnchannel == "4399_hldhs_cz")
            {
                Driver.SendLogServer(3940, "欢乐大话色注册");
            }
            else
            {
                Driver.SendLogServer(3939, "色子王用户注册");
            }
            reqGuide();
        }
    }

    /// <summary>
    /// 是否已经指引过了
    /// </summary>
    /// <returns>true指引过，false未指引</returns>
    public static bool HasGuided()
    {
        // GetInt yields 0 when the key is missing. Only an unflagged player with data and zero
        // nExp counts as unguided; a player with nExp 50 and no flag, or a state with no player
        // data, reads as guided.
        int mark = UnityEngine.PlayerPrefs.GetInt(PlayerSystem.GetNewHandSign);
        //没有指引过，又有角色。需要上报错误，假装没有角色
        if (mark == 0 && PlayerSystem.playerData != null && PlayerSystem.playerData.nExp == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 检测团队新手指引
    /// </summary>
    public static bool CheckTeamGuided()
    {
        // Returns true when no team guide needs starting, and false right after starting guide
        // 201. A running guide and missing player data both give true.
        if (IsGuiding())
        {
            return true;
        }
        //需要直接开始指引的情况
        //AI，玩家数据为空
        if (PlayerSystem.playerData == null)
        {
            return true;
        }
        if (!HasTeamGuided())
        {
            StartGuideId(201);
            return false;
        }
        return true;
    }

    /// <summary>
    /// 是否已经指引过团队模块了
    /// </summary>
    /// <returns>true指引过，false未指引</returns>
    public static bool HasTeamGuided()
    {
        // Unlike HasGuided there is no experience check: any player with data and no team flag
        // counts as unguided.
        int mark = UnityEngine.PlayerPrefs.GetInt(PlayerSystem.GetTeamGuideSign);
        //没有指引过，又有角色。需要上报错误，假装没有角色
        if (mark == 0 && PlayerSystem.playerData != null)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 是否已经指引过某个小指引
    /// </summary>
    public static bool HasMiniGuided(EnumMiniGuideId type)
    {
        // Mini guide ids are kept as one string of "id," entries, such as "3,5,", and type 5 is
        // found by searching for "5,".
        string mark = UnityEngine.PlayerPrefs.GetString(PlayerSystem.GetMiniTipSign, "");
        if (string.IsNullOrEmpty(mark))
        {
            return false;
        }
        if (mark.IndexOf((int)type + ",") != -1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否跳过新手指引
    /// </summary>
    public static bool HasNewHandSkip()
    {
        string mark = UnityEngine.PlayerPrefs.GetString(PlayerSystem.GetNewHandSkip, "");
        
        // Any non-empty stored value counts as skipped.
        return mark != "";
    }

    /// <summary>
    /// 点了跳过选项
    /// </summary>
    public static void SetNewHandSkip()
    {
        UnityEngine.PlayerPrefs.SetString(PlayerSystem.GetNewHandSkip, "true");
    }

    /// <summary>
    /// 清空小提示指引信息
    /// </summary>
    public static void ClearMiniGuided()
    {
        UnityEngine.PlayerPrefs.SetString(PlayerSystem.GetMiniTipSign, "");
    }

    /// <summary>
    /// 记录已经指引过小指引
    /// </summary>
    public static void SetMiniGuided(EnumMiniGuideId type, bool isEnd = false)
    {
        string miniTipName = PlayerSystem.GetMiniTipSign;
        string tip = UnityEngine.PlayerPrefs.GetString(miniTipName, "");
        // Appends without checking for an existing entry, so calling twice stores the id twice,
        // and HasMiniGuided still finds it. When isEnd is true, MiniGuideId is also reset to none.
        UnityEngine.PlayerPrefs.SetString(miniTipName, tip + (int)type + ",");
        if (isEnd)
        {
            MiniGuideId = EnumMiniGuideId.none;
        }
    }

    /// <summary>
    /// 记录已经指引
    /// </summary>
    public static void SetHasGuided(bool isSkip = false)
    {
        int mark = UnityEngine.PlayerPrefs.GetInt(PlayerSystem.GetNewHandSign);
        // Only the first call per device acts. It logs, records a skip if asked, tells the server
        // the guide ended and sets the flag to 1, so later calls do nothing.
        if (mark == 0)
        {
            if (isSkip)//跳过
            {
                Driver.SendLogServer(3503, "跳过新手指引");
                SetNewHandSkip();
            }
            Driver.SendLogServer(3502, "结束新手指引");
            reqGuide(false);
            UnityEngine.PlayerPrefs.SetInt(PlayerSystem.GetNewHandSign, 1);
        }
    }
    /// <summary>
    /// 记录已经团队模式指引过
    /// </summary>
    public static void SetTeamHasGuided(bool isSkip = false)
    {
        int mark = UnityEngine.PlayerPrefs.GetInt(PlayerSystem.GetTeamGuideSign);
        // Same once-only pattern as SetHasGuided, but with no end request to the server and no
        // skip flag.
        if (mark == 0)
        {
            if (isSkip)//跳过
            {
                Driver.SendLogServer(3928, "团队模式新手跳过");
            }
            UnityEngine.PlayerPrefs.SetInt(PlayerSystem.GetTeamGuideSign, 1);
        }
    }

    /// <summary>
    /// 开始指引
    /// </summary>
    public static void StartGuideId(int guideId)
    {
        WorldManager.ClearMandateCallTimes();
        UIManager.HidePanel<PanelCornerBox>();
        BaseGuide.StartGuideFrom(guideId);
    }

    /// <summary>
    /// 从指定章节名开始指引
    /// </summary>
    public static void StartChapterName(string name)
    {
        BaseGuide.StartChapterName(name);
    }

    /// <summary>
    /// 继续指引
    /// </summary>
    public static void TryContinueGuide()
    {
        BaseGuide.TryContinueGuide();
    }

    /// <summary>
    /// 销毁指引
    /// </summary>
    public static void DestroyGuide(bool sendLog = true)
    {
        BaseGuide.DestroyGuide(sendLog);
    }

    /// <summary>
    /// 重置被改变过的值
    /// </summary>
    public static void ResetTag()
    {
        BaseGuide.ResetTag();
    }

    /// <summary>
    /// 是否在指引中
    /// </summary>
    public static bool IsGuiding()
    {
        return BaseGuide.IsGuiding();
    }

    public static int CurGuideId()
    {
        return BaseGuide.CurGuideId;
    }

    public static void Update()
    {
        BaseGuide.UpdateDriver();
    }

    /// <summary>
    /// Set true by the enter-battle step and false by the exit-battle step.
    /// </summary>
    public static bool m_isEnterBattle = false;
    //判断是否指引完成的标志,一次性的即可
    public static bool IsGuideFinish()
    {
        // True only when the client config's chapter name is exactly "Finish".
        return GlobalConfig.clientValue.guideChapterName == "Finish";
    }

    public static bool ShowPanelGuideMini(EnumMiniGuideId enumGuide = EnumMiniGuideId.none)
    {
        return false;
    }
    /// <summary>
    /// 按类型隐藏PanelGuideMini
    /// </summary>
    public static void HidePanelGuideMiniByType(EnumMiniGuideId enumGuide)
    {
        // Acts only when the given type is the current one and the mini guide panel is open.
        if (MiniGuideId == enumGuide)
        {
            if (UIManager.IsOpen<PanelGuideMini>())
            {
                UIManager.GetPanel<PanelGuideMini>().ShowMiniGuide(0);
            }
        }
    }

    /// <summary>
    /// Reset to none by SetMiniGuided when isEnd is true, and compared in HidePanelGuideMiniByType.
    /// </summary>
    public static EnumMiniGuideId MiniGuideId = EnumMiniGuideId.none;
}
