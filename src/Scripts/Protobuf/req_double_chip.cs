/*
 * Declares the protobuf-net message contract req_double_chip, holding one unsigned int at tag 1.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_double_chip")]
    public class req_double_chip : global::ProtoBuf.IExtensible
    {
        public req_double_chip() {}
        
        private uint _nOpt;
        /// <summary>
        /// Unsigned here, while the nOpt members of rec_chip_update and req_do_picture are int.
        /// Values from 0 up encode identically in either type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nOpt
        {
            get { return _nOpt; }
            set { _nOpt = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
