/*
 * Keeps the player's package as a list of CDPackItem, each pairing the server item record with its
 * item config line and an absolute expiry stamp. Rec_get_package rebuilds the list, and
 * Rec_update_package adds, deletes or refreshes single items. Both recompute the "ToolsBouns"
 * bubble from items with nSta 2. Use and obtain replies change item states and send nOpt 3 update
 * messages built from the current item data. A mask passed to ReqData is consumed by the next
 * package reply and can trigger the renewal prompt in DoCheckRenew.
 */
using System;
using System.Collections.Generic;
using protobuf;
using UnityEngine;
using LitJson;

public class CDPackItem
{
    public CDPackItem(CPackageItemInf data)
    {
        // _data starts null so the first UpdateData call is always accepted.
        _data = null;
        UpdateData(data);
    }

    protobuf.CPackageItemInf _data;
    public protobuf.CPackageItemInf data { get { return _data; } }

    Configtb_itemLine _info;
    public Configtb_itemLine info { get { return _info; } }

    /// <summary>
    /// These fall back to "", 0 and UNKNOW when the item id has no config line, so such items all
    /// report code 0.
    /// </summary>
    public string name { get { return _info == null ? "" : _info.DispName; } }
    public int code { get { return _info == null ? 0 : _info.ID; } }
    public EItemCategory category { get { return _info == null ? EItemCategory.UNKNOW : (EItemCategory)_info.Type; } }

    #region  使用状态

    int _invalid_stamp;//失效时间
    public int invalid_stamp { get { return _invalid_stamp; } }

    #endregion

    public void UpdateData(protobuf.CPackageItemInf value)
    {
        // Once data is set, a record for a different item id is ignored.
        if (_data != null && _data.nItemID != value.nItemID)
            return;
        _data = value;
        _info = ConfigManager.GetConfig<Configtb_item>().GetLine(_data.nItemID);
        // The server's remaining seconds become an absolute stamp; for example, now 1000 and nTick
        // 60 give 1060. An nTick of 0 or less gives 0, meaning no stamp.
        _invalid_stamp = _data.nTick > 0 ? TimeUtil.GetNowTimeStamp() + _data.nTick : 0;
    }

    public void UpdateData(int num, int cd = -1)
    {
        _data.nCount = num;
        // The default cd of -1 leaves the tick and stamp untouched. A cd of 0 clears the stamp,
        // and a positive cd restarts it from now.
        if (cd >= 0)
        {
            _data.nTick = cd > 0 ? cd : 0;
            _invalid_stamp = _data.nTick > 0 ? TimeUtil.GetNowTimeStamp() + _data.nTick : 0; ;
        }
    }
}

public class PackageModel : Singleton<PackageModel>
{
    static int MAX_STACK_COUNT = 999;
    List<CDPackItem> _all_item_list = new List<CDPackItem>();
    //是否已经校验过背包
    uint _check_mask;
    //请求物品操作
    req_use_tool _cache_use_opt;

    public PackageModel()
    {

    }

    /// <summary>
    /// Matches on the config ID exposed as code and returns the first match, or null.
    /// </summary>
    public CDPackItem Find(int code)
    {
        CDPackItem ret = null;
        for (int i = 0; i < _all_item_list.Count; i++)
        {
            if (_all_item_list[i].code == code)
            {
                ret = _all_item_list[i];
                break;
            }
        }
        return ret;
    }

    /// <summary>
    /// Removes only the first item with that code and returns it, or null if none matches.
    /// </summary>
    public CDPackItem Delete(int code)
    {
        int index = -1;
        for (int i = 0; i < _all_item_list.Count; i++)
        {
            if (_all_item_list[i].code == code)
            {
                index = i;
                break;
            }
        }
        CDPackItem ret = null;
        if (index != -1)
        {
            ret = _all_item_list[index];
            _all_item_list.RemoveAt(index);
        }
        return ret;
    }

