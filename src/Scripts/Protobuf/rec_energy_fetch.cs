/*
 * Declares the protobuf-net message contract rec_energy_fetch, with two ints at tags 1 and 2.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_energy_fetch")]
    public class rec_energy_fetch : global::ProtoBuf.IExtensible
    {
        public rec_energy_fetch() {}
        
        private int _nCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        private int _nCurEnergy;
        /// <summary>
        /// An independent varint from tag 1. A stream holding only tag 1 leaves this at 0, and one
        /// holding neither leaves both at 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nCurEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCurEnergy
        {
            get { return _nCurEnergy; }
            set { _nCurEnergy = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unrecognised fields are kept here between a read and the next write.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
