/*
 * Declares the protobuf-net message contract req_create_gang, with two optional strings at tags 1
 * and 2.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_create_gang")]
    public class req_create_gang : global::ProtoBuf.IExtensible
    {
        public req_create_gang() {}
        
        /// <summary>
        /// Both strings start as "", so a read that lacks either tag leaves that property empty
        /// rather than null.
        /// </summary>
        private string _gangName = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gangName
        {
            get { return _gangName; }
            set { _gangName = value; }
        }
        private string _gangNotice = "";
        /// <summary>
        /// Independent of tag 1. Filling only this one emits a tag-2 field alone.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gangNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gangNotice
        {
            get { return _gangNotice; }
            set { _gangNotice = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Fields beyond tags 1 and 2 are kept here when read.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
