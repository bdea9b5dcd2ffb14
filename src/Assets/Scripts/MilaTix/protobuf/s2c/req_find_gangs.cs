/*
 * Holds the guild-search exchange. req_find_gangs sends an optional numeric nGangID and an
 * optional name, and rec_find_gangs returns a code and a repeated list of CGangInf records. Each
 * CGangInf has 14 tagged fields: the guild's ID, name, level, notice, member counts, fee and fund,
 * plus a block of leader details. Every field is optional, so zero numbers and empty strings are
 * left off the wire and read back as defaults.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace protobuf
{
    // 请求玩家查找公会协议
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_find_gangs")]
    public partial class req_find_gangs : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// nGangID is ulong on tag 1 both here and in CGangInf, so an ID from a result can be
        /// copied straight into a new request.
        /// </summary>
        private ulong _nGangID;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"nGangID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nGangID
        {
            get { return _nGangID; }
            set { _nGangID = value; }
        }

        /// <summary>
        /// The request's nName and CGangInf.nGangName are both on tag 2 but belong to different
        /// contracts. Nothing in this code ties the search text to the returned name.
        /// </summary>
        private string _nName = "";
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nName
        {
            get { return _nName; }
            set { _nName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 查找到的公会信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CGangInf")]
    public partial class CGangInf : global::ProtoBuf.IExtensible
    {
        private ulong _nGangID;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"nGangID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong nGangID
        {
            get { return _nGangID; }
            set { _nGangID = value; }
        }

        /// <summary>
        /// Strings are length-prefixed UTF-8 and start as empty, so a record missing tag 2 reports
        /// an empty name, not null.
        /// </summary>
        private string _nGangName = "";
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"nGangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nGangName
        {
            get { return _nGangName; }
            set { _nGangName = value; }
        }

        private int _nGangLevel;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"nGangLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nGangLevel
        {
            get { return _nGangLevel; }
            set { _nGangLevel = value; }
        }

        /// <summary>
        /// Leader fields occupy tags 4 to 8 and 14. All are optional, so a record may carry some
        /// leader details without others.
        /// </summary>
        private string _nGangLeaderName = "";
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"nGangLeaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nGangLeaderName
        {
            get { return _nGangLeaderName; }
            set { _nGangLeaderName = value; }
        }

        /// <summary>
        /// nGangLeaderPlayerId is a 32-bit int, while player IDs in req_find_friends, CPlayerEndInf
        /// and CGameAccountInf are ulong. Copying between them needs a cast, and values above
        /// int.MaxValue do not fit here.
        /// </summary>
        private int _nGangLeaderPlayerId;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"nGangLeaderPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nGangLeaderPlayerId
        {
            get { return _nGangLeaderPlayerId; }
            set { _nGangLeaderPlayerId = value; }
        }

        private int _nGangLeaderSex;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"nGangLeaderSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nGangLeaderSex
        {
            get { return _nGangLeaderSex; }
            set { _nGangLeaderSex = value; }
        }

        /// <summary>
        /// The leader icon is ulong, the same type as nIcon in CFriendInf and CGameAccountInf.
        /// </summary>
        private ulong _nGangLeaderIcon;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"nGangLeaderIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nGangLeaderIcon
        {
            get { return _nGangLeaderIcon; }
            set { _nGangLeaderIcon = value; }
        }

        private int _nGangLeaderGirlPrivil;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"nGangLeaderGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nGangLeaderGirlPrivil
        {
            get { return _nGangLeaderGirlPrivil; }
            set { _nGangLeaderGirlPrivil = value; }
        }

        /// <summary>
        /// nGangCount and nGangMaxCount are independent ints. Nothing here keeps the count within
        /// the maximum, so showing, say, 12 of 30 relies on the sender's values.
        /// </summary>
        private int _nGangCount;
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name = @"nGangCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nGangCount
        {
            get { return _nGangCount; }
            set { _nGangCount = value; }
        }

        private int _nGangMaxCount;
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name = @"nGangMaxCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nGangMaxCount
        {
            get { return _nGangMaxCount; }
            set { _nGangMaxCount = value; }
        }

        /// <summary>
        /// Notice text on tag 11. A long notice only grows the length prefix; this class sets no
        /// size limit.
        /// </summary>
        private string _nGangNotice = "";
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name = @"nGangNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string nGangNotice
        {
            get { return _nGangNotice; }
            set { _nGangNotice = value; }
        }

        /// <summary>
        /// nFee and nFund are signed ints encoded as varints. A zero is omitted and a negative
        /// value takes ten bytes.
        /// </summary>
        private int _nFee;
        [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name = @"nFee", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nFee
        {
            get { return _nFee; }
            set { _nFee = value; }
        }

        private int _nFund;
        [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name = @"nFund", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nFund
        {
            get { return _nFund; }
            set { _nFund = value; }
        }

        /// <summary>
        /// Tag 14 is the highest here. Tags 1 to 15 fit in a one-byte key, and higher tags need
        /// two.
        /// </summary>
        private int _nGangLeaderStage;
        [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name = @"nGangLeaderStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nGangLeaderStage
        {
            get { return _nGangLeaderStage; }
            set { _nGangLeaderStage = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_find_gangs")]
    public partial class rec_find_gangs : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A zero code matches DefaultValue and is not written, so it reads back as zero whether or
        /// not the sender set it.
        /// </summary>
        private uint _nCode;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }

        /// <summary>
        /// Repeated CGangInf submessages on tag 2 are appended in wire order. An empty search
        /// result leaves the list empty.
        /// </summary>
        private readonly List<CGangInf> _nGangInf = new List<CGangInf>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"nGangInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CGangInf> nGangInf
        {
            get { return _nGangInf; }
        }

        /// <summary>
        /// Unknown tags in the reply are kept in this object and re-emitted if the instance is
        /// serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
