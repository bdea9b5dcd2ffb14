using System;
using ProtoBuf;

namespace protobuf
{
    // 请求俱乐部信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_gang_info")]
    public class req_gang_info : global::ProtoBuf.IExtensible
    {
        public req_gang_info() {}

        // 0: 自己的俱乐部
        private ulong _nGangID = default(ulong);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nGangID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nGangID
        {
            get { return _nGangID; }
            set { _nGangID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 俱乐部信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GangInf")]
    public class GangInf : global::ProtoBuf.IExtensible
    {
        public GangInf() {}

        private ulong _nGangID = default(ulong);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nGangID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nGangID
        {
            get { return _nGangID; }
            set { _nGangID = value; }
        }
        private string _nGangName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nGangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nGangName
        {
            get { return _nGangName; }
            set { _nGangName = value; }
        }
        private int _nGangLevel = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nGangLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nGangLevel
        {
            get { return _nGangLevel; }
            set { _nGangLevel = value; }
        }
        private string _nGangNotice = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nGangNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nGangNotice
        {
            get { return _nGangNotice; }
            set { _nGangNotice = value; }
        }
        private string _nLeaderName = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nLeaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nLeaderName
        {
            get { return _nLeaderName; }
            set { _nLeaderName = value; }
        }
        private int _nMemCount = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nMemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nMemCount
        {
            get { return _nMemCount; }
            set { _nMemCount = value; }
        }
        private int _nMaxMemCount = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nMaxMemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nMaxMemCount
        {
            get { return _nMaxMemCount; }
            set { _nMaxMemCount = value; }
        }
        // 基金
        private int _nFund = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nFund", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nFund
        {
            get { return _nFund; }
            set { _nFund = value; }
        }
        // 每天费用
        private int _nFee = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nFee", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nFee
        {
            get { return _nFee; }
            set { _nFee = value; }
        }
        // 欠费天数
        private int _nFeeDays = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"nFeeDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nFeeDays
        {
            get { return _nFeeDays; }
            set { _nFeeDays = value; }
        }
        private string _nGangLeaderName = "";
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"nGangLeaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nGangLeaderName
        {
            get { return _nGangLeaderName; }
            set { _nGangLeaderName = value; }
        }
        private int _nGangLeaderPlayerId = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"nGangLeaderPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nGangLeaderPlayerId
        {
            get { return _nGangLeaderPlayerId; }
            set { _nGangLeaderPlayerId = value; }
        }
        private int _nGangLeaderSex = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"nGangLeaderSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nGangLeaderSex
        {
            get { return _nGangLeaderSex; }
            set { _nGangLeaderSex = value; }
        }
        private ulong _nGangLeaderIcon = default(ulong);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"nGangLeaderIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nGangLeaderIcon
        {
            get { return _nGangLeaderIcon; }
            set { _nGangLeaderIcon = value; }
        }
        private int _nGangLeaderGirlPrivil = default(int);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"nGangLeaderGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nGangLeaderGirlPrivil
        {
            get { return _nGangLeaderGirlPrivil; }
            set { _nGangLeaderGirlPrivil = value; }
        }
        private int _nGangCount = default(int);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"nGangCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nGangCount
        {
            get { return _nGangCount; }
            set { _nGangCount = value; }
        }
        private int _nGangMaxCount = default(int);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"nGangMaxCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nGangMaxCount
        {
            get { return _nGangMaxCount; }
            set { _nGangMaxCount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_gang_info")]
    public class rec_gang_info : global::ProtoBuf.IExtensible
    {
        public rec_gang_info() {}

        private int _nCode = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        private GangInf _nGangInf = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nGangInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GangInf nGangInf
        {
            get { return _nGangInf; }
            set { _nGangInf = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求俱乐部列表
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_gang_list")]
    public class req_get_gang_list : global::ProtoBuf.IExtensible
    {
        public req_get_gang_list() {}

        private int _nPage = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nPage
        {
            get { return _nPage; }
            set { _nPage = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_gang_list")]
    public class rec_get_gang_list : global::ProtoBuf.IExtensible
    {
        public rec_get_gang_list() {}

        private int _nCode = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        private readonly global::System.Collections.Generic.List<GangInf> _nGangInf = new global::System.Collections.Generic.List<GangInf>();
        [global::ProtoBuf.ProtoMember(2, Name=@"nGangInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GangInf> nGangInf
        {
            get { return _nGangInf; }
        }
        private int _nPage = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nPage
        {
            get { return _nPage; }
            set { _nPage = value; }
        }
        private int _nMaxPage = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nMaxPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nMaxPage
        {
            get { return _nMaxPage; }
            set { _nMaxPage = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求俱乐部日志
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_gang_log")]
    public class req_get_gang_log : global::ProtoBuf.IExtensible
    {
        public req_get_gang_log() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 俱乐部日志
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GangLog")]
    public class GangLog : global::ProtoBuf.IExtensible
    {
        public GangLog() {}

        // EnumClubLogEvent
        private int _nType = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        private string _desc = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_gang_log")]
    public class rec_get_gang_log : global::ProtoBuf.IExtensible
    {
        public rec_get_gang_log() {}

        private int _nCode = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        private readonly global::System.Collections.Generic.List<GangLog> _nGangLog = new global::System.Collections.Generic.List<GangLog>();
        [global::ProtoBuf.ProtoMember(2, Name=@"nGangLog", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GangLog> nGangLog
        {
            get { return _nGangLog; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求俱乐部成员
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_gang_mem")]
    public class req_get_gang_mem : global::ProtoBuf.IExtensible
    {
        public req_get_gang_mem() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