    public CDPackItem[] GetItemsByCategory(EItemCategory value = EItemCategory.UNKNOW, int sub_type = 0)
    {
        List<CDPackItem> ret = new List<CDPackItem>();

        for (int i = 0; i < _all_item_list.Count; i++)
        {
            // UNKNOW selects every category and a sub_type of 0 selects every subtype; both
            // filters must pass.
            if (value == EItemCategory.UNKNOW || _all_item_list[i].category == value)
            {
                if(sub_type == 0 || _all_item_list[i].info.SubType == sub_type)
                    ret.Add(_all_item_list[i]);
            }
        }
        return ret.ToArray();
    }

    //获取特定showType列表
    public CDPackItem[] GetItemsByShowType(int value)
    {
        List<CDPackItem> ret = new List<CDPackItem>();

        for (int i = 0; i < _all_item_list.Count; i++)
        {
            // A value of 0 returns every item.
            if (value == 0 || _all_item_list[i].info.show_type == value)
            {
                ret.Add(_all_item_list[i]);
            }
        }
        return ret.ToArray();
    }

    //检查是否拥有购买的商品
    public void DoCheckRenew()
    {
        if (null != _all_item_list)
        {
            // Any one of several conditions stops the check: an empty package, the day's "not
            // remind" cache flag, or a sign-reward panel that is logically open.
            if (_all_item_list.Count == 0)
                return;
            //当天不显示
            if (Singleton<ShareCacheData>.Instance.GetObjStr("mall_today_not_remind_renew") == "true")
                return;
            if (UIManager.HasPanel<PanelSignReward>() && UIManager.GetPanel<PanelSignReward>().IsLogicOpen())
                return;
            bool show = false;
            Configtb_mall mall = ConfigManager.GetConfig<Configtb_mall>();
            int time = TimeUtil.GetNowTimeStamp();
            for (int i = 0; i < _all_item_list.Count; ++i)
            {
                //找到配表上面可续费的道具
                Configtb_mallLine mallLine = mall.GetByItemID(_all_item_list[i].code);
                // Counts as renewable when its mall line has type 1, a non-zero renew_time, and an
                // expiry stamp within renew_time of now. For example, now 1000, renew_time 86400
                // and stamp 50000 qualify, because 50000 <= 87400.
                if (null != mallLine && mallLine.type == 1 && mallLine.renew_time != 0 && _all_item_list[i].invalid_stamp > 0 && _all_item_list[i].invalid_stamp <= time + mallLine.renew_time)
                {
                    show = true;
                    break;
                }
            }
            if(!show)
                return;
            UIManager.PopPanel<PanelMallRenew>(null, true, UIManager.GetPanel<PanelHallBattle>());
        }
    }

    #region ---sevice load---

    //检查背包中的订阅信息
    public void ReqData(uint mask)
    {
		// Only bit 0 of the mask is read, by Rec_get_package, to trigger DoCheckRenew.
		_check_mask = mask;
        ReqData();
    }

    public void ReqData()
    {
        NetLayer.Send(new req_get_package());
    }

    public void ReqUseTool(int code, int num, int ex = 0)
    {
        // The request is cached so Rec_use_tool can tell which tool and nParam the reply belongs
        // to. A second call before the reply replaces it.
        _cache_use_opt = new req_use_tool()
        {
            nToolID = code,
            nCount = num,
            nParam = ex,
        };
        NetLayer.Send(_cache_use_opt);
    }

    public void ReqGetToolBouns(int code)
    {
        NetLayer.Send(new req_obtain_tool { nToolID = code });
    }

    #endregion ---sevice load---

    #region ---service back---

