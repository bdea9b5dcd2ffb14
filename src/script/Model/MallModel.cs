/*
 * Sends shop-info and purchase requests and answers queries over the mall config. The queries
 * filter the mall lines with a predicate and return them sorted by order. The purchase reply
 * updates battle recording data when the bought item is of type 8.
 */
using System;
using System.Collections.Generic;
using protobuf;
public class CDMatchLog
{
    public ulong uid;
    public long time;
}

public class MallModel : Singleton<MallModel>
{
    #region ---sevice load---

    public void ReqData()
    {
        NetLayer.Send(new req_get_shop_inf());
    }

    /// <summary>
    /// Without an explicit uid, the purchase is made for the current player's PlayerUID.
    /// </summary>
    public void ReqBuyItem(int code, string uid = null)
    {
        if (uid == null)
            uid = PlayerSystem.PlayerUID;
        NetLayer.Send(new req_buy_tool() { nID = code, nUID = uid });
    }

    #endregion ---sevice load---

    /// <summary>
    /// 按售卖分类取商城配置(按order排序)
    /// </summary>
    public List<Configtb_mallLine> GetMallConfigBySaleType(EMallSaleCategory saleType)
    {
        return GetMallConfig(line => line.saleType == (int)saleType);
    }

    /// <summary>
    /// 按道具类型取商城配置(按order排序)
    /// </summary>
    public List<Configtb_mallLine> GetMallCofigByItemType(EnumItemType itemType)
    {
        var itemConfig = ConfigManager.GetConfig<Configtb_item>();
        // Mall lines whose itemId has no item config line are excluded.
        return GetMallConfig(line =>
        {
            Configtb_itemLine item = itemConfig.GetLine(line.itemId);
            return item != null && item.Type == (int)itemType;
        });
    }

    private List<Configtb_mallLine> GetMallConfig(Predicate<Configtb_mallLine> match)
    {
        var list = new List<Configtb_mallLine>();
        // A null config array yields an empty list rather than null.
        Configtb_mallLine[] lines = ConfigManager.GetConfig<Configtb_mall>().m_dataArr;
        if (lines == null)
            return list;
        for (int i = 0; i < lines.Length; i++)
        {
            if (match(lines[i]))
                list.Add(lines[i]);
        }
        // Sorts ascending by order. List.Sort is not stable, so lines with equal order may come
        // out in any relative order.
        list.Sort((a, b) => a.order.CompareTo(b.order));
        return list;
    }

    #region ---service back---
    static void Rec_buy_tool(rec_buy_tool data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode, false))
        {
            Configtb_mallLine mallLine = ConfigManager.GetConfig<Configtb_mall>().GetLine(data.nID);
            if (mallLine == null)
                return;
            Configtb_itemLine item_data = ConfigManager.GetConfig<Configtb_item>().GetLine(mallLine.itemId);
            if (item_data == null)
                return;
            // Only type 8 items in battle with game data present change anything here. SubType 1
            // adds the mall line's number to the recording count; any other subtype adds its date
            // to the remaining recording time.
            if (item_data.Type == 8)//录制点
            {
                if (UIManager.IsBattle() && WorldManager.singleton.gameData != null)
                {
                    if (item_data.SubType == 1)//次数
                        WorldManager.singleton.gameData.nRecordPointTimes += mallLine.number;
                    else
                        WorldManager.singleton.gameData.nRecordPointRemainTime += mallLine.date;
                    GameDispatcher.Dispatch("mall_buy_updated");
                }
            }
        }
    }
    #endregion --service back--

}
