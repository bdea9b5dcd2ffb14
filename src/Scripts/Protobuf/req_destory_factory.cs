/*
 * Declares the protobuf-net message contract req_destory_factory, holding one string at tag 1.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_destory_factory")]
    public class req_destory_factory : global::ProtoBuf.IExtensible
    {
        public req_destory_factory() {}
        
        private string _nUID = "";
        /// <summary>
        /// Length-prefixed UTF-8. The default "" is omitted, so an instance left untouched
        /// serializes to zero bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nUID
        {
            get { return _nUID; }
            set { _nUID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