    static void Rec_obtain_tool(rec_obtain_tool rmo)
    {
         if (!ProtoBufUtil.CheckNcode(rmo.nCode, true))
            return;

        //刷新物品
        CDPackItem item = Singleton<PackageModel>.Instance.Find(rmo.nToolID);
        if (item != null)
        {
            // Only items whose config Use is 4 are handled; their state becomes 3.
            if (item.info.Use != 4)
                return;
            item.data.nSta = 3;

            // The update message carries the remaining seconds, clamped at 0. With nOpt 3, it
            // takes the refresh path in Rec_update_package.
            NetLayer.MockRecProto(new rec_update_package { nItemID = item.code, nCount = item.data.nCount, nTick = Mathf.Max(item.invalid_stamp - TimeUtil.GetNowTimeStamp(), 0), nOpt = 3 });
            KeyValue<int,int>[] bouns = item.info.GetBouns();
            if (null != bouns)
            {
                // A null or empty bonus list shows no panel. Otherwise each key is converted to a
                // money type and its value becomes the count.
                if (bouns.Length == 0)
                    return;
                VoGetItem[] items = new VoGetItem[bouns.Length];
                for (int i = 0; i < bouns.Length; ++i)
                {
                    items[i] = new VoGetItem();
                    items[i].moneyType = ((EnumMallMoneyType)(bouns[i].key)).ToEnumMoney();
                    items[i].num = bouns[i].value;
                }
                UIManager.ShowGetItemPanel(items);
            }           
        }
    }

    static void Rec_use_tool(rec_use_tool rmo)
    {
        if (!ProtoBufUtil.CheckNcode(rmo.nCode, true))
            return;
        if (Singleton<PackageModel>.Instance._cache_use_opt == null)
            return;
        req_use_tool opt = Singleton<PackageModel>.Instance._cache_use_opt;
        // The cache is cleared before use, so a repeated reply finds nothing and returns.
        Singleton<PackageModel>.Instance._cache_use_opt = null;

        //特殊处理
        CDPackItem item = Singleton<PackageModel>.Instance.Find(opt.nToolID);
        if (item == null)
            return;
        if (item.category == EItemCategory.HEAD_ICON)
        {
            // Uses the third dash-separated field of nExt as the icon id; for example, "a-b-7"
            // sets icon 7.
            string[] strs = rmo.nExt.Split('-');
            PlayerSystem.playerData.nIcon = uint.Parse(strs[2]);
        }
        else if(item.category == EItemCategory.LANGUAGE)
        {
            // An nParam of 1 resets the voice to 0; otherwise the voice becomes this item's config
            // ID.
            if (opt.nParam == 1)
            {
                PlayerSystem.playerData.nVoice = 0;
            }
            else
            {
                PlayerSystem.playerData.nVoice = item.info.ID;              
            }
        }

        //刷新物品状态和描述
        if (item.info.Use == 1)
        {
            // For Use 1 items, nParam 1 means stop using. Otherwise, the first other item of the
            // same category with state 1 is set to 0, and this item becomes state 1.
            if (opt.nParam == 1)
            {
                TipsManager.Instance.showTips("停止使用成功");
                item.data.nSta = 0;
            }
            else
            {
                TipsManager.Instance.showTips("使用成功");
                //关掉之前同类型打开的物品
                CDPackItem[] items = Singleton<PackageModel>.Instance.GetItemsByCategory(item.category);
                for (int i = 0; i < items.Length; i++)
                {
                    if (items[i].code != item.code && items[i].data.nSta == 1)
                    {
                        items[i].data.nSta = 0;
                        NetLayer.MockRecProto(new rec_update_package { nItemID = items[i].code, nCount = items[i].data.nCount, nTick = Mathf.Max(items[i].invalid_stamp - TimeUtil.GetNowTimeStamp(), 0), nOpt = 3 });
                        break;
                    }
                }
                item.data.nSta = 1;
            }
            // The used item's refreshed state is sent as an nOpt 3 update in both the stop and
            // start cases.
            NetLayer.MockRecProto(new rec_update_package { nItemID = item.code, nCount = item.data.nCount, nTick = Mathf.Max(item.invalid_stamp - TimeUtil.GetNowTimeStamp(), 0), nOpt = 3 });
        }
        else if (item.info.Use == 2)
        {
            TipsManager.Instance.showTips("合成成功");
        }
        else
        {
            TipsManager.Instance.showTips("使用成功");
        }
    }

