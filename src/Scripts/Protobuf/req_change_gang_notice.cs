/*
 * Declares the protobuf-net message contract req_change_gang_notice, holding one string at tag 1.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_change_gang_notice")]
    public class req_change_gang_notice : global::ProtoBuf.IExtensible
    {
        public req_change_gang_notice() {}
        
        /// <summary>
        /// Written as length-prefixed UTF-8. Left as "" or set to null, it is omitted, and the
        /// message serializes to nothing.
        /// </summary>
        private string _nGangNotice = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nGangNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nGangNotice
        {
            get { return _nGangNotice; }
            set { _nGangNotice = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
