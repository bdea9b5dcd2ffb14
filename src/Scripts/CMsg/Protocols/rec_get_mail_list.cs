/*
 * Declares the protobuf-net contract rec_get_mail_list: an int nCode at tag 1 and a repeated list
 * of CMailListInf sub-messages at tag 2, the element type declared alongside rec_get_mail_detail
 * in namespace protobuf.
 */
using UnityEngine;
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace protobuf{
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_mail_list")]
        public class rec_get_mail_list : global::ProtoBuf.IExtensible
        {
            public rec_get_mail_list() {}
            
            private int _nCode;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nCode
            {
              get { return _nCode; }
              set { _nCode = value; }
            }
            private readonly global::System.Collections.Generic.List<CMailListInf> _nMailList = new global::System.Collections.Generic.List<CMailListInf>();
            /// <summary>
            /// Each entry is a separate length-delimited record with key 18 (tag 2, wire type 2),
            /// and entries keep the order in which they were read or added.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, Name=@"nMailList", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<CMailListInf> nMailList
            {
              get { return _nMailList; }
            }
        
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
}
