/*
 * Wraps a server shop entry together with its mall config row and tracks when the entry expires.
 * The expiry stamp is the current time plus the entry's remaining duration. It is set in the
 * constructor and again when UpdateData receives a new duration.
 */
using protobuf;
using UnityEngine;

/// <summary>
/// 商品数据
/// </summary>
public class CDShopItem
{
    private CShopInf _data;
    private Configtb_mallLine _info;

    private int _invalid_stamp; // 有效时间戳

    public CDShopItem(CShopInf data, Configtb_mallLine info)
    {
        _data = data;
        _info = info;

        // Example: now 1000 with nuseDate 60 gives 1060. A nuseDate of zero or less stores 0.
        _invalid_stamp = _data.nuseDate > 0 ? (TimeUtil.GetNowTimeStamp() + _data.nuseDate) : 0;
    }

    public CShopInf data
    {
        get
        {
            return _data;
        }
    }

    public Configtb_mallLine info
    {
        get { return _info; }
    }

    public int code
    {
        get { return _data.nID; }
    }

    public int item_code
    {
        get { return _data.nItemID; }
    }

    public int invalid_stamp
    {
        get { return _invalid_stamp; }
    }

    public void UpdateData(bool buy, int state, int cd = -1)
    {
        _data.nBuy = buy;
        _data.nUse = state == 1;
        // The default cd of -1 leaves both the duration and the stamp unchanged, while cd 0 resets
        // both to 0.
        if (cd >= 0)
        {
            _data.nuseDate = cd > 0 ? cd : 0;
            _invalid_stamp = _data.nuseDate > 0 ? (TimeUtil.GetNowTimeStamp() + _data.nuseDate) : 0;
        }
    }

}
