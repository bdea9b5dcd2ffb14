/*
 * Describes the round-settlement reply. rec_finish_round wraps a result code and a repeated list
 * of CPlayerEndInf records, each keyed by nPlayerID. Each record mixes unsigned, signed int and
 * long fields, all varint-encoded, plus a repeated uint list, nCrap. Fields left at zero are
 * omitted on the wire and read back as zero, so a missing value and a zero value look the same to
 * the reader.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace protobuf
{
    //玩家回合结算信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CPlayerEndInf")]
    public partial class CPlayerEndInf : global::ProtoBuf.IExtensible
    {
        private ulong _nPlayerID;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nPlayerID
        {
            get { return _nPlayerID; }
            set { _nPlayerID = value; }
        }

        /// <summary>
        /// nCrap is written unpacked because IsPacked is not set, so each element is its own tag-2
        /// varint. The readonly list is appended to on decode, so reusing an instance adds to the
        /// values already in it.
        /// </summary>
        private readonly List<uint> _nCrap = new List<uint>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"nCrap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> nCrap
        {
            get { return _nCrap; }
        }

        private uint _nWinner;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"nWinner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nWinner
        {
            get { return _nWinner; }
            set { _nWinner = value; }
        }

        private uint _nAward;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"nAward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint nAward
        {
            get { return _nAward; }
            set { _nAward = value; }
        }

        /// <summary>
        /// nChip is a signed int, unlike the unsigned fields around it, so it can carry negative
        /// values. With TwosComplement a negative value costs ten bytes as a varint rather than
        /// being zigzag-encoded.
        /// </summary>
        private int _nChip;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"nChip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nChip
        {
            get { return _nChip; }
            set { _nChip = value; }
        }

        private uint _nOut;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"nOut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint nOut
        {
            get { return _nOut; }
            set { _nOut = value; }
        }

        /// <summary>
        /// nCurChips is 64-bit signed, so it holds totals beyond int range, and the varint keeps
        /// small values short.
        /// </summary>
        private long _nCurChips;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"nCurChips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long nCurChips
        {
            get { return _nCurChips; }
            set { _nCurChips = value; }
        }

        /// <summary>
        /// The explicit default(uint) initializer equals the implicit zero and the DefaultValue, so
        /// a new instance serializes no tag 8.
        /// </summary>
        private uint _nBzAward = default(uint);
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"nBzAward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint nBzAward
        {
            get { return _nBzAward; }
            set { _nBzAward = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_finish_round")]
    public partial class rec_finish_round : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This nCode is uint, while rec_fetch_round_award and rec_fetch_time_box_reward declare
        /// nCode as int. Moving a value between them needs a cast.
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
        /// Entries decode in wire order and are appended to this existing list. A reply with no
        /// tag-2 fields leaves it empty, not null.
        /// </summary>
        private readonly List<CPlayerEndInf> _nPlayerEndInf = new List<CPlayerEndInf>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"nPlayerEndInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CPlayerEndInf> nPlayerEndInf
        {
            get { return _nPlayerEndInf; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
