/*
 * Declares four protobuf-net message contracts: CMailItems; rec_get_mail_detail, which nests a
 * repeated list of CMailItems under tag 3; the field-less req_get_mail_list; and CMailListInf.
 * Each class maps its properties to fixed tag numbers and implements IExtensible, so fields with
 * tags it does not declare survive a read-then-write round trip. The serializer reads and writes
 * the properties directly, and no class holds logic beyond its backing fields.
 */
using UnityEngine;
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace protobuf{
        /// <summary>
        /// Element type for rec_get_mail_detail.nItems; each instance is written as its own
        /// length-delimited sub-message under tag 3 of the parent.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMailItems")]
        public class CMailItems : global::ProtoBuf.IExtensible
        {
            public CMailItems() {}
            
            private int _nType;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nType
            {
              get { return _nType; }
              set { _nType = value; }
            }
            private int _nCount;
            /// <summary>
            /// Under TwosComplement a negative nCount is sign-extended to 64 bits and always costs
            /// ten bytes, while values from 0 to 127 cost one.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nCount
            {
              get { return _nCount; }
              set { _nCount = value; }
            }
            private uint _nID;
            /// <summary>
            /// A uint with TwosComplement is written as an ordinary unsigned varint, so values up
            /// to 4294967295 take at most five bytes and are never negative on the wire.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(uint))]
            public uint nID
            {
              get { return _nID; }
              set { _nID = value; }
            }
            private uint _nExpire;
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nExpire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(uint))]
            public uint nExpire
            {
              get { return _nExpire; }
              set { _nExpire = value; }
            }
            /// <summary>
            /// Extensible.GetExtensionObject creates this only when createIfMissing is true, so an
            /// instance that never meets unknown fields never allocates it.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        
        /// <summary>
        /// nItems is the only repeated field here; nCode, nContent and nSta are scalars that keep
        /// their defaults when absent from the payload.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_mail_detail")]
        public class rec_get_mail_detail : global::ProtoBuf.IExtensible
        {
            public rec_get_mail_detail() {}
            
            private int _nCode;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nCode
            {
              get { return _nCode; }
              set { _nCode = value; }
            }
            /// <summary>
            /// Starts as an empty string rather than null, so a payload without tag 2 still yields
            /// a usable string; because of DefaultValue(""), an empty value is also left out when
            /// writing.
            /// </summary>
            private string _nContent = "";
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string nContent
            {
              get { return _nContent; }
              set { _nContent = value; }
            }
            /// <summary>
            /// Each CMailItems element is written with key 26 (tag 3, wire type 2) followed by its
            /// byte length, so an empty list writes nothing, and after a read the list is empty
            /// rather than null.
            /// </summary>
            private readonly global::System.Collections.Generic.List<CMailItems> _nItems = new global::System.Collections.Generic.List<CMailItems>();
            [global::ProtoBuf.ProtoMember(3, Name=@"nItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<CMailItems> nItems
            {
              get { return _nItems; }
            }
            
            private int _nSta;
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nSta
            {
              get { return _nSta; }
              set { _nSta = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        
        /// <summary>
        /// Declares no members, so an instance serializes to zero bytes; any fields a sender
        /// includes are held only in the extension object.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_mail_list")]
        public class req_get_mail_list : global::ProtoBuf.IExtensible
        {
            private global::ProtoBuf.IExtension extensionObject;
            
            public req_get_mail_list() {}
            
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        
        /// <summary>
        /// One entry of this type describes one mail in a list; the tags run from 1 to 5 with no
        /// gaps, so every field key fits in a single byte.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMailListInf")]
        public class CMailListInf : global::ProtoBuf.IExtensible
        {
            public CMailListInf() {}
            
            /// <summary>
            /// nMailID is a string, not a number, and is written as length-prefixed UTF-8 under key
            /// 10 (tag 1, wire type 2).
            /// </summary>
            private string _nMailID = "";
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nMailID", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string nMailID
            {
              get { return _nMailID; }
              set { _nMailID = value; }
            }
            private string _nTitle = "";
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string nTitle
            {
              get { return _nTitle; }
              set { _nTitle = value; }
            }
            private string _nSender = "";
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nSender", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string nSender
            {
              get { return _nSender; }
              set { _nSender = value; }
            }
            private uint _nTick;
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(uint))]
            public uint nTick
            {
              get { return _nTick; }
              set { _nTick = value; }
            }
            private int _nSta;
            /// <summary>
            /// nSta is tag 4 in rec_get_mail_detail but tag 5 here; tags, not names, decide the
            /// wire layout, so renaming a property is harmless but changing its tag number breaks
            /// reading of existing payloads.
            /// </summary>
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nSta
            {
              get { return _nSta; }
              set { _nSta = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
}
