/*
 * Holds the friend-search exchange. req_find_friends sends an optional numeric nPlayerID and an
 * optional name string. rec_find_friends returns a code plus a repeated list of CFriendInf
 * entries, each giving a name, UID, level, icon, sex, cup and further ints. Request and reply are
 * separate contracts, and tag numbers inside each class are independent of the others. Missing
 * numeric fields read as zero and missing strings as empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace protobuf
{
    // 请求玩家查找好友协议
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_find_friends")]
    public partial class req_find_friends : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both search keys are optional. A request with nPlayerID zero and nName empty writes no
        /// fields at all, and nothing here prevents sending it.
        /// </summary>
        private ulong _nPlayerID;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nPlayerID
        {
            get { return _nPlayerID; }
            set { _nPlayerID = value; }
        }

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

    // 查找到的好友信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CFriendInf")]
    public partial class CFriendInf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag order differs from CGameAccountInf: here nName is tag 1 and nUID is tag 2. The two
        /// contracts cannot be read as one another even though they share field names.
        /// </summary>
        private string _nName = "";
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nName
        {
            get { return _nName; }
            set { _nName = value; }
        }

        private string _nUID = "";
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nUID
        {
            get { return _nUID; }
            set { _nUID = value; }
        }

        /// <summary>
        /// nLevel is a signed int here but a uint in CGameAccountInf. Both are varints on the wire,
        /// but copying between the two properties needs an explicit cast.
        /// </summary>
        private int _nLevel;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nLevel
        {
            get { return _nLevel; }
            set { _nLevel = value; }
        }

        private ulong _nIcon;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nIcon
        {
            get { return _nIcon; }
            set { _nIcon = value; }
        }

        /// <summary>
        /// nSex, nGirlPrivil, nStage and nVip are plain ints whose values are not interpreted in
        /// this class. Zero is their default and is never written.
        /// </summary>
        private int _nSex;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nSex
        {
            get { return _nSex; }
            set { _nSex = value; }
        }

        /// <summary>
        /// The explicit default(int) initializer matches DefaultValue, so a zero nCup is omitted.
        /// </summary>
        private int _nCup = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"nCup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCup
        {
            get { return _nCup; }
            set { _nCup = value; }
        }

        private int _nGirlPrivil;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nGirlPrivil
        {
            get { return _nGirlPrivil; }
            set { _nGirlPrivil = value; }
        }

        private int _nStage;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"nStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nStage
        {
            get { return _nStage; }
            set { _nStage = value; }
        }

        private int _nVip;
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name = @"nVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nVip
        {
            get { return _nVip; }
            set { _nVip = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_find_friends")]
    public partial class rec_find_friends : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The reply code is uint, the same type as in rec_finish_round and rec_finsh_game.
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
        /// This readonly list gains one CFriendInf per tag-2 submessage. An empty result leaves it
        /// empty rather than null.
        /// </summary>
        private readonly List<CFriendInf> _nFriendInf = new List<CFriendInf>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"nFriendInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CFriendInf> nFriendInf
        {
            get { return _nFriendInf; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