    static void Rec_update_package(rec_update_package rmo)
    {
        CDPackItem item = null;
        // nOpt 2 adds a new item and 1 deletes by id. Any other value updates count and tick on an
        // existing item; an unknown id does nothing.
        if (rmo.nOpt == 2)
        {
            CPackageItemInf data = new CPackageItemInf()
            {
                nItemID = rmo.nItemID,
                nCount = rmo.nCount,
                nTick = rmo.nTick,
                nSta = rmo.nSta,
            };
            item = new CDPackItem(data);
            Singleton<PackageModel>.Instance._all_item_list.Add(item);
        }
        else if (rmo.nOpt == 1)
        {
            item = Singleton<PackageModel>.Instance.Delete(rmo.nItemID);
        }
        else
        {
            item = Singleton<PackageModel>.Instance.Find(rmo.nItemID);
            if (item != null)
            {
                item.UpdateData(rmo.nCount, (int)rmo.nTick);
            }
        }

        // Only changes to Use 4 items recompute the bubble. It shows when any item in the list has
        // state 2, and it is set only when it differs from the current bubble.
        if (item != null && item.info.Use == 4)
        {
            bool now_show = false;
            CDPackItem temp_item = null;
            for (int i = 0; i < Singleton<PackageModel>.Instance._all_item_list.Count; i++)
            {
                temp_item = Singleton<PackageModel>.Instance._all_item_list[i];
                if (!now_show && temp_item.data.nSta == 2)
                    now_show = true;
            }
            if (BubbleManager.HasBubble("ToolsBouns") != now_show)
                BubbleManager.SetBubble("ToolsBouns", now_show, true);
        }
    }

    static void Rec_get_package(rec_get_package rmo)
    {
        // The mask is read and bit 0 cleared before the code check, so a failed reply still
        // consumes it. A mask of 3 becomes 2.
        uint mask = Singleton<PackageModel>.Instance._check_mask;
        Singleton<PackageModel>.Instance._check_mask |= 1u;
        Singleton<PackageModel>.Instance._check_mask ^= 1u;

        // The list is emptied even when the reply fails, which leaves the package empty in that
        // case.
        Singleton<PackageModel>.Instance._all_item_list.Clear();

        if (!ProtoBufUtil.CheckNcode(rmo.nCode, true))
            return;

        int now_time = TimeUtil.GetNowTimeStamp();
        int min_next_time = 0;
        CDPackItem item = null;
        bool now_show = false;

        for (int i = 0; i < rmo.nPackageInf.Count; i++)
        {
            item = new CDPackItem(rmo.nPackageInf[i]);

            Singleton<PackageModel>.Instance._all_item_list.Add(item);
            if (item.invalid_stamp > now_time)
            {
                // Tracks the earliest stamp still in the future, with 0 meaning none so far. For
                // example, at now 1000, stamps 1100 and 1050 leave 1050.
                if (item.invalid_stamp < min_next_time || min_next_time == 0)
                    min_next_time = item.invalid_stamp;
            }
            //计算气泡
             if (!now_show && item.data.nSta == 2)
                now_show = true;
        }
        if (BubbleManager.HasBubble("ToolsBouns") != now_show)
            BubbleManager.SetBubble("ToolsBouns", now_show, true);

        //到状态失效时候，要覆新
        TimerManager.RemoveTimeOut(Singleton<PackageModel>.Instance.ReqData);
        if (min_next_time > 0)
        {
            Logger.Log("[PackageModel]: 设置延时刷新背包数据, delay={0}秒", min_next_time - now_time);
            TimerManager.SetTimeOut(min_next_time - now_time + 3f, Singleton<PackageModel>.Instance.ReqData);
        }

        // The renewal check runs only if the consumed mask had bit 0 set and the day's "not
        // remind" flag is not set.
        if ((mask & 1) != 0 && Singleton<ShareCacheData>.Instance.GetObjStr("mall_today_not_remind_renew") != "true")
        {
            Singleton<PackageModel>.Instance.DoCheckRenew();
        }   
    }
    #endregion --service back--
}
