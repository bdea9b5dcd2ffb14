/*
 * Declares the protobuf-net message contract rec_drop_operation, holding one int at tag 1.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_drop_operation")]
    public class rec_drop_operation : global::ProtoBuf.IExtensible
    {
        public rec_drop_operation() {}
        
        private int _nCode;
        /// <summary>
        /// Skipped on write when 0. A negative value is encoded as a ten-byte two's-complement
        /// varint rather than ZigZag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
