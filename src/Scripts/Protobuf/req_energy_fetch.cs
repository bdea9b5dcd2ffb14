/*
 * Declares the protobuf-net message contract req_energy_fetch, with a string at tag 1 and a bool
 * at tag 2.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_energy_fetch")]
    public class req_energy_fetch : global::ProtoBuf.IExtensible
    {
        public req_energy_fetch() {}
        
        private string _nUID = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nUID
        {
            get { return _nUID; }
            set { _nUID = value; }
        }
        /// <summary>
        /// Only true reaches the wire, as tag 2 followed by a one-byte 1. A false value is skipped,
        /// matching the default.
        /// </summary>
        private bool _nOneKey = default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nOneKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool nOneKey
        {
            get { return _nOneKey; }
            set { _nOneKey = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown tags from a read are stored here and written back on the next serialize.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
