/*
 * Declares the protobuf-net message contract rec_double_chip, with two unsigned ints at tags 1 and
 * 2.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_double_chip")]
    public class rec_double_chip : global::ProtoBuf.IExtensible
    {
        public rec_double_chip() {}
        
        private uint _nCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        private uint _nLeftChip;
        /// <summary>
        /// Unsigned, so it cannot hold a value below 0. The largest value, 4294967295, encodes as a
        /// five-byte varint, and 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nLeftChip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nLeftChip
        {
            get { return _nLeftChip; }
            set { _nLeftChip = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Tags other than 1 and 2 found while reading are kept in this lazily created store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
