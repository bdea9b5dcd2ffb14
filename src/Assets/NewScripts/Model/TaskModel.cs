/*
 * Keeps the player's task list and daily sign-in state for the client, sends the matching
 * requests, and applies server replies through the static Rec_ methods, which all write into the
 * one singleton instance. Task replies rebuild or patch a dictionary of CDTask entries keyed by
 * task id, and each change ends by syncing the "TaskReward" bubble with whether any task has
 * status 2. Sign-in replies rebuild the day list, and claim replies mark days as claimed.
 * check_mask bits act as one-shot flags: a handler tests a bit, clears it, and only then runs its
 * extra step.
 */
using protobuf;
using System;
using System.Collections.Generic;
using System.Linq;

public class TaskModel : Singleton<TaskModel>
{
    /// <summary>
    /// Task id to entry; filled by Rec_get_task_list and patched by Rec_task_update.
    /// </summary>
    private Dictionary<int, CDTask> _task_map;
    public CSignInfo sign_data;
    /// <summary>check_mask 的位</summary>
    public enum CheckType : uint
    {
        /// <summary>
        /// The value is the bit itself, matching the literal 2 tested and cleared in
        /// Rec_get_login_reward_inf.
        /// </summary>
        sign = 2,   // 签到数据返回后首页是否弹出签到奖励
    }

    public uint check_mask;
    public int opt_cache;

    public TaskModel()
    {
        _task_map = new Dictionary<int, CDTask>();
    }

    /// <summary>
    /// Category 0 returns every type. Type 4 tasks are also filtered by VIP level, e.g. nVip 3 with
    /// info.value 5 leaves that task out.
    /// </summary>
    public List<CDTask> GetTaskList(int category = 0)
    {
        List<CDTask> ret = new List<CDTask>();
        foreach (CDTask cd in _task_map.Values)
        {
            if (category == 0 || category == cd.info.type)
            {
                if (cd.info.type == 4)
                {
                    if (PlayerSystem.playerData.nVip >= cd.info.value)
                    {
                        ret.Add(cd);
                    }
                }
                else
                {
                    ret.Add(cd);
                }
            }
        }

        return ret;
    }

    public void HandleLink(string value)
    {
        // Comma-separated link such as "match,team" or "mall,3"; a null or empty value acts as
        // "match".
        string[] arr = !string.IsNullOrEmpty(value) ? value.Split(',') : new string[1] { "match" };

        if (arr[0].ToLower() == "match")
        {
            // The task panel is hidden before the in-match check, so it closes even when only the
            // tip is shown.
            UIManager.HidePanel<PanelTask>();
            if (UIManager.IsOpen<PanelBattle>() || UIManager.IsOpen<PanelMatching>() || UIManager.IsOpen<PanelTeamRoom>())
            {
                TipsManager.Instance.showTips("你当前正在比赛当中");
                return;
            }
            // Any second part other than the team mode's name, or none at all, falls back to free
            // mode.
            if (arr.Length > 1 && arr[1].ToLower() == EnumGameMode.team.ToString())
            {
                UIManager.PopPanel<PanelSelectArea>(new object[] { EnumGameMode.team }, true);
            }
            else
            {
                UIManager.PopPanel<PanelSelectArea>(new object[] { EnumGameMode.free }, true);
            }
        }
        else if (arr[0].ToLower() == "mall")
        {
            UIManager.HidePanel<PanelTask>();
            if (UIManager.IsOpen<PanelBattle>() || UIManager.IsOpen<PanelMatching>() || UIManager.IsOpen<PanelTeamRoom>())
            {
                TipsManager.Instance.showTips("你当前正在比赛当中");
                return;
            }
            // The optional second part is parsed as an int and passed to the mall panel,
            // defaulting to 0.
            UIManager.ShowPanel<PanelMall>(new object[1] { arr.Length > 1 ? int.Parse(arr[1]) : 0 });
        }
        else
        {
            TipsManager.Instance.showTips("未实现的操作");
        }
    }

