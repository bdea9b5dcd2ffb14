/*
 * Declares req_get_mail_detail, a protobuf-net contract carrying a single string nMailID at tag 1.
 */
using UnityEngine;
using System;
using ProtoBuf;
using System.ComponentModel;
namespace protobuf{
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_mail_detail")]
        public class req_get_mail_detail : global::ProtoBuf.IExtensible
        {
            public req_get_mail_detail() {}
            
            private string _nMailID = "";
            /// <summary>
            /// Written as key 10, then the UTF-8 byte length, then the bytes, so a three-character
            /// ASCII value takes five bytes; an empty nMailID matches the default and is not
            /// written at all.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nMailID", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string nMailID
            {
              get { return _nMailID; }
              set { _nMailID = value; }
            }
        
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
}
