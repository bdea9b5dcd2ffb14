/*
 * Declares the protobuf-net message contract req_change_gang_name, holding one string at tag 1.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_change_gang_name")]
    public class req_change_gang_name : global::ProtoBuf.IExtensible
    {
        public req_change_gang_name() {}
        
        /// <summary>
        /// Tag 1 here, while rec_change_gang_name carries its nGangName at tag 2. An empty value is
        /// not written, so the message is then zero bytes.
        /// </summary>
        private string _nGangName = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nGangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nGangName
        {
            get { return _nGangName; }
            set { _nGangName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
