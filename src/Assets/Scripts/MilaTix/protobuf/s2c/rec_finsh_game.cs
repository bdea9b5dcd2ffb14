/*
 * Models the end-of-game settlement reply. rec_finsh_game carries a result code, a status int nSta
 * and a repeated list of CGameAccountInf entries. Each entry holds a name, icon, level, numeric
 * player ID and UID string, plus the unsigned counters nRand, nCup, nGold and nBox. Strings
 * default to empty and numbers to zero, and protobuf-net omits any field equal to those defaults,
 * so a reader cannot tell a sent zero or empty string from an absent field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace protobuf
{
    // 玩家结算信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CGameAccountInf")]
    public partial class CGameAccountInf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The explicit default(uint) matches DefaultValue, so a fresh entry writes no tag 1.
        /// </summary>
        private uint _nRand = default(uint);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"nRand", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint nRand
        {
            get { return _nRand; }
            set { _nRand = value; }
        }

        /// <summary>
        /// Strings use DataFormat.Default, which is length-prefixed UTF-8. Starting from the empty
        /// string means a new or partly decoded entry returns "" rather than null, unless a caller
        /// assigns null.
        /// </summary>
        private string _nName = "";
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nName
        {
            get { return _nName; }
            set { _nName = value; }
        }

        /// <summary>
        /// nIcon and nPlayerID are 64-bit unsigned, so values above long.MaxValue still round-trip,
        /// taking up to ten varint bytes.
        /// </summary>
        private ulong _nIcon = default(ulong);
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong nIcon
        {
            get { return _nIcon; }
            set { _nIcon = value; }
        }

        private uint _nLevel = default(uint);
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint nLevel
        {
            get { return _nLevel; }
            set { _nLevel = value; }
        }

        private ulong _nPlayerID = default(ulong);
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong nPlayerID
        {
            get { return _nPlayerID; }
            set { _nPlayerID = value; }
        }

        /// <summary>
        /// Two player identifiers travel together here, the numeric nPlayerID on tag 5 and the
        /// string nUID on tag 6. Nothing in this class checks one against the other.
        /// </summary>
        private string _nUID = "";
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string nUID
        {
            get { return _nUID; }
            set { _nUID = value; }
        }

        /// <summary>
        /// _nCup, _nGold and _nBox rely on the implicit zero instead of an explicit initializer.
        /// Both give the same starting value and the same omit-when-zero behaviour.
        /// </summary>
        private uint _nCup;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"nCup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint nCup
        {
            get { return _nCup; }
            set { _nCup = value; }
        }

        private uint _nGold;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"nGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint nGold
        {
            get { return _nGold; }
            set { _nGold = value; }
        }

        private uint _nBox;
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name = @"nBox", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint nBox
        {
            get { return _nBox; }
            set { _nBox = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 返回游戏结算信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_finsh_game")]
    public partial class rec_finsh_game : global::ProtoBuf.IExtensible
    {
        private uint _nCode;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }

        /// <summary>
        /// Each CGameAccountInf arrives as a tag-2 length-delimited submessage and is appended in
        /// wire order. Any index-based use depends on the order the sender wrote them.
        /// </summary>
        private readonly List<CGameAccountInf> _nAccoutingInf = new List<CGameAccountInf>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"nAccoutingInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CGameAccountInf> nAccoutingInf
        {
            get { return _nAccoutingInf; }
        }
      
          /// <summary>
          /// nSta is on tag 3, after the repeated field. protobuf-net reads fields by tag wherever
          /// they appear, so it may arrive before, between or after the list entries.
          /// </summary>
          private int _nSta;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"nSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nSta
        {
            get { return _nSta; }
            set { _nSta = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