    /// <summary>
    /// Returns null for an unknown id.
    /// </summary>
    public CDTask GetTaskData(int id)
    {
        CDTask data = null;
        _task_map.TryGetValue(id, out data);
        return data;
    }

    private void CheckUpdateTaskStatus()
    {
        bool is_reward = false;
        foreach (CDTask cd in _task_map.Values)
        {
            if (cd.data.nSta == 2)
            {
                is_reward = true;
                break;
            }
        }

        // SetBubble is only called when the wanted state differs from the current one.
        if (is_reward != BubbleManager.HasBubble("TaskReward"))
        {
            BubbleManager.SetBubble("TaskReward", is_reward);
        }
    }

    public void ReqGetSignReward(int day)
    {
        NetLayer.Send(new req_fetch_login_reward { nDay = day });
    }

    public void ReqSignData()
    {
        NetLayer.Send(new req_get_login_reward_inf());
    }

    public void ReqData()
    {
        NetLayer.Send(new req_get_task_list());
    }

    public void ReqGetReward(int id)
    {
        // Records the id of the last reward request before sending it.
        opt_cache = id;
        NetLayer.Send(new req_get_task_award
        {
            nTaskID = id
        });
    }

    private static void Rec_fetch_login_reward(rec_fetch_login_reward rmo)
    {
        if (!ProtoBufUtil.CheckNcode(rmo.nCode) || Singleton<TaskModel>.Instance.sign_data == null)
        {
            return;
        }

        int count = 0;
        CSignInf inf = null;
        // Among claimable days, the one matching nDay becomes claimed and the rest are counted.
        // E.g. days 3 and 4 claimable and day 3 claimed gives count 1.
        for (int i = 0; i < Singleton<TaskModel>.Instance.sign_data.list.Count; ++i)
        {
            CSignInf data = Singleton<TaskModel>.Instance.sign_data.list[i];
            if (data.sta == 1) //可领
            {
                if (data.id == rmo.nDay)
                {
                    data.sta = 2; //已领
                    inf = data;
                }
                else
                {
                    ++count;
                }
            }
        }

        // No other claimable day remains, so a "sign_got_reward" flag is cached until the next
        // reset stamp.
        if (count == 0)
        {
            Singleton<ShareCacheData>.Instance.SetObjStr("sign_got_reward", "true", TimeUtil.GetNextResetStamp());
        }

        if (inf != null)
        {
            // The first reward element is cast to a mall money type and the second is passed along
            // with it.
            UIManager.ShowGetItemPanel(((EnumMallMoneyType)inf.info.reward[0]).ToEnumMoney(), inf.info.reward[1]);
        }
    }

    private static void Rec_get_login_reward_inf(rec_get_login_reward_inf rmo)
    {
        if (!ProtoBufUtil.CheckNcode(rmo.nCode))
        {
            return;
        }

        // The old mask is kept so the popup check below still sees bit 2 after it is cleared. E.g.
        // 3 | 2 = 3, then 3 ^ 2 = 1.
        uint old_mask = Singleton<TaskModel>.Instance.check_mask;
        Singleton<TaskModel>.Instance.check_mask |= 2; //二进制第二位
        Singleton<TaskModel>.Instance.check_mask ^= 2;

        CSignInf temp = null;

        if (rmo.nLoginReward != null)
        {
            Singleton<TaskModel>.Instance.sign_data = new CSignInfo();
            // Days are numbered from 1, and each status comes from the reply entry at the same
            // position.
            for (int i = rmo.nLoginReward.Count, j = 0; j < i; j++)
            {
                temp = new CSignInf(j + 1, rmo.nLoginReward[j]);
                Singleton<TaskModel>.Instance.sign_data.list.Add(temp);
            }
        }

        if ((old_mask & 2) != 0) //二进制第二位，首页是否弹出签到奖励
        {
            bool shows = false;
            for (int i = 0; i < Singleton<TaskModel>.Instance.sign_data.list.Count; ++i)
            {
                if (Singleton<TaskModel>.Instance.sign_data.list[i].sta == 1)
                {
                    shows = true;
                    break;
                }
            }

            if (shows)
            {
                // Pops the sign-in reward panel over the hall panel only when some day is still
                // claimable.
                UIManager.PopPanel<PanelSignReward>(null, true, UIManager.GetPanel<PanelHallBattle>());
            }
        }
    }

