using System;
using ProtoBuf;

namespace protobuf
{
    // 排行榜条目
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CRankInf")]
    public class CRankInf : global::ProtoBuf.IExtensible
    {
        public CRankInf() {}

        private int _nRank = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nRank
        {
            get { return _nRank; }
            set { _nRank = value; }
        }
        // 俱乐部榜为俱乐部ID
        private ulong _nPlayerID = default(ulong);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nPlayerID
        {
            get { return _nPlayerID; }
            set { _nPlayerID = value; }
        }
        // 俱乐部榜为俱乐部名
        private string _nUID = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nUID
        {
            get { return _nUID; }
            set { _nUID = value; }
        }
        private string _nName = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nName
        {
            get { return _nName; }
            set { _nName = value; }
        }
        private uint _nLevel = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nLevel
        {
            get { return _nLevel; }
            set { _nLevel = value; }
        }
        private uint _nSex = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nSex
        {
            get { return _nSex; }
            set { _nSex = value; }
        }
        private ulong _nIcon = default(ulong);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nIcon
        {
            get { return _nIcon; }
            set { _nIcon = value; }
        }
        private int _nGirlPrivil = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nGirlPrivil
        {
            get { return _nGirlPrivil; }
            set { _nGirlPrivil = value; }
        }
        private int _nStage = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nStage
        {
            get { return _nStage; }
            set { _nStage = value; }
        }
        private int _nVip = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"nVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nVip
        {
            get { return _nVip; }
            set { _nVip = value; }
        }
        private long _nVal = default(long);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"nVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long nVal
        {
            get { return _nVal; }
            set { _nVal = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_rank_inf")]
    public class rec_get_rank_inf : global::ProtoBuf.IExtensible
    {
        public rec_get_rank_inf() {}

        // EnumRankType
        private int _nRankType = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nRankType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nRankType
        {
            get { return _nRankType; }
            set { _nRankType = value; }
        }
        private readonly global::System.Collections.Generic.List<CRankInf> _nRankInf = new global::System.Collections.Generic.List<CRankInf>();
        [global::ProtoBuf.ProtoMember(2, Name=@"nRankInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CRankInf> nRankInf
        {
            get { return _nRankInf; }
        }
        private long _nRankSelfVal = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nRankSelfVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long nRankSelfVal
        {
            get { return _nRankSelfVal; }
            set { _nRankSelfVal = value; }
        }
        private int _nRankSelfLevel = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nRankSelfLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nRankSelfLevel
        {
            get { return _nRankSelfLevel; }
            set { _nRankSelfLevel = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求复仇列表
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_revenge_list")]
    public class req_get_revenge_list : global::ProtoBuf.IExtensible
    {
        public req_get_revenge_list() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 复仇对象
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CRevengeObjInf")]
    public class CRevengeObjInf : global::ProtoBuf.IExtensible
    {
        public CRevengeObjInf() {}

        private string _nUID = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nUID
        {
            get { return _nUID; }
            set { _nUID = value; }
        }
        private string _nName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nName
        {
            get { return _nName; }
            set { _nName = value; }
        }
        private int _nIcon = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nIcon
        {
            get { return _nIcon; }
            set { _nIcon = value; }
        }
        private int _nSex = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nSex
        {
            get { return _nSex; }
            set { _nSex = value; }
        }
        private int _nNice = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nNice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nNice
        {
            get { return _nNice; }
            set { _nNice = value; }
        }
        // "类型-数值", -1: 随机
        private string _nLastAct = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nLastAct", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nLastAct
        {
            get { return _nLastAct; }
            set { _nLastAct = value; }
        }
        // [丢粑粑, 偷取, 打砸]次数
        private readonly global::System.Collections.Generic.List<int> _nAct = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(7, Name=@"nAct", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> nAct
        {
            get { return _nAct; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_revenge_list")]
    public class rec_get_revenge_list : global::ProtoBuf.IExtensible
    {
        public rec_get_revenge_list() {}

        private int _nCode = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        private readonly global::System.Collections.Generic.List<CRevengeObjInf> _nRevengeList = new global::System.Collections.Generic.List<CRevengeObjInf>();
        [global::ProtoBuf.ProtoMember(2, Name=@"nRevengeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CRevengeObjInf> nRevengeList
        {
            get { return _nRevengeList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求分享数据
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_share_inf")]
    public class req_get_share_inf : global::ProtoBuf.IExtensible
    {
        public req_get_share_inf() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_share_inf")]
    public class rec_get_share_inf : global::ProtoBuf.IExtensible
    {
        public rec_get_share_inf() {}

        private int _nTodayCnt = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nTodayCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nTodayCnt
        {
            get { return _nTodayCnt; }
            set { _nTodayCnt = value; }
        }
        private int _nWeeklyCnt = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nWeeklyCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nWeeklyCnt
        {
            get { return _nWeeklyCnt; }
            set { _nWeeklyCnt = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求商店信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_shop_inf")]
    public class req_get_shop_inf : global::ProtoBuf.IExtensible
    {
        public req_get_shop_inf() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 商店商品
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CShopInf")]
    public class CShopInf : global::ProtoBuf.IExtensible
    {
        public CShopInf() {}

        // Configtb_mall id
        private int _nID = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nID
        {
            get { return _nID; }
            set { _nID = value; }
        }
        private int _nItemID = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nItemID
        {
            get { return _nItemID; }
            set { _nItemID = value; }
        }
        // EnumMallMoneyType
        private int _nType = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        private int _nMoney = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nMoney
        {
            get { return _nMoney; }
            set { _nMoney = value; }
        }
        // 有效期
        private int _nDate = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nDate
        {
            get { return _nDate; }
            set { _nDate = value; }
        }
        private bool _nBuy = default(bool);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nBuy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool nBuy
        {
            get { return _nBuy; }
            set { _nBuy = value; }
        }
        private bool _nUse = default(bool);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nUse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool nUse
        {
            get { return _nUse; }
            set { _nUse = value; }
        }
        // 剩余时间(秒)
        private int _nuseDate = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nuseDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nuseDate
        {
            get { return _nuseDate; }
            set { _nuseDate = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_shop_inf")]
    public class rec_get_shop_inf : global::ProtoBuf.IExtensible
    {
        public rec_get_shop_inf() {}

        private int _nCode = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        private readonly global::System.Collections.Generic.List<CShopInf> _nShopInf = new global::System.Collections.Generic.List<CShopInf>();
        [global::ProtoBuf.ProtoMember(2, Name=@"nShopInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CShopInf> nShopInf
        {
            get { return _nShopInf; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求段位信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_stage_inf")]
    public class req_get_stage_inf : global::ProtoBuf.IExtensible
    {
        public req_get_stage_inf() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_stage_inf")]
    public class rec_get_stage_inf : global::ProtoBuf.IExtensible
    {
        public rec_get_stage_inf() {}

        private int _nStage = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nStage
        {
            get { return _nStage; }
            set { _nStage = value; }
        }
        private int _nWinPoint = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nWinPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nWinPoint
        {
            get { return _nWinPoint; }
            set { _nWinPoint = value; }
        }
        private int _nFreeTimes = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nFreeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nFreeTimes
        {
            get { return _nFreeTimes; }
            set { _nFreeTimes = value; }
        }
        // eStageFreeRewardState
        private uint _nFreeRewardSta = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nFreeRewardSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nFreeRewardSta
        {
            get { return _nFreeRewardSta; }
            set { _nFreeRewardSta = value; }
        }
        // 赛季剩余时间(秒)
        private uint _nFinishTick = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nFinishTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nFinishTick
        {
            get { return _nFinishTick; }
            set { _nFinishTick = value; }
        }
        // 奖金池
        private ulong _nBeanspool = default(ulong);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nBeanspool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nBeanspool
        {
            get { return _nBeanspool; }
            set { _nBeanspool = value; }
        }
        private int _nIcon = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nIcon
        {
            get { return _nIcon; }
            set { _nIcon = value; }
        }
        private int _nSex = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nSex
        {
            get { return _nSex; }
            set { _nSex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求段位免费奖励
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_stage_free_reward")]
    public class req_get_stage_free_reward : global::ProtoBuf.IExtensible
    {
        public req_get_stage_free_reward() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_stage_free_reward")]
    public class rec_get_stage_free_reward : global::ProtoBuf.IExtensible
    {
        public rec_get_stage_free_reward() {}

        private int _nCode = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        // 金豆
        private int _nRewardVal = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nRewardVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nRewardVal
        {
            get { return _nRewardVal; }
            set { _nRewardVal = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求野心工厂可偷取列表
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_steal_target_inf")]
    public class req_get_steal_target_inf : global::ProtoBuf.IExtensible
    {
        public req_get_steal_target_inf() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
