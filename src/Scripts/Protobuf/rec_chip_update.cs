/*
 * Declares the protobuf-net message contract rec_chip_update, holding a signed 64-bit value, an
 * unsigned 64-bit value and two ints at tags 1 to 4. Every member is optional, so only the
 * non-zero ones take space in a serialized stream.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_chip_update")]
    public class rec_chip_update : global::ProtoBuf.IExtensible
    {
        public rec_chip_update() {}
        
        /// <summary>
        /// A signed 64-bit two's-complement varint. For example, 300 encodes in two bytes, but any
        /// negative value always takes ten.
        /// </summary>
        private long _nCurChip;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCurChip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long nCurChip
        {
            get { return _nCurChip; }
            set { _nCurChip = value; }
        }
        private ulong _nPlayerID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nPlayerID
        {
            get { return _nPlayerID; }
            set { _nPlayerID = value; }
        }
        private int _nOpt;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nOpt
        {
            get { return _nOpt; }
            set { _nOpt = value; }
        }
        private int _nSystemChip;
        /// <summary>
        /// Declared as int rather than long like tag 1, so it holds at most 2147483647. Like the
        /// other members, it is skipped when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nSystemChip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nSystemChip
        {
            get { return _nSystemChip; }
            set { _nSystemChip = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