    private static void Rec_task_update(rec_task_update rmo)
    {
        CDTask data = null;
        for (int i = 0; i < rmo.nTaskInf.Count; ++i)
        {
            CTaskUpdateInf temp = rmo.nTaskInf[i];
            // nOpt 1 adds, 2 removes and 3 updates in place. Other values are ignored.
            // Dictionary.Add throws if the id is already present.
            if (temp.nOpt == 1)
            {
                Singleton<TaskModel>.Instance._task_map.Add(temp.nTaskID, new CDTask(new CTaskInf()
                {
                    nTaskID = temp.nTaskID,
                    nSta = temp.nSta,
                    nProce1 = temp.nProce1,
                    nProce2 = temp.nProce2
                }));
            }
            else if (temp.nOpt == 2)
            {
                Singleton<TaskModel>.Instance._task_map.Remove(temp.nTaskID);
            }
            else if (temp.nOpt == 3)
            {
                // An update for an id that is not in the map is dropped.
                Singleton<TaskModel>.Instance._task_map.TryGetValue(temp.nTaskID, out data);
                if (data != null)
                {
                    data.data.nSta = temp.nSta;
                    data.data.nProce1 = temp.nProce1;
                    data.data.nProce2 = temp.nProce2;
                }
            }
        }

        Singleton<TaskModel>.Instance.CheckUpdateTaskStatus();
    }

    private static void Rec_get_task_list(rec_get_task_list rmo)
    {
        // A full list replaces the map; a repeated id within the list makes Add throw.
        Singleton<TaskModel>.Instance._task_map.Clear();
        for (int i = 0; i < rmo.nTaskList.Count; ++i)
        {
            CDTask data = new CDTask(rmo.nTaskList[i]);
            Singleton<TaskModel>.Instance._task_map.Add(data.data.nTaskID, data);
        }

        // Bit 1 is a one-shot request to refresh the bubble after the next full list: it is
        // cleared here, then the refresh runs.
        if ((Singleton<TaskModel>.Instance.check_mask & 1) != 0) //二进制第一位
        {
            Singleton<TaskModel>.Instance.check_mask |= 1;
            Singleton<TaskModel>.Instance.check_mask ^= 1;
            Singleton<TaskModel>.Instance.CheckUpdateTaskStatus();
        }
    }
}

/// <summary>
/// Pairs the server's task state with its tb_task config row, looked up by task id.
/// </summary>
public class CDTask
{
    public CTaskInf data;
    public TDTask info;

    public CDTask(CTaskInf value)
    {
        UpdateData(value);
    }

    public void UpdateData(CTaskInf value)
    {
        data = value;
        // info is reloaded whenever data is replaced, so both always refer to the same task id.
        info = ConfigManager.GetConfig<Configtb_task>().GetLine(data.nTaskID);
    }
}

public class CSignInfo
{
    public List<CSignInf> list = new List<CSignInf>();
}

/// <summary>
/// One sign-in day: id is the 1-based day, sta is 1 when claimable and 2 once claimed, and info is
/// the tb_login_reward row for that day.
/// </summary>
public class CSignInf
{
    public TDLoginReward info;
    public int id;
    public int sta;

    public CSignInf(int iid, int stas)
    {
        id = iid;
        sta = stas;
        info = ConfigManager.GetConfig<Configtb_login_reward>().GetLine(id);
    }
}
