/*
 * Runs the tutorial as a chain of numbered steps read from the guide config table. Static state
 * holds the current step id, the step instances still running, and the ids completed since the
 * last restart. DoNextGuide advances the id, ends older steps whose EndId window has passed, and
 * creates the subclass named by the line's Type. A step then finishes by timer when Time is
 * positive, chains the next step at once when Time is negative, or waits for CompleteGuide when
 * Time is zero. Init must run first because every step lookup reads the table it loads, and
 * UpdateDriver must be called repeatedly to drive running steps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Subclasses supply DoGuide to show a step, EndGuide to remove it, and Update for the work done on
/// each UpdateDriver call. A new instance is made for each step and dropped when it ends.
/// </summary>
abstract class BaseGuide
{
    /// <summary>
    /// Id of the step most recently started. DoNextGuide pre-increments it, so callers set it one
    /// below the step they want.
    /// </summary>
    static int m_curGuideId = 0;
    static Configtb_guide m_configGuide;
    static List<BaseGuide> m_guideList;

    protected static List<int> m_completeGuideIdList;

    protected Configtb_guideLine m_config;
    public Configtb_guideLine Config { get { return m_config; } }

    protected abstract void DoGuide();
    protected abstract void EndGuide();
    protected abstract void Update();

    public static void Init()
    {
        m_configGuide = ConfigManager.GetConfig<Configtb_guide>();
        m_guideList = new List<BaseGuide>();
        m_completeGuideIdList = new List<int>();
    }

    public static void StartGuideFrom(int guideId)
    {
        DestroyGuide(false);
        // Example: StartGuideFrom(10) sets 9 here, and DoNextGuide then starts step 10.
        m_curGuideId = guideId-1;
        if(m_guideList == null) m_guideList = new List<BaseGuide>();
        else m_guideList.Clear();
        if (m_completeGuideIdList == null) m_completeGuideIdList = new List<int>();
        else m_completeGuideIdList.Clear();
        DoNextGuide();
    }

    // 开始新的章节
    public static void StartChapterName(string name)
    {
        // Starts from the first line whose ChapterNameStart matches. No match leaves guiding as it
        // is.
        for (int i = 0; i < m_configGuide.m_dataArr.Length; i++)
        {
            Configtb_guideLine line = m_configGuide.m_dataArr[i];
            if (line.ChapterNameStart == name)
            {
                StartGuideFrom(line.GuideId);
                return;
            }
        }
    }

    public static void DestroyGuide(bool sendLog = true)
    {
        if (sendLog)
        {
            Logger.Log("新手指引步骤id:" + 60);
        }
        // Ends every running step, cancels its pending CompleteGuide timeout and clears its
        // config, so a late CompleteGuide returns at its null check. Afterwards both lists are
        // null, and IsGuiding is false unless PanelGuideAsk is open.
        if (m_guideList != null)
        {
            for (int i = 0; i < m_guideList.Count; i++)
            {
                m_guideList[i].EndGuide();
                TimerManager.RemoveTimeOut(m_guideList[i].CompleteGuide);
                m_guideList[i].m_config = null;
            }
        }
        m_guideList = null;
        m_completeGuideIdList = null;

        ResetTag();
    }

    public static bool IsGuiding()
    {
        return (m_guideList != null && m_guideList.Count > 0) || UIManager.IsOpen<PanelGuideAsk>();
    }

    public static void ResetTag()
    {
        GuideManager.m_isEnterBattle = false;

        var mp = MainPlayer.singleton;

    }

    void TryLimitOperation()
    {
        if (m_config == null) return;

        var mp = MainPlayer.singleton;
    }

    public void CompleteGuide()
    {
        // Guards a step already ended by EndGuide or DestroyGuide.
        if (m_config == null)
            return;
        // Cancels the timer, so a step finished by another path is not completed a second time.
        if (m_config.Time > 0)
            TimerManager.RemoveTimeOut(CompleteGuide);
        if ((m_config.LogEventId != 0 && !GuideManager.HasGuided()) ||
            (m_config.LogEventId == 3523 && PlayerSystem.playerData.nExp == 0))//解决"首次登录"和"创建角色"时机不同的问题
        {
            Logger.Log("新手指引步骤id:" + m_config.LogEventId);
            PlayerSystem.SendLogEvent(m_config.LogEventId);
        }

        //已完成的章节，记录一下。防止中断之后指引被覆盖无法重头开始。
        if (m_config.ChapterComplete.Length > 0 && !GuideManager.IsGuideFinish())
        {
            // ChapterComplete is read as a pair, the from-chapter then the to-chapter, so a
            // non-empty array needs two entries. The saved chapter moves forward only when it
            // equals the first entry.
            if (GlobalConfig.clientValue.guideChapterName == m_config.ChapterComplete[0])
            {
                GlobalConfig.clientValue.guideChapterName = m_config.ChapterComplete[1];
            }
            GlobalConfig.SaveClientValue("guideChapterName");
            Logger.Log("保存指引进度：" + GlobalConfig.clientValue.guideChapterName);
        }
        // Time and id are copied first because EndGuide clears m_config.
        float time = m_config.Time;
        int id = m_config.GuideId;
        EndGuide(id);
        m_completeGuideIdList.Add(id);
        // An audio step with negative Time already chained the next step when it started, so it
        // must not advance the chain again.
        if (this is GuideAudio && time < 0)
        {
            return;
        }
        // Only the current step advances the chain. Completing an older step that is still running
        // just removes it.
        if (id == m_curGuideId)
        {
            DoNextGuide();
        }
    }

    public static void UpdateDriver()
    {
        if (m_guideList == null)
        {
            return;
        }
        // Walks backwards and rechecks the bound because an Update call can complete steps and
        // shrink the list mid-loop.
        for (int i = m_guideList.Count - 1; i >= 0; i--)
        {
            if (i < m_guideList.Count)
            {
                // Panels listed in ClosePanel are hidden on every call while the step runs.
                for (int j = 0; j < m_guideList[i].Config.ClosePanel.Length; j++)
                {
                    UIManager.HidePanel(m_guideList[i].Config.ClosePanel[j]);
                }
                m_guideList[i].Update();
            }
        }
    }

    public static int CurGuideId { get { return m_curGuideId; } }

    public static void TryContinueGuide()
    {
        if (IsGuiding()) return;
        // Decremented so DoNextGuide restarts the same step id. Nothing starts if DestroyGuide has
        // nulled the lists, because DoGuide returns early.
        --m_curGuideId;
        DoNextGuide();
    }

    static void DoNextGuide()
    {
        ++m_curGuideId;
        Configtb_guideLine config = m_configGuide.GetLine(m_curGuideId);
        // Past the last line, the whole guide is torn down and the teardown is logged.
        if (config == null)
        {
            DestroyGuide();
            return;
        }
        // Older steps are closed before the new one is created.
        TryEndGuide();
        switch (config.Type)
        {
            case GuideType.Panel:
                DoGuide<GuidePanel>(config);
                break;
            case GuideType.Image:
                DoGuide<GuideImage>(config);
                break;
            case GuideType.UIEffect:
                DoGuide<GuideUIEffect>(config);
                break;
            case GuideType.Tip:
                DoGuide<GuideTip>(config);
                break;
            case GuideType.TipPanel:
                DoGuide<GuideTipPanel>(config);
                break;
            case GuideType.Arrow:
                DoGuide<GuideArrow>(config);
                break;
            case GuideType.CreateObject:
                DoGuide<GuideCreate>(config);
                break;
            case GuideType.EnterBattle:
                DoGuide<GuideEnterBattle>(config);
                break;
            case GuideType.ExitBattle:
                DoGuide<GuideExitBattle>(config);
                break;
            case GuideType.Wait:
                DoGuide<GuideWait>(config);
                break;
            case GuideType.Audio:
                DoGuide<GuideAudio>(config);
                break;
            case GuideType.End:
                DoGuide<GuideEnd>(config);
                break;
            case GuideType.Click:
                DoGuide<GuideClick>(config);
                break;
            case GuideType.Check:
                DoGuide<GuideCheck>(config);
                break;
            case GuideType.TeachStep:
                DoGuide<GuideTeachStep>(config);
                break;
            default:
                // An unknown type starts nothing, so the chain stops at this id.
                Logger.Warning("未识别的指引类型：" + config.Type);
                break;
        }
    }

    static void DoGuide<T>(Configtb_guideLine config) where T : BaseGuide, new()
    {
        if (m_guideList == null)
        {
            return;
        }
        // A step id that is already running is not created twice.
        for (int i = 0; i < m_guideList.Count; i++)
        {
            if (m_guideList[i].m_config.GuideId == config.GuideId)
            {
                return;
            }
        }
        T temp = new T();
        temp.m_config = config;
        BaseGuide guide = temp;
        m_guideList.Add(guide);

        guide.DoGuide();
        guide.TryLimitOperation();
        // A negative Time starts the next step immediately, so several steps can run at once.
        if (config.Time > 0)
        {
            TimerManager.SetTimeOut(config.Time, guide.CompleteGuide);
        }
        else if (config.Time < 0)
        {
            DoNextGuide();
        }
    }

    static void TryEndGuide()
    {
        var cur_guide = m_configGuide.GetLine(m_curGuideId);
        // Ends each earlier step with a non-zero EndId once the current id reaches its id plus
        // EndId. Example: step 4 with EndId 3 is ended when step 7 starts.
        for (int i = 1; i < m_curGuideId; i++)
        {
            var gl = m_configGuide.GetLine(i);
            if (gl != null && gl.EndId != 0 && cur_guide.GuideId >= (gl.GuideId + gl.EndId))
                EndGuide(gl.GuideId);
        }
    }

    static void EndGuide(int guideId)
    {
        if (m_guideList == null)
        {
            return;
        }
        // Removes and ends only the first instance with this id. No match does nothing.
        for (int i = 0; i < m_guideList.Count; i++)
        {
            BaseGuide guide = m_guideList[i];
            if (guide.m_config.GuideId == guideId)
            {
                m_guideList.RemoveAt(i);
                guide.EndGuide();
                guide.m_config = null;
                break;
            }
        }
    }

    protected Transform GetTarget()
    {
        // Looks up Target by path and treats an inactive object as missing. It then tries the same
        // last name under the guide mask, so A/B/Btn falls back to
        // UGUIRootCanvas/loadingLayer/Guide_mask/Btn. Returns null when neither is found.
        GameObject temp = GameObject.Find(m_config.Target);
        Transform target = temp != null ? temp.transform : null;
        if (target != null && !target.gameObject.activeInHierarchy)
        {
            target = null;
        }
        if (target == null)
        {
            string[] pathName = m_config.Target.Split('/');
            temp = GameObject.Find("UGUIRootCanvas/loadingLayer/Guide_mask/" + pathName[pathName.Length - 1]);
            target = temp != null ? temp.transform : null;
        }
        return target;
    }
}
